namespace velrolor.LSE.v202203
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVPPERSA
    {
        private GuVPPERSAPLUG pLUGField;

        private GuVPPERSAPSOZGES pSOZGESField;

        private decimal betragField;

        public GuVPPERSAPLUG PLUG
        {
            get
            {
                return this.pLUGField;
            }
            set
            {
                this.pLUGField = value;
            }
        }

        public GuVPPERSAPSOZGES PSOZGES
        {
            get
            {
                return this.pSOZGESField;
            }
            set
            {
                this.pSOZGESField = value;
            }
        }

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

        public GuVPPERSA()
        {
            this.pLUGField = new GuVPPERSAPLUG();
            this.pSOZGESField = new GuVPPERSAPSOZGES();
            this.betragField = 0;
        }
    }
}
