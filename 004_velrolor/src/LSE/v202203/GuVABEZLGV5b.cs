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
    public partial class GuVABEZLGV5b {
        private GuVABEZLGV5bAUNTER aUNTERField;
        private GuVABEZLGV5bALOHN aLOHNField;
        private GuVABEZLGV5bAREP1 aREP1Field;
        private GuVABEZLGV5bAMIETGE1 aMIETGE1Field;
        private GuVABEZLGV5bAMIETMA1 aMIETMA1Field;
        private GuVABEZLGV5bAFREMDAK1 aFREMDAK1Field;
        private GuVABEZLGV5bADL aDLField;
        private GuVABEZLGV5bAINTERN2 aINTERN2Field;
        private GuVABEZLGV5bABEZLSP aBEZLSPField;
        private decimal betragField;
        
        public GuVABEZLGV5b() {
            this.aUNTERField = new GuVABEZLGV5bAUNTER();
            this.aLOHNField = new GuVABEZLGV5bALOHN();
            this.aREP1Field = new GuVABEZLGV5bAREP1();
            this.aMIETGE1Field = new GuVABEZLGV5bAMIETGE1();
            this.aMIETMA1Field = new GuVABEZLGV5bAMIETMA1();
            this.aFREMDAK1Field = new GuVABEZLGV5bAFREMDAK1();
            this.aDLField = new GuVABEZLGV5bADL();
            this.aINTERN2Field = new GuVABEZLGV5bAINTERN2();
            this.aBEZLSPField = new GuVABEZLGV5bABEZLSP();
        }
        
        /// <remarks/>
        public GuVABEZLGV5bAUNTER AUNTER {
            get {
                return this.aUNTERField;
            }
            set {
                this.aUNTERField = value;
            }
        }
        
        /// <remarks/>
        public GuVABEZLGV5bALOHN ALOHN {
            get {
                return this.aLOHNField;
            }
            set {
                this.aLOHNField = value;
            }
        }
        
        /// <remarks/>
        public GuVABEZLGV5bAREP1 AREP1 {
            get {
                return this.aREP1Field;
            }
            set {
                this.aREP1Field = value;
            }
        }
        
        /// <remarks/>
        public GuVABEZLGV5bAMIETGE1 AMIETGE1 {
            get {
                return this.aMIETGE1Field;
            }
            set {
                this.aMIETGE1Field = value;
            }
        }
        
        /// <remarks/>
        public GuVABEZLGV5bAMIETMA1 AMIETMA1 {
            get {
                return this.aMIETMA1Field;
            }
            set {
                this.aMIETMA1Field = value;
            }
        }
        
        /// <remarks/>
        public GuVABEZLGV5bAFREMDAK1 AFREMDAK1 {
            get {
                return this.aFREMDAK1Field;
            }
            set {
                this.aFREMDAK1Field = value;
            }
        }
        
        /// <remarks/>
        public GuVABEZLGV5bADL ADL {
            get {
                return this.aDLField;
            }
            set {
                this.aDLField = value;
            }
        }
        
        /// <remarks/>
        public GuVABEZLGV5bAINTERN2 AINTERN2 {
            get {
                return this.aINTERN2Field;
            }
            set {
                this.aINTERN2Field = value;
            }
        }
        
        /// <remarks/>
        public GuVABEZLGV5bABEZLSP ABEZLSP {
            get {
                return this.aBEZLSPField;
            }
            set {
                this.aBEZLSPField = value;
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
