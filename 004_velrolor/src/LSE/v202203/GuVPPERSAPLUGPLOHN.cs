namespace velrolor.LSE.v202203
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVPPERSAPLUGPLOHN
    {
        private Einzelkonto[] einzelkontoField;

        private GuVPPERSAPLUGPLOHNPLOHNSP pLOHNSPField;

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

        public GuVPPERSAPLUGPLOHNPLOHNSP PLOHNSP
        {
            get
            {
                return this.pLOHNSPField;
            }
            set
            {
                this.pLOHNSPField = value;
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

        public GuVPPERSAPLUGPLOHN()
        {
            this.pLOHNSPField = new GuVPPERSAPLUGPLOHNPLOHNSP();
            this.betragField = 0;
        }
    }
}
