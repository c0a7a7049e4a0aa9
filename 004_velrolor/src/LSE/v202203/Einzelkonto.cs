namespace velrolor.LSE.v202203 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [System.Xml.Serialization.XmlRootAttribute("Einzelkonto", Namespace="https://www.statistik.at", IsNullable=false)]
    public partial class Einzelkonto {

        private string kontenbezeichnungField;

        private decimal kontobetragField;

        public string Kontenbezeichnung {
            get {
                return this.kontenbezeichnungField;
            }
            set {
                this.kontenbezeichnungField = value;
            }
        }

        public decimal Kontobetrag {
            get {
                return this.kontobetragField;
            }
            set {
                this.kontobetragField = value;
            }
        }
    }
}
