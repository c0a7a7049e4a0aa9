namespace velrolor.LSE.v202203 {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVAZINS {
        
        private GuVAZINSAZINSVERB aZINSVERBField;
        
        private decimal betragField;
        
        public GuVAZINS() {
            this.aZINSVERBField = new GuVAZINSAZINSVERB();
        }
        
        /// <remarks/>
        public GuVAZINSAZINSVERB AZINSVERB {
            get {
                return this.aZINSVERBField;
            }
            set {
                this.aZINSVERBField = value;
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
