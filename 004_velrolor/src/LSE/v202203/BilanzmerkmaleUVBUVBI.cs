namespace velrolor.LSE.v202203
{


    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBI
    {
        private BilanzmerkmaleUVBUVBIUVBI1 uVBI1Field;

        private BilanzmerkmaleUVBUVBIUVBI2 uVBI2Field;

        private BilanzmerkmaleUVBUVBIUVBI3 uVBI3Field;

        private BilanzmerkmaleUVBUVBIUVBI4 uVBI4Field;

        private BilanzmerkmaleUVBUVBIUVBI5 uVBI5Field;

        private BilanzmerkmaleUVBUVBIUVBI6 uVBI6Field;

        private decimal betragField;

        public BilanzmerkmaleUVBUVBI()
        {
            this.uVBI1Field = new BilanzmerkmaleUVBUVBIUVBI1();
            this.uVBI2Field = new BilanzmerkmaleUVBUVBIUVBI2();
            this.uVBI3Field = new BilanzmerkmaleUVBUVBIUVBI3();
            this.uVBI4Field = new BilanzmerkmaleUVBUVBIUVBI4();
            this.uVBI5Field = new BilanzmerkmaleUVBUVBIUVBI5();
            this.uVBI6Field = new BilanzmerkmaleUVBUVBIUVBI6();
            this.betragField = 0M;
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI1 UVBI1
        {
            get
            {
                return this.uVBI1Field;
            }
            set
            {
                this.uVBI1Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI2 UVBI2
        {
            get
            {
                return this.uVBI2Field;
            }
            set
            {
                this.uVBI2Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI3 UVBI3
        {
            get
            {
                return this.uVBI3Field;
            }
            set
            {
                this.uVBI3Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI4 UVBI4
        {
            get
            {
                return this.uVBI4Field;
            }
            set
            {
                this.uVBI4Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI5 UVBI5
        {
            get
            {
                return this.uVBI5Field;
            }
            set
            {
                this.uVBI5Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI6 UVBI6
        {
            get
            {
                return this.uVBI6Field;
            }
            set
            {
                this.uVBI6Field = value;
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
