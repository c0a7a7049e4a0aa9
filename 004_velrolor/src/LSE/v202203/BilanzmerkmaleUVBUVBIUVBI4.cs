namespace velrolor.LSE.v202203
{


    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI4
    {
        private Einzelkonto[] einzelkontoField;

        private BilanzmerkmaleUVBUVBIUVBI4LVJUNFERT2 lVJUNFERT2Field;

        private BilanzmerkmaleUVBUVBIUVBI4LBJUNFERT2 lBJUNFERT2Field;

        private decimal betragField;

        public BilanzmerkmaleUVBUVBIUVBI4()
        {
            this.lVJUNFERT2Field = new BilanzmerkmaleUVBUVBIUVBI4LVJUNFERT2();
            this.lBJUNFERT2Field = new BilanzmerkmaleUVBUVBIUVBI4LBJUNFERT2();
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
        public BilanzmerkmaleUVBUVBIUVBI4LVJUNFERT2 LVJUNFERT2
        {
            get
            {
                return this.lVJUNFERT2Field;
            }
            set
            {
                this.lVJUNFERT2Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI4LBJUNFERT2 LBJUNFERT2
        {
            get
            {
                return this.lBJUNFERT2Field;
            }
            set
            {
                this.lBJUNFERT2Field = value;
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
