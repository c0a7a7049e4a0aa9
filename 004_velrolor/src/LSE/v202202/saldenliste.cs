namespace velrolor.LSE.v202202 {
    using System.Xml.Serialization;
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.statistik.at", IsNullable=false)]
    public class saldenliste {
        private Identifikationsmerkmale identifikationsmerkmaleField;
        private GuV guVField;
        private Bilanzmerkmale bilanzmerkmaleField;
        private Zusatzmerkmale zusatzmerkmaleField;
        private Arbeitsstaettenmerkmale arbeitsstaettenmerkmaleField;
        [System.Xml.Serialization.XmlAttributeAttribute("schemaLocation", Namespace="http://www.w3.org/2001/XMLSchema-instance")]
        public string xsiSchemaLocation = "https://www.statistik.at schema.xsd";
        public saldenliste() {
            this.identifikationsmerkmaleField = new Identifikationsmerkmale();
            this.guVField = new GuV();
            this.bilanzmerkmaleField = new Bilanzmerkmale();
            this.zusatzmerkmaleField = new Zusatzmerkmale();
            this.arbeitsstaettenmerkmaleField = new Arbeitsstaettenmerkmale();
        }
        public Identifikationsmerkmale Identifikationsmerkmale {
            get {
                return this.identifikationsmerkmaleField;
            }
            set {
                this.identifikationsmerkmaleField = value;
            }
        }
        public GuV GuV {
            get {
                return this.guVField;
            }
            set {
                this.guVField = value;
            }
        }
        public Bilanzmerkmale Bilanzmerkmale {
            get {
                return this.bilanzmerkmaleField;
            }
            set {
                this.bilanzmerkmaleField = value;
            }
        }
        public Zusatzmerkmale Zusatzmerkmale {
            get {
                return this.zusatzmerkmaleField;
            }
            set {
                this.zusatzmerkmaleField = value;
            }
        }
        public Arbeitsstaettenmerkmale Arbeitsstaettenmerkmale {
            get {
                return this.arbeitsstaettenmerkmaleField;
            }
            set {
                this.arbeitsstaettenmerkmaleField = value;
            }
        }
    }
}
