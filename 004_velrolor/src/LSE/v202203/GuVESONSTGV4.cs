#pragma warning disable 1591

namespace velrolor.LSE.v202203 {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVESONSTGV4 {
        private GuVESONSTGV4EGEBRSA eGEBRSAField;
        private GuVESONSTGV4ERUECKST eRUECKSTField;
        private GuVESONSTGV4EUEBRIG eUEBRIGField;
        private GuVESONSTGV4ESUBV eSUBVField;
        private GuVESONSTGV4ESONSTSP eSONSTSPField;
        private decimal betragField;
        
        public GuVESONSTGV4() {
            this.eGEBRSAField = new GuVESONSTGV4EGEBRSA();
            this.eRUECKSTField = new GuVESONSTGV4ERUECKST();
            this.eUEBRIGField = new GuVESONSTGV4EUEBRIG();
            this.eSUBVField = new GuVESONSTGV4ESUBV();
            this.eSONSTSPField = new GuVESONSTGV4ESONSTSP();
        }
        
        /// <remarks/>
        public GuVESONSTGV4EGEBRSA EGEBRSA {
            get {
                return this.eGEBRSAField;
            }
            set {
                this.eGEBRSAField = value;
            }
        }
        
        /// <remarks/>
        public GuVESONSTGV4ERUECKST ERUECKST {
            get {
                return this.eRUECKSTField;
            }
            set {
                this.eRUECKSTField = value;
            }
        }
        
        /// <remarks/>
        public GuVESONSTGV4EUEBRIG EUEBRIG {
            get {
                return this.eUEBRIGField;
            }
            set {
                this.eUEBRIGField = value;
            }
        }
        
        /// <remarks/>
        public GuVESONSTGV4ESUBV ESUBV {
            get {
                return this.eSUBVField;
            }
            set {
                this.eSUBVField = value;
            }
        }
        
        /// <remarks/>
        public GuVESONSTGV4ESONSTSP ESONSTSP {
            get {
                return this.eSONSTSPField;
            }
            set {
                this.eSONSTSPField = value;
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

#pragma warning restore 1591
