namespace velrolor.LSE.v202203
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVPPERSAPSOZGES
    {
        private GuVPPERSAPSOZGESPABF pABFField;

        private GuVPPERSAPSOZGESPSOZIAL1 pSOZIAL1Field;

        private GuVPPERSAPSOZGESPSOZIAL2 pSOZIAL2Field;

        private GuVPPERSAPSOZGESPSONST1 pSONST1Field;

        private GuVPPERSAPSOZGESPSONST2 pSONST2Field;

        private GuVPPERSAPSOZGESPSOZGESSP pSOZGESSPField;

        private decimal betragField;

        public GuVPPERSAPSOZGESPABF PABF
        {
            get
            {
                return this.pABFField;
            }
            set
            {
                this.pABFField = value;
            }
        }

        public GuVPPERSAPSOZGESPSOZIAL1 PSOZIAL1
        {
            get
            {
                return this.pSOZIAL1Field;
            }
            set
            {
                this.pSOZIAL1Field = value;
            }
        }

        public GuVPPERSAPSOZGESPSOZIAL2 PSOZIAL2
        {
            get
            {
                return this.pSOZIAL2Field;
            }
            set
            {
                this.pSOZIAL2Field = value;
            }
        }

        public GuVPPERSAPSOZGESPSONST1 PSONST1
        {
            get
            {
                return this.pSONST1Field;
            }
            set
            {
                this.pSONST1Field = value;
            }
        }

        public GuVPPERSAPSOZGESPSONST2 PSONST2
        {
            get
            {
                return this.pSONST2Field;
            }
            set
            {
                this.pSONST2Field = value;
            }
        }

        public GuVPPERSAPSOZGESPSOZGESSP PSOZGESSP
        {
            get
            {
                return this.pSOZGESSPField;
            }
            set
            {
                this.pSOZGESSPField = value;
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

        public GuVPPERSAPSOZGES()
        {
            this.pABFField = new GuVPPERSAPSOZGESPABF();
            this.pSOZIAL1Field = new GuVPPERSAPSOZGESPSOZIAL1();
            this.pSOZIAL2Field = new GuVPPERSAPSOZGESPSOZIAL2();
            this.pSONST1Field = new GuVPPERSAPSOZGESPSONST1();
            this.pSONST2Field = new GuVPPERSAPSOZGESPSONST2();
            this.pSOZGESSPField = new GuVPPERSAPSOZGESPSOZGESSP();
            this.betragField = 0;
        }
    }
}
