using System.Text.RegularExpressions;

namespace velrolor.RegExpression
{
    /// <summary>
    /// Recognises calculation fields (Rechenfelder): texts such as "120,50+30*2" that Calculator
    /// can evaluate, numbers joined by at least one of + - * /.
    /// </summary>
    public class RegExpression
    {
        private const string sRechenfeld = @"^\s*-?\s*\d+([.,]\d+)*(\s*[-+*/]\s*-?\s*\d+([.,]\d+)*)+\s*$";

        private Regex rechenfeld;

        public static int CreateRegex()
        {
            return HandleTable.AddEnv(new RegExpression());
        }

        public static void FreeRegex(int env)
        {
            HandleTable.DelEnv(env);
        }

        public static RegExpression GetRegex(int env)
        {
            return (RegExpression)HandleTable.GetEnv(env);
        }

        /// <summary>
        /// Builds the regex on first use and tells whether the text is a calculation field.
        /// </summary>
        public bool CreateRechenfeldRegex(string text)
        {
            if (rechenfeld == null)
                rechenfeld = new Regex(sRechenfeld, RegexOptions.Compiled);

            return rechenfeld.IsMatch(text);
        }
    }
}
