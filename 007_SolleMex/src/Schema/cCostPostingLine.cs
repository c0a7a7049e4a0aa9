/*
 * Holds one cost accounting split of a posting line: amount, cost center, cost unit, fixed-costs
 * flag and note, all starting at zero, empty or false.
 */
namespace SolleMex.Schema {
    public class cCostPostingLine {
        public decimal Amount { get; set; }
        public string CostCenter { get; set; }
        public string CostUnit { get; set; }
        public bool FixCosts { get; set; }
        public string Note { get; set; }

        public cCostPostingLine() {
            Amount = decimal.Zero;
            CostCenter = string.Empty;
            CostUnit = string.Empty;
            FixCosts = false;
            Note = string.Empty;
        }
    }
}
