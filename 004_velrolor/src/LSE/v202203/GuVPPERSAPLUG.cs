namespace velrolor.LSE.v202203
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVPPERSAPLUG
    {
        private GuVPPERSAPLUGPLOHN pLOHNField;

        private GuVPPERSAPLUGPGEHALT pGEHALTField;

        private GuVPPERSAPLUGPLEHRLEINK pLEHRLEINKField;

        private decimal betragField;

        public GuVPPERSAPLUGPLOHN PLOHN
        {
            get
            {
                return this.pLOHNField;
            }
            set
            {
                this.pLOHNField = value;
            }
        }

        public GuVPPERSAPLUGPGEHALT PGEHALT
        {
            get
            {
                return this.pGEHALTField;
            }
            set
            {
                this.pGEHALTField = value;
            }
        }

        public GuVPPERSAPLUGPLEHRLEINK PLEHRLEINK
        {
            get
            {
                return this.pLEHRLEINKField;
            }
            set
            {
                this.pLEHRLEINKField = value;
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

        public GuVPPERSAPLUG()
        {
            this.pLOHNField = new GuVPPERSAPLUGPLOHN();
            this.pGEHALTField = new GuVPPERSAPLUGPGEHALT();
            this.pLEHRLEINKField = new GuVPPERSAPLUGPLEHRLEINK();
            this.betragField = 0;
        }
    }
}
