namespace velrolor.LSE.v202203 {
    using System.Xml.Serialization;
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleEKPB {
        private BilanzmerkmaleEKPBEKPB1 eKPB1Field;
        private BilanzmerkmaleEKPBEKPB2 eKPB2Field;
        private BilanzmerkmaleEKPBEKPB3 eKPB3Field;
        private BilanzmerkmaleEKPBEKPB4 eKPB4Field;
        private decimal betragField;
        public BilanzmerkmaleEKPBEKPB1 EKPB1 {
            get {
                return this.eKPB1Field;
            }
            set {
                this.eKPB1Field = value;
            }
        }
        public BilanzmerkmaleEKPBEKPB2 EKPB2 {
            get {
                return this.eKPB2Field;
            }
            set {
                this.eKPB2Field = value;
            }
        }
        public BilanzmerkmaleEKPBEKPB3 EKPB3 {
            get {
                return this.eKPB3Field;
            }
            set {
                this.eKPB3Field = value;
            }
        }
        public BilanzmerkmaleEKPBEKPB4 EKPB4 {
            get {
                return this.eKPB4Field;
            }
            set {
                this.eKPB4Field = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
        public BilanzmerkmaleEKPB() {
            this.eKPB1Field = new BilanzmerkmaleEKPBEKPB1();
            this.eKPB2Field = new BilanzmerkmaleEKPBEKPB2();
            this.eKPB3Field = new BilanzmerkmaleEKPBEKPB3();
            this.eKPB4Field = new BilanzmerkmaleEKPBEKPB4();
            this.betragField = 0M;
        }
    }
}
