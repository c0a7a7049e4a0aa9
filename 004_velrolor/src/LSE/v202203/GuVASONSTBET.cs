namespace velrolor.LSE.v202203
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVASONSTBET
    {
        private GuVASONSTBETASTEU aSTEUField;

        private GuVASONSTBETABRENN2 aBRENN2Field;

        private GuVASONSTBETAREP2 aREP2Field;

        private GuVASONSTBETAFRACHT aFRACHTField;

        private GuVASONSTBETAFREMDAK2 aFREMDAK2Field;

        private GuVASONSTBETAMIETGE2 aMIETGE2Field;

        private GuVASONSTBETAMIETMA2 aMIETMA2Field;

        private GuVASONSTBETASONST aSONSTField;

        private GuVASONSTBETAINTERN3 aINTERN3Field;

        private GuVASONSTBETASONSTSP aSONSTSPField;

        private decimal betragField;

        public GuVASONSTBETASTEU ASTEU
        {
            get
            {
                return this.aSTEUField;
            }
            set
            {
                this.aSTEUField = value;
            }
        }

        public GuVASONSTBETABRENN2 ABRENN2
        {
            get
            {
                return this.aBRENN2Field;
            }
            set
            {
                this.aBRENN2Field = value;
            }
        }

        public GuVASONSTBETAREP2 AREP2
        {
            get
            {
                return this.aREP2Field;
            }
            set
            {
                this.aREP2Field = value;
            }
        }

        public GuVASONSTBETAFRACHT AFRACHT
        {
            get
            {
                return this.aFRACHTField;
            }
            set
            {
                this.aFRACHTField = value;
            }
        }

        public GuVASONSTBETAFREMDAK2 AFREMDAK2
        {
            get
            {
                return this.aFREMDAK2Field;
            }
            set
            {
                this.aFREMDAK2Field = value;
            }
        }

        public GuVASONSTBETAMIETGE2 AMIETGE2
        {
            get
            {
                return this.aMIETGE2Field;
            }
            set
            {
                this.aMIETGE2Field = value;
            }
        }

        public GuVASONSTBETAMIETMA2 AMIETMA2
        {
            get
            {
                return this.aMIETMA2Field;
            }
            set
            {
                this.aMIETMA2Field = value;
            }
        }

        public GuVASONSTBETASONST ASONST
        {
            get
            {
                return this.aSONSTField;
            }
            set
            {
                this.aSONSTField = value;
            }
        }

        public GuVASONSTBETAINTERN3 AINTERN3
        {
            get
            {
                return this.aINTERN3Field;
            }
            set
            {
                this.aINTERN3Field = value;
            }
        }

        public GuVASONSTBETASONSTSP ASONSTSP
        {
            get
            {
                return this.aSONSTSPField;
            }
            set
            {
                this.aSONSTSPField = value;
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

        public GuVASONSTBET()
        {
            this.aSTEUField = new GuVASONSTBETASTEU();
            this.aBRENN2Field = new GuVASONSTBETABRENN2();
            this.aREP2Field = new GuVASONSTBETAREP2();
            this.aFRACHTField = new GuVASONSTBETAFRACHT();
            this.aFREMDAK2Field = new GuVASONSTBETAFREMDAK2();
            this.aMIETGE2Field = new GuVASONSTBETAMIETGE2();
            this.aMIETMA2Field = new GuVASONSTBETAMIETMA2();
            this.aSONSTField = new GuVASONSTBETASONST();
            this.aINTERN3Field = new GuVASONSTBETAINTERN3();
            this.aSONSTSPField = new GuVASONSTBETASONSTSP();
            this.betragField = 0;
        }
    }
}
