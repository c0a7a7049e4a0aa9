namespace velrolor.LSE.v202203
{


    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI1
    {
        private Einzelkonto[] einzelkontoField;

        private BilanzmerkmaleUVBUVBIUVBI1LVJBRENN1 lVJBRENN1Field;

        private BilanzmerkmaleUVBUVBIUVBI1LVJROHST1 lVJROHST1Field;

        private BilanzmerkmaleUVBUVBIUVBI1LBJBRENN1 lBJBRENN1Field;

        private BilanzmerkmaleUVBUVBIUVBI1LBJROHST1 lBJROHST1Field;

        private decimal betragField;

        public BilanzmerkmaleUVBUVBIUVBI1()
        {
            this.lVJBRENN1Field = new BilanzmerkmaleUVBUVBIUVBI1LVJBRENN1();
            this.lVJROHST1Field = new BilanzmerkmaleUVBUVBIUVBI1LVJROHST1();
            this.lBJBRENN1Field = new BilanzmerkmaleUVBUVBIUVBI1LBJBRENN1();
            this.lBJROHST1Field = new BilanzmerkmaleUVBUVBIUVBI1LBJROHST1();
            this.betragField = 0M;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto
        {
            get
            {
                return this.einzelkontoField;
            }
            set
            {
                this.einzelkontoField = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI1LVJBRENN1 LVJBRENN1
        {
            get
            {
                return this.lVJBRENN1Field;
            }
            set
            {
                this.lVJBRENN1Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI1LVJROHST1 LVJROHST1
        {
            get
            {
                return this.lVJROHST1Field;
            }
            set
            {
                this.lVJROHST1Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI1LBJBRENN1 LBJBRENN1
        {
            get
            {
                return this.lBJBRENN1Field;
            }
            set
            {
                this.lBJBRENN1Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI1LBJROHST1 LBJROHST1
        {
            get
            {
                return this.lBJROHST1Field;
            }
            set
            {
                this.lBJROHST1Field = value;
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
