namespace velrolor.LSE.v202203 {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVEZINS1 {
        
        private GuVEZINS1EZINSVERB eZINSVERBField;
        
        private decimal betragField;
        
        public GuVEZINS1() {
            this.eZINSVERBField = new GuVEZINS1EZINSVERB();
        }
        
        /// <remarks/>
        public GuVEZINS1EZINSVERB EZINSVERB {
            get {
                return this.eZINSVERBField;
            }
            set {
                this.eZINSVERBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
