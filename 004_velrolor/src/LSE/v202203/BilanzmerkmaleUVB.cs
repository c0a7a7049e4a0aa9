namespace velrolor.LSE.v202203
{


    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVB
    {
        private BilanzmerkmaleUVBUVBI uVBIField;

        private BilanzmerkmaleUVBUVBII uVBIIField;

        private BilanzmerkmaleUVBUVBIII uVBIIIField;

        private BilanzmerkmaleUVBUVBIV uVBIVField;

        private decimal betragField;

        public BilanzmerkmaleUVB()
        {
            this.uVBIField = new BilanzmerkmaleUVBUVBI();
            this.uVBIIField = new BilanzmerkmaleUVBUVBII();
            this.uVBIIIField = new BilanzmerkmaleUVBUVBIII();
            this.uVBIVField = new BilanzmerkmaleUVBUVBIV();
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBI UVBI
        {
            get
            {
                return this.uVBIField;
            }
            set
            {
                this.uVBIField = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBII UVBII
        {
            get
            {
                return this.uVBIIField;
            }
            set
            {
                this.uVBIIField = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIII UVBIII
        {
            get
            {
                return this.uVBIIIField;
            }
            set
            {
                this.uVBIIIField = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIV UVBIV
        {
            get
            {
                return this.uVBIVField;
            }
            set
            {
                this.uVBIVField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag
        {
            get
            {
                return this.betragField;
            }
            set
            {
                this.betragField = value;
            }
        }
    }
}
