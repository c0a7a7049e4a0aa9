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
    public partial class GuVAMGV5a {
        private GuVAMGV5aAHW aHWField;
        private GuVAMGV5aABRENN1 aBRENN1Field;
        private GuVAMGV5aAMATEINS aMATEINSField;
        private GuVAMGV5aAINTERN1 aINTERN1Field;
        private GuVAMGV5aAMSONSTP aMSONSTPField;
        private decimal betragField;
        
        public GuVAMGV5a() {
            this.aHWField = new GuVAMGV5aAHW();
            this.aBRENN1Field = new GuVAMGV5aABRENN1();
            this.aMATEINSField = new GuVAMGV5aAMATEINS();
            this.aINTERN1Field = new GuVAMGV5aAINTERN1();
            this.aMSONSTPField = new GuVAMGV5aAMSONSTP();
        }
        
        /// <remarks/>
        public GuVAMGV5aAHW AHW {
            get {
                return this.aHWField;
            }
            set {
                this.aHWField = value;
            }
        }
        
        /// <remarks/>
        public GuVAMGV5aABRENN1 ABRENN1 {
            get {
                return this.aBRENN1Field;
            }
            set {
                this.aBRENN1Field = value;
            }
        }
        
        /// <remarks/>
        public GuVAMGV5aAMATEINS AMATEINS {
            get {
                return this.aMATEINSField;
            }
            set {
                this.aMATEINSField = value;
            }
        }
        
        /// <remarks/>
        public GuVAMGV5aAINTERN1 AINTERN1 {
            get {
                return this.aINTERN1Field;
            }
            set {
                this.aINTERN1Field = value;
            }
        }
        
        /// <remarks/>
        public GuVAMGV5aAMSONSTP AMSONSTP {
            get {
                return this.aMSONSTPField;
            }
            set {
                this.aMSONSTPField = value;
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
