namespace velrolor.LSE.v202203
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVPPERSAPLUGPGEHALT
    {
        private Einzelkonto[] einzelkontoField;

        private GuVPPERSAPLUGPGEHALTPGEHALTSP pGEHALTSPField;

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

        public GuVPPERSAPLUGPGEHALTPGEHALTSP PGEHALTSP
        {
            get
            {
                return this.pGEHALTSPField;
            }
            set
            {
                this.pGEHALTSPField = value;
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

        public GuVPPERSAPLUGPGEHALT()
        {
            this.pGEHALTSPField = new GuVPPERSAPLUGPGEHALTPGEHALTSP();
            this.betragField = 0;
        }
    }
}
