namespace velrolor.LSE.v202202 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZEINTERN {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }
}
