namespace velrolor.LSE.v202203 {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVEBETEIL {
        
        private GuVEBETEILEBETEILVERB eBETEILVERBField;
        
        private decimal betragField;
        
        public GuVEBETEIL() {
            this.eBETEILVERBField = new GuVEBETEILEBETEILVERB();
        }
        
        /// <remarks/>
        public GuVEBETEILEBETEILVERB EBETEILVERB {
            get {
                return this.eBETEILVERBField;
            }
            set {
                this.eBETEILVERBField = value;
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
