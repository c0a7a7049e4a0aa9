#pragma warning disable 1591

namespace velrolor.LSE.v202203 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.statistik.at", IsNullable=false)]
    public partial class Bilanzmerkmale {
        
        private BilanzmerkmaleANVA aNVAField;
        
        private BilanzmerkmaleUVB uVBField;
        
        private BilanzmerkmaleRABGBC rABGBCField;
        
        private BilanzmerkmaleAKLST aKLSTField;
        
        private BilanzmerkmaleEKPA eKPAField;
        
        private BilanzmerkmaleINVZUS iNVZUSField;
        
        private BilanzmerkmaleEKPB eKPBField;
        
        private BilanzmerkmaleEKPC eKPCField;
        
        private BilanzmerkmaleRABGPD rABGPDField;
        
        private BilanzmerkmaleEKPASO eKPASOField;
        
        public Bilanzmerkmale() {
            this.aNVAField = new BilanzmerkmaleANVA();
            this.uVBField = new BilanzmerkmaleUVB();
            this.rABGBCField = new BilanzmerkmaleRABGBC();
            this.aKLSTField = new BilanzmerkmaleAKLST();
            this.eKPAField = new BilanzmerkmaleEKPA();
            this.iNVZUSField = new BilanzmerkmaleINVZUS();
            this.eKPBField = new BilanzmerkmaleEKPB();
            this.eKPCField = new BilanzmerkmaleEKPC();
            this.rABGPDField = new BilanzmerkmaleRABGPD();
            this.eKPASOField = new BilanzmerkmaleEKPASO();
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVA ANVA {
            get {
                return this.aNVAField;
            }
            set {
                this.aNVAField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleUVB UVB {
            get {
                return this.uVBField;
            }
            set {
                this.uVBField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleRABGBC RABGBC {
            get {
                return this.rABGBCField;
            }
            set {
                this.rABGBCField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleAKLST AKLST {
            get {
                return this.aKLSTField;
            }
            set {
                this.aKLSTField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleEKPA EKPA {
            get {
                return this.eKPAField;
            }
            set {
                this.eKPAField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleINVZUS INVZUS {
            get {
                return this.iNVZUSField;
            }
            set {
                this.iNVZUSField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleEKPB EKPB {
            get {
                return this.eKPBField;
            }
            set {
                this.eKPBField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleEKPC EKPC {
            get {
                return this.eKPCField;
            }
            set {
                this.eKPCField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleRABGPD RABGPD {
            get {
                return this.rABGPDField;
            }
            set {
                this.rABGPDField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleEKPASO EKPASO {
            get {
                return this.eKPASOField;
            }
            set {
                this.eKPASOField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleANVA {
        
        private BilanzmerkmaleANVAANVAI aNVAIField;
        
        private BilanzmerkmaleANVAANVAII aNVAIIField;
        
        private BilanzmerkmaleANVAANVAIII aNVAIIIField;
        
        private decimal betragField;
        
        public BilanzmerkmaleANVA() {
            this.aNVAIField = new BilanzmerkmaleANVAANVAI();
            this.aNVAIIField = new BilanzmerkmaleANVAANVAII();
            this.aNVAIIIField = new BilanzmerkmaleANVAANVAIII();
            this.betragField = 0M;
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAI ANVAI {
            get {
                return this.aNVAIField;
            }
            set {
                this.aNVAIField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAII ANVAII {
            get {
                return this.aNVAIIField;
            }
            set {
                this.aNVAIIField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIII ANVAIII {
            get {
                return this.aNVAIIIField;
            }
            set {
                this.aNVAIIIField = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleANVAANVAI {
        
        private BilanzmerkmaleANVAANVAIANVAI1 aNVAI1Field;
        
        private BilanzmerkmaleANVAANVAIANVAI2 aNVAI2Field;
        
        private BilanzmerkmaleANVAANVAIANVAI3 aNVAI3Field;
        
        private BilanzmerkmaleANVAANVAIANVAI4 aNVAI4Field;
        
        private decimal betragField;
        
        public BilanzmerkmaleANVAANVAI() {
            this.aNVAI1Field = new BilanzmerkmaleANVAANVAIANVAI1();
            this.aNVAI2Field = new BilanzmerkmaleANVAANVAIANVAI2();
            this.aNVAI3Field = new BilanzmerkmaleANVAANVAIANVAI3();
            this.aNVAI4Field = new BilanzmerkmaleANVAANVAIANVAI4();
            this.betragField = 0M;
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIANVAI1 ANVAI1 {
            get {
                return this.aNVAI1Field;
            }
            set {
                this.aNVAI1Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIANVAI2 ANVAI2 {
            get {
                return this.aNVAI2Field;
            }
            set {
                this.aNVAI2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIANVAI3 ANVAI3 {
            get {
                return this.aNVAI3Field;
            }
            set {
                this.aNVAI3Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIANVAI4 ANVAI4 {
            get {
                return this.aNVAI4Field;
            }
            set {
                this.aNVAI4Field = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleANVAANVAIANVAI1 {
        
        private Einzelkonto[] einzelkontoField;
        
        private BilanzmerkmaleANVAANVAIANVAI1ISOFT1 iSOFT1Field;
        
        private BilanzmerkmaleANVAANVAIANVAI1IKONZESS1 iKONZESS1Field;
        
        private decimal betragField;
        
        public BilanzmerkmaleANVAANVAIANVAI1() {
            this.iSOFT1Field = new BilanzmerkmaleANVAANVAIANVAI1ISOFT1();
            this.iKONZESS1Field = new BilanzmerkmaleANVAANVAIANVAI1IKONZESS1();
            this.betragField = 0M;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIANVAI1ISOFT1 ISOFT1 {
            get {
                return this.iSOFT1Field;
            }
            set {
                this.iSOFT1Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIANVAI1IKONZESS1 IKONZESS1 {
            get {
                return this.iKONZESS1Field;
            }
            set {
                this.iKONZESS1Field = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleANVAANVAIANVAI3 {
        
        private Einzelkonto[] einzelkontoField;
        
        private BilanzmerkmaleANVAANVAIANVAI3ISOFT2 iSOFT2Field;
        
        private BilanzmerkmaleANVAANVAIANVAI3IKONZESS2 iKONZESS2Field;
        
        private BilanzmerkmaleANVAANVAIANVAI3IFIRMW iFIRMWField;
        
        private decimal betragField;
        
        public BilanzmerkmaleANVAANVAIANVAI3() {
            this.iSOFT2Field = new BilanzmerkmaleANVAANVAIANVAI3ISOFT2();
            this.iKONZESS2Field = new BilanzmerkmaleANVAANVAIANVAI3IKONZESS2();
            this.iFIRMWField = new BilanzmerkmaleANVAANVAIANVAI3IFIRMW();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIANVAI3ISOFT2 ISOFT2 {
            get {
                return this.iSOFT2Field;
            }
            set {
                this.iSOFT2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIANVAI3IKONZESS2 IKONZESS2 {
            get {
                return this.iKONZESS2Field;
            }
            set {
                this.iKONZESS2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIANVAI3IFIRMW IFIRMW {
            get {
                return this.iFIRMWField;
            }
            set {
                this.iFIRMWField = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleANVAANVAII {
        
        private BilanzmerkmaleANVAANVAIIANVAII1 aNVAII1Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII2 aNVAII2Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII3 aNVAII3Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII4 aNVAII4Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII5 aNVAII5Field;
        
        private decimal betragField;
        
        public BilanzmerkmaleANVAANVAII() {
            this.aNVAII1Field = new BilanzmerkmaleANVAANVAIIANVAII1();
            this.aNVAII2Field = new BilanzmerkmaleANVAANVAIIANVAII2();
            this.aNVAII3Field = new BilanzmerkmaleANVAANVAIIANVAII3();
            this.aNVAII4Field = new BilanzmerkmaleANVAANVAIIANVAII4();
            this.aNVAII5Field = new BilanzmerkmaleANVAANVAIIANVAII5();
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII1 ANVAII1 {
            get {
                return this.aNVAII1Field;
            }
            set {
                this.aNVAII1Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII2 ANVAII2 {
            get {
                return this.aNVAII2Field;
            }
            set {
                this.aNVAII2Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII3 ANVAII3 {
            get {
                return this.aNVAII3Field;
            }
            set {
                this.aNVAII3Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII4 ANVAII4 {
            get {
                return this.aNVAII4Field;
            }
            set {
                this.aNVAII4Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII5 ANVAII5 {
            get {
                return this.aNVAII5Field;
            }
            set {
                this.aNVAII5Field = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleANVAANVAIIANVAII1 {
        
        private Einzelkonto[] einzelkontoField;
        
        private BilanzmerkmaleANVAANVAIIANVAII1IGRUND1 iGRUND1Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII1IALTBAU1 iALTBAU1Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII1IBAU1 iBAU1Field;
        
        private decimal betragField;
        
        public BilanzmerkmaleANVAANVAIIANVAII1() {
            this.iGRUND1Field = new BilanzmerkmaleANVAANVAIIANVAII1IGRUND1();
            this.iALTBAU1Field = new BilanzmerkmaleANVAANVAIIANVAII1IALTBAU1();
            this.iBAU1Field = new BilanzmerkmaleANVAANVAIIANVAII1IBAU1();
            this.betragField = 0M;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII1IGRUND1 IGRUND1 {
            get {
                return this.iGRUND1Field;
            }
            set {
                this.iGRUND1Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII1IALTBAU1 IALTBAU1 {
            get {
                return this.iALTBAU1Field;
            }
            set {
                this.iALTBAU1Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII1IBAU1 IBAU1 {
            get {
                return this.iBAU1Field;
            }
            set {
                this.iBAU1Field = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class BilanzmerkmaleANVAANVAIIANVAII2 {
        
        private Einzelkonto[] einzelkontoField;
        
        private BilanzmerkmaleANVAANVAIIANVAII2IBUERO1 iBUERO1Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII2IRFFN1 iRFFN1Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII2IGEBRSA1 iGEBRSA1Field;
        
        private BilanzmerkmaleANVAANVAIIANVAII2IMASCH1 iMASCH1Field;
        
        private decimal betragField;
        
        public BilanzmerkmaleANVAANVAIIANVAII2() {
            this.iBUERO1Field = new BilanzmerkmaleANVAANVAIIANVAII2IBUERO1();
            this.iRFFN1Field = new BilanzmerkmaleANVAANVAIIANVAII2IRFFN1();
            this.iGEBRSA1Field = new BilanzmerkmaleANVAANVAIIANVAII2IGEBRSA1();
            this.iMASCH1Field = new BilanzmerkmaleANVAANVAIIANVAII2IMASCH1();
            this.betragField = 0M;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII2IBUERO1 IBUERO1 {
            get {
                return this.iBUERO1Field;
            }
            set {
                this.iBUERO1Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII2IRFFN1 IRFFN1 {
            get {
                return this.iRFFN1Field;
            }
            set {
                this.iRFFN1Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII2IGEBRSA1 IGEBRSA1 {
            get {
                return this.iGEBRSA1Field;
            }
            set {
                this.iGEBRSA1Field = value;
            }
        }
        
        /// <remarks/>
        public BilanzmerkmaleANVAANVAIIANVAII2IMASCH1 IMASCH1 {
            get {
                return this.iMASCH1Field;
            }
            set {
                this.iMASCH1Field = value;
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
