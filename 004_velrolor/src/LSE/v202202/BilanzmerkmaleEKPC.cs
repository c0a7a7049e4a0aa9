namespace velrolor.LSE.v202202 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleEKPC {
        
        private BilanzmerkmaleEKPCEKPC1 eKPC1Field;
        
        private BilanzmerkmaleEKPCEKPC2 eKPC2Field;
        
        private BilanzmerkmaleEKPCEKPC3 eKPC3Field;
        
        private BilanzmerkmaleEKPCEKPC4 eKPC4Field;
        
        private BilanzmerkmaleEKPCEKPC5 eKPC5Field;
        
        private BilanzmerkmaleEKPCEKPC6 eKPC6Field;
        
        private BilanzmerkmaleEKPCEKPC7 eKPC7Field;
        
        private BilanzmerkmaleEKPCEKPC8 eKPC8Field;
        
        private decimal betragField;
        
        public BilanzmerkmaleEKPC() {
            this.eKPC1Field = new BilanzmerkmaleEKPCEKPC1();
            this.eKPC2Field = new BilanzmerkmaleEKPCEKPC2();
            this.eKPC3Field = new BilanzmerkmaleEKPCEKPC3();
            this.eKPC4Field = new BilanzmerkmaleEKPCEKPC4();
            this.eKPC5Field = new BilanzmerkmaleEKPCEKPC5();
            this.eKPC6Field = new BilanzmerkmaleEKPCEKPC6();
            this.eKPC7Field = new BilanzmerkmaleEKPCEKPC7();
            this.eKPC8Field = new BilanzmerkmaleEKPCEKPC8();
            this.betragField = 0M;
        }
        
        public BilanzmerkmaleEKPCEKPC1 EKPC1 {
            get {
                return this.eKPC1Field;
            }
            set {
                this.eKPC1Field = value;
            }
        }
        
        public BilanzmerkmaleEKPCEKPC2 EKPC2 {
            get {
                return this.eKPC2Field;
            }
            set {
                this.eKPC2Field = value;
            }
        }
        
        public BilanzmerkmaleEKPCEKPC3 EKPC3 {
            get {
                return this.eKPC3Field;
            }
            set {
                this.eKPC3Field = value;
            }
        }
        
        public BilanzmerkmaleEKPCEKPC4 EKPC4 {
            get {
                return this.eKPC4Field;
            }
            set {
                this.eKPC4Field = value;
            }
        }
        
        public BilanzmerkmaleEKPCEKPC5 EKPC5 {
            get {
                return this.eKPC5Field;
            }
            set {
                this.eKPC5Field = value;
            }
        }
        
        public BilanzmerkmaleEKPCEKPC6 EKPC6 {
            get {
                return this.eKPC6Field;
            }
            set {
                this.eKPC6Field = value;
            }
        }
        
        public BilanzmerkmaleEKPCEKPC7 EKPC7 {
            get {
                return this.eKPC7Field;
            }
            set {
                this.eKPC7Field = value;
            }
        }
        
        public BilanzmerkmaleEKPCEKPC8 EKPC8 {
            get {
                return this.eKPC8Field;
            }
            set {
                this.eKPC8Field = value;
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
