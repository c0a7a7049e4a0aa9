namespace velrolor.LSE.v202203 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleANVAANVAIIANVAII3 {
        
        private Einzelkonto[] einzelkontoField;
        
        private BilanzmerkmaleANVAANVAIIANVAII3ITRANSP1 iTRANSP1Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII3IBUERO2 iBUERO2Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII3IRFFN2 iRFFN2Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII3IGEBRSA2 iGEBRSA2Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII3IMASCH2 iMASCH2Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII3IGWG iGWGField;
        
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
        public BilanzmerkmaleANVAANVAIIANVAII3ITRANSP1 ITRANSP1 {
            get {
                return this.iTRANSP1Field;
            }
            set {
                this.iTRANSP1Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII3IBUERO2 IBUERO2 {
            get {
                return this.iBUERO2Field;
            }
            set {
                this.iBUERO2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII3IRFFN2 IRFFN2 {
            get {
                return this.iRFFN2Field;
            }
            set {
                this.iRFFN2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII3IGEBRSA2 IGEBRSA2 {
            get {
                return this.iGEBRSA2Field;
            }
            set {
                this.iGEBRSA2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII3IMASCH2 IMASCH2 {
            get {
                return this.iMASCH2Field;
            }
            set {
                this.iMASCH2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII3IGWG IGWG {
            get {
                return this.iGWGField;
            }
            set {
                this.iGWGField = value;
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

        public BilanzmerkmaleANVAANVAIIANVAII3() {
            this.iTRANSP1Field = new BilanzmerkmaleANVAANVAIIANVAII3ITRANSP1();
            this.iBUERO2Field = new BilanzmerkmaleANVAANVAIIANVAII3IBUERO2();
            this.iRFFN2Field = new BilanzmerkmaleANVAANVAIIANVAII3IRFFN2();
            this.iGEBRSA2Field = new BilanzmerkmaleANVAANVAIIANVAII3IGEBRSA2();
            this.iMASCH2Field = new BilanzmerkmaleANVAANVAIIANVAII3IMASCH2();
            this.iGWGField = new BilanzmerkmaleANVAANVAIIANVAII3IGWG();
            this.betragField = ((decimal)(0));
        }
    }
}
