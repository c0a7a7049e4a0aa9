namespace velrolor.LSE.v202203 {
    using System.Xml.Serialization;
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.statistik.at", IsNullable=false)]
    public class Zusatzmerkmale {
        private int sBIField;
        private int sBWField;
        private int uSBIField;
        private int tEILZField;
        private int vZEField;
        private int aRBSTDField;
        public int SBI {
            get {
                return this.sBIField;
            }
            set {
                this.sBIField = value;
            }
        }
        public int SBW {
            get {
                return this.sBWField;
            }
            set {
                this.sBWField = value;
            }
        }
        public int USBI {
            get {
                return this.uSBIField;
            }
            set {
                this.uSBIField = value;
            }
        }
        public int TEILZ {
            get {
                return this.tEILZField;
            }
            set {
                this.tEILZField = value;
            }
        }
        public int VZE {
            get {
                return this.vZEField;
            }
            set {
                this.vZEField = value;
            }
        }
        public int ARBSTD {
            get {
                return this.aRBSTDField;
            }
            set {
                this.aRBSTDField = value;
            }
        }
    }
}
