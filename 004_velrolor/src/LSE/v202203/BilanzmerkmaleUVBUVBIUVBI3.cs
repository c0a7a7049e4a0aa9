namespace velrolor.LSE.v202203
{


    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI3
    {
        private Einzelkonto[] einzelkontoField;

        private BilanzmerkmaleUVBUVBIUVBI3LVJHW1 lVJHW1Field;

        private BilanzmerkmaleUVBUVBIUVBI3LVJFERTIG1 lVJFERTIG1Field;

        private BilanzmerkmaleUVBUVBIUVBI3LBJHW1 lBJHW1Field;

        private BilanzmerkmaleUVBUVBIUVBI3LBJFERTIG1 lBJFERTIG1Field;

        private decimal betragField;

        public BilanzmerkmaleUVBUVBIUVBI3()
        {
            this.lVJHW1Field = new BilanzmerkmaleUVBUVBIUVBI3LVJHW1();
            this.lVJFERTIG1Field = new BilanzmerkmaleUVBUVBIUVBI3LVJFERTIG1();
            this.lBJHW1Field = new BilanzmerkmaleUVBUVBIUVBI3LBJHW1();
            this.lBJFERTIG1Field = new BilanzmerkmaleUVBUVBIUVBI3LBJFERTIG1();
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
        public BilanzmerkmaleUVBUVBIUVBI3LVJHW1 LVJHW1
        {
            get
            {
                return this.lVJHW1Field;
            }
            set
            {
                this.lVJHW1Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI3LVJFERTIG1 LVJFERTIG1
        {
            get
            {
                return this.lVJFERTIG1Field;
            }
            set
            {
                this.lVJFERTIG1Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI3LBJHW1 LBJHW1
        {
            get
            {
                return this.lBJHW1Field;
            }
            set
            {
                this.lBJHW1Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI3LBJFERTIG1 LBJFERTIG1
        {
            get
            {
                return this.lBJFERTIG1Field;
            }
            set
            {
                this.lBJFERTIG1Field = value;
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
