namespace velrolor.LSE.v202202 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleAKLST {
        
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;
        
        [System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                return this.betragField.ToString(new System.Globalization.CultureInfo("en-US"));
            }
            set {
                this.betragField = decimal.Parse(value, new System.Globalization.CultureInfo("en-US"));
            }
        }
    }
}
