namespace velrolor.LSE.v202203
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVAABSCHRGES
    {
        private GuVAABSCHRGESAABSCHR aABSCHRField;

        private GuVAABSCHRGESAABSCHRUML aABSCHRUMLField;

        private GuVAABSCHRGESAABSCHRGESSP aABSCHRGESSPField;

        private decimal betragField;

        public GuVAABSCHRGESAABSCHR AABSCHR
        {
            get
            {
                return this.aABSCHRField;
            }
            set
            {
                this.aABSCHRField = value;
            }
        }

        public GuVAABSCHRGESAABSCHRUML AABSCHRUML
        {
            get
            {
                return this.aABSCHRUMLField;
            }
            set
            {
                this.aABSCHRUMLField = value;
            }
        }

        public GuVAABSCHRGESAABSCHRGESSP AABSCHRGESSP
        {
            get
            {
                return this.aABSCHRGESSPField;
            }
            set
            {
                this.aABSCHRGESSPField = value;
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

        public GuVAABSCHRGES()
        {
            this.aABSCHRField = new GuVAABSCHRGESAABSCHR();
            this.aABSCHRUMLField = new GuVAABSCHRGESAABSCHRUML();
            this.aABSCHRGESSPField = new GuVAABSCHRGESAABSCHRGESSP();
            this.betragField = 0;
        }
    }
}
