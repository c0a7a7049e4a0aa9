namespace velrolor.LSE.v202203
{


    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI5
    {
        private Einzelkonto[] einzelkontoField;

        private BilanzmerkmaleUVBUVBIUVBI5LVJBRENN2 lVJBRENN2Field;

        private BilanzmerkmaleUVBUVBIUVBI5LVJROHST2 lVJROHST2Field;

        private BilanzmerkmaleUVBUVBIUVBI5LVJHW2 lVJHW2Field;

        private BilanzmerkmaleUVBUVBIUVBI5LVJUNFERT3 lVJUNFERT3Field;

        private BilanzmerkmaleUVBUVBIUVBI5LVJFERTIG2 lVJFERTIG2Field;

        private BilanzmerkmaleUVBUVBIUVBI5LBJBRENN2 lBJBRENN2Field;

        private BilanzmerkmaleUVBUVBIUVBI5LBJROHST2 lBJROHST2Field;

        private BilanzmerkmaleUVBUVBIUVBI5LBJHW2 lBJHW2Field;

        private BilanzmerkmaleUVBUVBIUVBI5LBJUNFERT3 lBJUNFERT3Field;

        private BilanzmerkmaleUVBUVBIUVBI5LBJFERTIG2 lBJFERTIG2Field;

        private decimal betragField;

        public BilanzmerkmaleUVBUVBIUVBI5()
        {
            this.lVJBRENN2Field = new BilanzmerkmaleUVBUVBIUVBI5LVJBRENN2();
            this.lVJROHST2Field = new BilanzmerkmaleUVBUVBIUVBI5LVJROHST2();
            this.lVJHW2Field = new BilanzmerkmaleUVBUVBIUVBI5LVJHW2();
            this.lVJUNFERT3Field = new BilanzmerkmaleUVBUVBIUVBI5LVJUNFERT3();
            this.lVJFERTIG2Field = new BilanzmerkmaleUVBUVBIUVBI5LVJFERTIG2();
            this.lBJBRENN2Field = new BilanzmerkmaleUVBUVBIUVBI5LBJBRENN2();
            this.lBJROHST2Field = new BilanzmerkmaleUVBUVBIUVBI5LBJROHST2();
            this.lBJHW2Field = new BilanzmerkmaleUVBUVBIUVBI5LBJHW2();
            this.lBJUNFERT3Field = new BilanzmerkmaleUVBUVBIUVBI5LBJUNFERT3();
            this.lBJFERTIG2Field = new BilanzmerkmaleUVBUVBIUVBI5LBJFERTIG2();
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
        public BilanzmerkmaleUVBUVBIUVBI5LVJBRENN2 LVJBRENN2
        {
            get
            {
                return this.lVJBRENN2Field;
            }
            set
            {
                this.lVJBRENN2Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI5LVJROHST2 LVJROHST2
        {
            get
            {
                return this.lVJROHST2Field;
            }
            set
            {
                this.lVJROHST2Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI5LVJHW2 LVJHW2
        {
            get
            {
                return this.lVJHW2Field;
            }
            set
            {
                this.lVJHW2Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI5LVJUNFERT3 LVJUNFERT3
        {
            get
            {
                return this.lVJUNFERT3Field;
            }
            set
            {
                this.lVJUNFERT3Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI5LVJFERTIG2 LVJFERTIG2
        {
            get
            {
                return this.lVJFERTIG2Field;
            }
            set
            {
                this.lVJFERTIG2Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI5LBJBRENN2 LBJBRENN2
        {
            get
            {
                return this.lBJBRENN2Field;
            }
            set
            {
                this.lBJBRENN2Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI5LBJROHST2 LBJROHST2
        {
            get
            {
                return this.lBJROHST2Field;
            }
            set
            {
                this.lBJROHST2Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI5LBJHW2 LBJHW2
        {
            get
            {
                return this.lBJHW2Field;
            }
            set
            {
                this.lBJHW2Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI5LBJUNFERT3 LBJUNFERT3
        {
            get
            {
                return this.lBJUNFERT3Field;
            }
            set
            {
                this.lBJUNFERT3Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI5LBJFERTIG2 LBJFERTIG2
        {
            get
            {
                return this.lBJFERTIG2Field;
            }
            set
            {
                this.lBJFERTIG2Field = value;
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
