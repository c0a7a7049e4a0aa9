namespace velrolor.LSE.v202203
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVPPERSAPLUGPLEHRLEINK
    {
        private Einzelkonto[] einzelkontoField;

        private GuVPPERSAPLUGPLEHRLEINKPLEHRLEINKSP pLEHRLEINKSPField;

        private decimal betragField;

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

        public GuVPPERSAPLUGPLEHRLEINKPLEHRLEINKSP PLEHRLEINKSP
        {
            get
            {
                return this.pLEHRLEINKSPField;
            }
            set
            {
                this.pLEHRLEINKSPField = value;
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

        public GuVPPERSAPLUGPLEHRLEINK()
        {
            this.pLEHRLEINKSPField = new GuVPPERSAPLUGPLEHRLEINKPLEHRLEINKSP();
        }
    }
}
