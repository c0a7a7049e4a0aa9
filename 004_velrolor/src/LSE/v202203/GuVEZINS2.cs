namespace velrolor.LSE.v202203 {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVEZINS2 {
        
        private GuVEZINS2ESONSTVERB eSONSTVERBField;
        
        private decimal betragField;
        
        public GuVEZINS2() {
            this.eSONSTVERBField = new GuVEZINS2ESONSTVERB();
        }
        
        /// <remarks/>
        public GuVEZINS2ESONSTVERB ESONSTVERB {
            get {
                return this.eSONSTVERBField;
            }
            set {
                this.eSONSTVERBField = value;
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
