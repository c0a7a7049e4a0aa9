namespace velrolor.LSE.v202203 {
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class BilanzmerkmaleUVBUVBIIUVBII4 {

        private Einzelkonto[] einzelkontoField;

        private decimal betragField;

        /// <summary>
        /// Stored by reference; XmlSerializer writes every item as an unwrapped Einzelkonto
        /// element, in the same order as the array.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }

        /// <summary>
        /// Written as the betrag attribute in invariant decimal form, for example 99.95, and it is
        /// present even when the value is 0.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }
}
