namespace velrolor.LSE.v202202 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleEKPA {
        
        private BilanzmerkmaleEKPAEKPAI eKPAIField;
        
        private BilanzmerkmaleEKPAEKPAII eKPAIIField;
        
        private BilanzmerkmaleEKPAEKPAIII eKPAIIIField;
        
        private BilanzmerkmaleEKPAEKPAIV eKPAIVField;
        
        private BilanzmerkmaleEKPAEKPAV eKPAVField;
        
        private decimal betragField;
        
        public BilanzmerkmaleEKPA() {
            this.eKPAIField = new BilanzmerkmaleEKPAEKPAI();
            this.eKPAIIField = new BilanzmerkmaleEKPAEKPAII();
            this.eKPAIIIField = new BilanzmerkmaleEKPAEKPAIII();
            this.eKPAIVField = new BilanzmerkmaleEKPAEKPAIV();
            this.eKPAVField = new BilanzmerkmaleEKPAEKPAV();
            this.betragField = 0M;
        }
        
        public BilanzmerkmaleEKPAEKPAI EKPAI {
            get {
                return this.eKPAIField;
            }
            set {
                this.eKPAIField = value;
            }
        }
        
        public BilanzmerkmaleEKPAEKPAII EKPAII {
            get {
                return this.eKPAIIField;
            }
            set {
                this.eKPAIIField = value;
            }
        }
        
        public BilanzmerkmaleEKPAEKPAIII EKPAIII {
            get {
                return this.eKPAIIIField;
            }
            set {
                this.eKPAIIIField = value;
            }
        }
        
        public BilanzmerkmaleEKPAEKPAIV EKPAIV {
            get {
                return this.eKPAIVField;
            }
            set {
                this.eKPAIVField = value;
            }
        }
        
        public BilanzmerkmaleEKPAEKPAV EKPAV {
            get {
                return this.eKPAVField;
            }
            set {
                this.eKPAVField = value;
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
