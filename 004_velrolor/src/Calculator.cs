/*
 * Evaluates arithmetic text with +, -, * and / into a decimal by recursive splitting. TryFormula
 * strips spaces and passes the text to FormulaRec, which splits at the loosest operator and
 * evaluates both halves the same way until only numbers remain. Formula yields 0 whenever
 * evaluation fails.
 */
using System;

namespace velrolor
{
    public class Calculator
    {
        public static decimal Formula(string formula)
        {
            decimal erg;
            TryFormula(formula, out erg);
            return erg;
        }
        public static bool TryFormula(string formula, out decimal result)
        {
            formula = formula.Replace(" ", string.Empty);
            if (FormulaRec(formula, out result))
            {
                return true;
            }
            else
                result = 0.0m;
            return false;
        }

        /// <summary>
        /// Operators are tried in the order '+', '-', '*', '/', so the first one found binds
        /// loosest, and a failing half fails the whole. An empty part counts as 0, which makes a
        /// leading sign work: "-5" becomes "" minus "5", which is -5.
        /// </summary>
        private static bool FormulaRec(string formula, out decimal result)
        {
            if (formula.Length == 0)
            {
                result = 0.0m;

                return true;

            }
            int pos;

            if ((pos = formula.IndexOf('+')) >= 0)
            {
                decimal p1;
                decimal p2 = 0.0m;

                bool ret = FormulaRec(formula.Substring(0, pos), out p1) && FormulaRec(formula.Substring(pos + 1), out p2);
                if (ret)
                {
                    result = p1 + p2;
                    return ret;
                }
                result = 0.0m;
                return ret;

            }
            // Splitting at the last minus keeps subtraction left to right: "8-3-2" is (8-3)-2 = 3.
            // A minus right after * or / is the sign of the operand: "2*-3" is 2*(-3).
            pos = formula.LastIndexOf('-');
            while (pos > 0 && (formula[pos - 1] == '*' || formula[pos - 1] == '/'))
                pos = formula.LastIndexOf('-', pos - 1);
            if (pos >= 0)
            {
                decimal p1;
                decimal p2 = 0.0m;

                bool ret = FormulaRec(formula.Substring(0, pos), out p1) && FormulaRec(formula.Substring(pos + 1), out p2);
                if (ret)
                {
                    result = p1 - p2;
                    return ret;
                }
                result = 0.0m;
                return ret;

            }
            // Splitting at the first '*' matches left-to-right order: "8/2*4/2" becomes "8/2"
            // times "4/2", which is 4*2 = 8.
            if ((pos = formula.IndexOf('*')) >= 0)
            {
                decimal p1;
                decimal p2 = 0.0m;

                bool ret = FormulaRec(formula.Substring(0, pos), out p1) && FormulaRec(formula.Substring(pos + 1), out p2);
                if (ret)
                {
                    result = p1 * p2;
                    return ret;
                }
                result = 0.0m;
                return ret;

            }
            // The last '/' is used so that "8/4/2" is (8/4)/2 = 1, not 8/(4/2) = 4.
            if ((pos = formula.LastIndexOf('/')) >= 0)
            {
                decimal p1;
                decimal p2 = 0.0m;

                bool ret = FormulaRec(formula.Substring(0, pos), out p1) && FormulaRec(formula.Substring(pos + 1), out p2);
                if (ret)
                {
                    // A zero divisor yields 0 yet still reports success, so "5/0" and "0" look
                    // alike to callers.
                    if (p2 != 0)
                    {
                        result = p1 / p2;
                        return ret;
                    }
                    else
                    {
                        result = 0.0m;
                        return ret;
                    }
                }
                result = 0.0m;
                return ret;

            }
            decimal value;
            // Only number text is left here; letters or other symbols make TryParse fail and with
            // it the whole formula.
            bool flag = decimal.TryParse(formula, out value);
            result = value;
            return flag;
        }


    }
}
