namespace velrolor.LSE.v202203 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleANVAANVAIII {
        
        private BilanzmerkmaleANVAANVAIIIANVAIII1 aNVAIII1Field;
        
        private BilanzmerkmaleANVAANVAIIIANVAIII2 aNVAIII2Field;
        
        private BilanzmerkmaleANVAANVAIIIANVAIII3 aNVAIII3Field;
        
        private BilanzmerkmaleANVAANVAIIIANVAIII4 aNVAIII4Field;
        
        private BilanzmerkmaleANVAANVAIIIANVAIII5 aNVAIII5Field;
        
        private BilanzmerkmaleANVAANVAIIIANVAIII6 aNVAIII6Field;
        
        private decimal betragField;
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIIANVAIII1 ANVAIII1 {
            get {
                return this.aNVAIII1Field;
            }
            set {
                this.aNVAIII1Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIIANVAIII2 ANVAIII2 {
            get {
                return this.aNVAIII2Field;
            }
            set {
                this.aNVAIII2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIIANVAIII3 ANVAIII3 {
            get {
                return this.aNVAIII3Field;
            }
            set {
                this.aNVAIII3Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIIANVAIII4 ANVAIII4 {
            get {
                return this.aNVAIII4Field;
            }
            set {
                this.aNVAIII4Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIIANVAIII5 ANVAIII5 {
            get {
                return this.aNVAIII5Field;
            }
            set {
                this.aNVAIII5Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIIANVAIII6 ANVAIII6 {
            get {
                return this.aNVAIII6Field;
            }
            set {
                this.aNVAIII6Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }

        public BilanzmerkmaleANVAANVAIII() {
            this.aNVAIII1Field = new BilanzmerkmaleANVAANVAIIIANVAIII1();
            this.aNVAIII2Field = new BilanzmerkmaleANVAANVAIIIANVAIII2();
            this.aNVAIII3Field = new BilanzmerkmaleANVAANVAIIIANVAIII3();
            this.aNVAIII4Field = new BilanzmerkmaleANVAANVAIIIANVAIII4();
            this.aNVAIII5Field = new BilanzmerkmaleANVAANVAIIIANVAIII5();
            this.aNVAIII6Field = new BilanzmerkmaleANVAANVAIIIANVAIII6();
        }
    }
}
