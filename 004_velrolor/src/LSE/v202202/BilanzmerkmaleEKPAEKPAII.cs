namespace velrolor.LSE.v202202 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleEKPAEKPAII {
        
        private BilanzmerkmaleEKPAEKPAIIEKPAII1 eKPAII1Field;
        
        private BilanzmerkmaleEKPAEKPAIIEKPAII2 eKPAII2Field;
        
        private decimal betragField;
        
        public BilanzmerkmaleEKPAEKPAII() {
            this.eKPAII1Field = new BilanzmerkmaleEKPAEKPAIIEKPAII1();
            this.eKPAII2Field = new BilanzmerkmaleEKPAEKPAIIEKPAII2();
            this.betragField = 0M;
        }
        
        public BilanzmerkmaleEKPAEKPAIIEKPAII1 EKPAII1 {
            get {
                return this.eKPAII1Field;
            }
            set {
                this.eKPAII1Field = value;
            }
        }
        
        public BilanzmerkmaleEKPAEKPAIIEKPAII2 EKPAII2 {
            get {
                return this.eKPAII2Field;
            }
            set {
                this.eKPAII2Field = value;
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
