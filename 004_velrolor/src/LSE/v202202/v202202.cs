using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace velrolor.LSE.v202202 {

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [Serializable()]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class BilanzmerkmaleEKPCEKPC8 {
        
        private Einzelkonto[] einzelkontoField;

        private decimal betragField;

        [System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                return this.betragField.ToString(new System.Globalization.CultureInfo("en-US"));
            }
            set {
                this.betragField = System.Decimal.Parse(value, new System.Globalization.CultureInfo("en-US"));
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [Serializable()]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class BilanzmerkmaleRABGPD {
        
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;

        [System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                return this.betragField.ToString(new System.Globalization.CultureInfo("en-US"));
            }
            set {
                this.betragField = System.Decimal.Parse(value, new System.Globalization.CultureInfo("en-US"));
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [Serializable()]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class BilanzmerkmaleEKPASO {
        
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;

        [System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string betrag {
            get {
                return this.betragField.ToString(new System.Globalization.CultureInfo("en-US"));
            }
            set {
                this.betragField = System.Decimal.Parse(value, new System.Globalization.CultureInfo("en-US"));
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.statistik.at", IsNullable=false)]
    [Serializable()]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class Zusatzmerkmale {
        
        private int sBIField;
        
        private int sBWField;

        private int uSBIField;
        
        private int tEILZField;

        private int vZEField;

        private int aRBSTDField;

        /// <remarks/>
        public int SBI {
            get {
                return this.sBIField;
            }
            set {
                this.sBIField = value;
            }
        }
        
        /// <remarks/>
        public int SBW {
            get {
                return this.sBWField;
            }
            set {
                this.sBWField = value;
            }
        }
        
        /// <remarks/>
        public int USBI {
            get {
                return this.uSBIField;
            }
            set {
                this.uSBIField = value;
            }
        }
        
        /// <remarks/>
        public int TEILZ {
            get {
                return this.tEILZField;
            }
            set {
                this.tEILZField = value;
            }
        }
        
        /// <remarks/>
        public int VZE {
            get {
                return this.vZEField;
            }
            set {
                this.vZEField = value;
            }
        }
        
        /// <remarks/>
        public int ARBSTD {
            get {
                return this.aRBSTDField;
            }
            set {
                this.aRBSTDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.statistik.at", IsNullable=false)]
    [Serializable()]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class Arbeitsstaettenmerkmale {

        public Arbeitsstaettenmerkmale() {
            this.arbeitsstaetteField = new ArbeitsstaettenmerkmaleArbeitsstaette[this.aRBANZField];
        }

        private string aRBField;
        
        private int aRBANZField;
        
        private bool aRBANZFieldSpecified;

        private ArbeitsstaettenmerkmaleArbeitsstaette[] arbeitsstaetteField;

        /// <remarks/>
        public string ARB {
            get {
                return this.aRBField;
            }
            set {
                this.aRBField = value;
            }
        }
        
        /// <remarks/>
        public int ARBANZ {
            get {
                return this.aRBANZField;
            }
            set {
                this.aRBANZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ARBANZSpecified {
            get {
                return this.aRBANZFieldSpecified;
            }
            set {
                this.aRBANZFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Arbeitsstaette")]
        public ArbeitsstaettenmerkmaleArbeitsstaette[] Arbeitsstaette {
            get {
                return this.arbeitsstaetteField;
            }
            set {
                this.arbeitsstaetteField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [Serializable()]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class ArbeitsstaettenmerkmaleArbeitsstaette {
        
        private string kZSField;
        
        private string aSADRField;
        
        private string aSPLZField;
        
        private string aSORTField;
        
        private string aSTAETField;
        
        private int aSBESCHField;
        
        private decimal aSLOHNField;
        
        private decimal aSINVField;
        
        private decimal aSUMSField;
        
        private bool aSUMSFieldSpecified;

        /// <remarks/>
        public string KZS {
            get {
                return this.kZSField;
            }
            set {
                this.kZSField = value;
            }
        }
        
        /// <remarks/>
        public string ASADR {
            get {
                return this.aSADRField;
            }
            set {
                this.aSADRField = value;
            }
        }
        
        /// <remarks/>
        public string ASPLZ {
            get {
                return this.aSPLZField;
            }
            set {
                this.aSPLZField = value;
            }
        }
        
        /// <remarks/>
        public string ASORT {
            get {
                return this.aSORTField;
            }
            set {
                this.aSORTField = value;
            }
        }
        
        /// <remarks/>
        public string ASTAET {
            get {
                return this.aSTAETField;
            }
            set {
                this.aSTAETField = value;
            }
        }
        
        /// <remarks/>
        public int ASBESCH {
            get {
                return this.aSBESCHField;
            }
            set {
                this.aSBESCHField = value;
            }
        }
        
        /// <remarks/>
        public decimal ASLOHN {
            get {
                return this.aSLOHNField;
            }
            set {
                this.aSLOHNField = value;
            }
        }
        
        /// <remarks/>
        public decimal ASINV {
            get {
                return this.aSINVField;
            }
            set {
                this.aSINVField = value;
            }
        }
        
        /// <remarks/>
        public decimal ASUMS {
            get {
                return this.aSUMSField;
            }
            set {
                this.aSUMSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ASUMSSpecified {
            get {
                return this.aSUMSFieldSpecified;
            }
            set {
                this.aSUMSFieldSpecified = value;
            }
        }
    }
}
