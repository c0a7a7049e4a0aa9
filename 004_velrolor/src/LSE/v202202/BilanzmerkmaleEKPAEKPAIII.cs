namespace velrolor.LSE.v202202 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleEKPAEKPAIII {
        
        private BilanzmerkmaleEKPAEKPAIIIEKPAIII1 eKPAIII1Field;
        
        private BilanzmerkmaleEKPAEKPAIIIEKPAIII2 eKPAIII2Field;
        
        private BilanzmerkmaleEKPAEKPAIIIEKPAIII3 eKPAIII3Field;
        
        private decimal betragField;
        
        public BilanzmerkmaleEKPAEKPAIII() {
            this.eKPAIII1Field = new BilanzmerkmaleEKPAEKPAIIIEKPAIII1();
            this.eKPAIII2Field = new BilanzmerkmaleEKPAEKPAIIIEKPAIII2();
            this.eKPAIII3Field = new BilanzmerkmaleEKPAEKPAIIIEKPAIII3();
            this.betragField = 0M;
        }
        
        public BilanzmerkmaleEKPAEKPAIIIEKPAIII1 EKPAIII1 {
            get {
                return this.eKPAIII1Field;
            }
            set {
                this.eKPAIII1Field = value;
            }
        }
        
        public BilanzmerkmaleEKPAEKPAIIIEKPAIII2 EKPAIII2 {
            get {
                return this.eKPAIII2Field;
            }
            set {
                this.eKPAIII2Field = value;
            }
        }
        
        public BilanzmerkmaleEKPAEKPAIIIEKPAIII3 EKPAIII3 {
            get {
                return this.eKPAIII3Field;
            }
            set {
                this.eKPAIII3Field = value;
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
