namespace velrolor.LSE.v202203 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleANVAANVAIIANVAII4 {
        
        private Einzelkonto[] einzelkontoField;
        
        private BilanzmerkmaleANVAANVAIIANVAII4IGRUND2 iGRUND2Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII4IALTBAU2 iALTBAU2Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII4IBAU2 iBAU2Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII4IMASCH3 iMASCH3Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII4ITRANSP2 iTRANSP2Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII4IGEBRSA3 iGEBRSA3Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII4IBUERO3 iBUERO3Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII4IRFFN3 iRFFN3Field;
        
        private decimal betragField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII4IGRUND2 IGRUND2 {
            get {
                return this.iGRUND2Field;
            }
            set {
                this.iGRUND2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII4IALTBAU2 IALTBAU2 {
            get {
                return this.iALTBAU2Field;
            }
            set {
                this.iALTBAU2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII4IBAU2 IBAU2 {
            get {
                return this.iBAU2Field;
            }
            set {
                this.iBAU2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII4IMASCH3 IMASCH3 {
            get {
                return this.iMASCH3Field;
            }
            set {
                this.iMASCH3Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII4ITRANSP2 ITRANSP2 {
            get {
                return this.iTRANSP2Field;
            }
            set {
                this.iTRANSP2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII4IGEBRSA3 IGEBRSA3 {
            get {
                return this.iGEBRSA3Field;
            }
            set {
                this.iGEBRSA3Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII4IBUERO3 IBUERO3 {
            get {
                return this.iBUERO3Field;
            }
            set {
                this.iBUERO3Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII4IRFFN3 IRFFN3 {
            get {
                return this.iRFFN3Field;
            }
            set {
                this.iRFFN3Field = value;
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
        
        public BilanzmerkmaleANVAANVAIIANVAII4() {
            this.iGRUND2Field = new BilanzmerkmaleANVAANVAIIANVAII4IGRUND2();
            this.iALTBAU2Field = new BilanzmerkmaleANVAANVAIIANVAII4IALTBAU2();
            this.iBAU2Field = new BilanzmerkmaleANVAANVAIIANVAII4IBAU2();
            this.iMASCH3Field = new BilanzmerkmaleANVAANVAIIANVAII4IMASCH3();
            this.iTRANSP2Field = new BilanzmerkmaleANVAANVAIIANVAII4ITRANSP2();
            this.iGEBRSA3Field = new BilanzmerkmaleANVAANVAIIANVAII4IGEBRSA3();
            this.iBUERO3Field = new BilanzmerkmaleANVAANVAIIANVAII4IBUERO3();
            this.iRFFN3Field = new BilanzmerkmaleANVAANVAIIANVAII4IRFFN3();
            this.betragField = ((decimal)(0));
        }
    }
}
