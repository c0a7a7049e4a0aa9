namespace velrolor.LSE.v202203
{


    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIUVBI2
    {
        private Einzelkonto[] einzelkontoField;

        private BilanzmerkmaleUVBUVBIUVBI2LVJUNFERT1 lVJUNFERT1Field;

        private BilanzmerkmaleUVBUVBIUVBI2LBJUNFERT1 lBJUNFERT1Field;

        private decimal betragField;

        public BilanzmerkmaleUVBUVBIUVBI2()
        {
            this.lVJUNFERT1Field = new BilanzmerkmaleUVBUVBIUVBI2LVJUNFERT1();
            this.lBJUNFERT1Field = new BilanzmerkmaleUVBUVBIUVBI2LBJUNFERT1();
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
        public BilanzmerkmaleUVBUVBIUVBI2LVJUNFERT1 LVJUNFERT1
        {
            get
            {
                return this.lVJUNFERT1Field;
            }
            set
            {
                this.lVJUNFERT1Field = value;
            }
        }

        /// <remarks/>
        public BilanzmerkmaleUVBUVBIUVBI2LBJUNFERT1 LBJUNFERT1
        {
            get
            {
                return this.lBJUNFERT1Field;
            }
            set
            {
                this.lBJUNFERT1Field = value;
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
