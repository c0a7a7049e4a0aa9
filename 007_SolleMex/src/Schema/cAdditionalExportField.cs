/*
 * Holds one name and value pair that a posting line carries as an extra export field; both start
 * empty.
 */
namespace SolleMex.Schema {
    public class cAdditionalExportField {
        public string FieldName { get; set; }
        public string FieldValue { get; set; }

        public cAdditionalExportField() {
            FieldName = string.Empty;
            FieldValue = string.Empty;
        }
    }
}
