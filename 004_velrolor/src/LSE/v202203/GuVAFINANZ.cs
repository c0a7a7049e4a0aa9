namespace velrolor.LSE.v202203 {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVAFINANZ {
        
        private GuVAFINANZAABSCHRFINANZ aABSCHRFINANZField;
        
        private GuVAFINANZAVERB aVERBField;
        
        private GuVAFINANZAFINANZSP aFINANZSPField;
        
        private decimal betragField;
        
        public GuVAFINANZ() {
            this.aABSCHRFINANZField = new GuVAFINANZAABSCHRFINANZ();
            this.aVERBField = new GuVAFINANZAVERB();
            this.aFINANZSPField = new GuVAFINANZAFINANZSP();
        }
        
        /// <remarks/>
        public GuVAFINANZAABSCHRFINANZ AABSCHRFINANZ {
            get {
                return this.aABSCHRFINANZField;
            }
            set {
                this.aABSCHRFINANZField = value;
            }
        }
        
        /// <remarks/>
        public GuVAFINANZAVERB AVERB {
            get {
                return this.aVERBField;
            }
            set {
                this.aVERBField = value;
            }
        }
        
        /// <remarks/>
        public GuVAFINANZAFINANZSP AFINANZSP {
            get {
                return this.aFINANZSPField;
            }
            set {
                this.aFINANZSPField = value;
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
