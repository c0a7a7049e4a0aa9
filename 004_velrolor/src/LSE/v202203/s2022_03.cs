using System.Xml.Serialization;
using System;

namespace velrolor.LSE.v202203
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "https://www.statistik.at")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "https://www.statistik.at", IsNullable = false)]
    public class saldenliste
    {

        private Identifikationsmerkmale identifikationsmerkmaleField;

        private GuV guVField;

        private Bilanzmerkmale bilanzmerkmaleField;

        private Zusatzmerkmale zusatzmerkmaleField;

        private Arbeitsstaettenmerkmale arbeitsstaettenmerkmaleField;

        public Identifikationsmerkmale Identifikationsmerkmale
        {
            get
            {
                return this.identifikationsmerkmaleField;
            }
            set
            {
                this.identifikationsmerkmaleField = value;
            }
        }

        public GuV GuV
        {
            get
            {
                return this.guVField;
            }
            set
            {
                this.guVField = value;
            }
        }

        public Bilanzmerkmale Bilanzmerkmale
        {
            get
            {
                return this.bilanzmerkmaleField;
            }
            set
            {
                this.bilanzmerkmaleField = value;
            }
        }

        public Zusatzmerkmale Zusatzmerkmale
        {
            get
            {
                return this.zusatzmerkmaleField;
            }
            set
            {
                this.zusatzmerkmaleField = value;
            }
        }

        public Arbeitsstaettenmerkmale Arbeitsstaettenmerkmale
        {
            get
            {
                return this.arbeitsstaettenmerkmaleField;
            }
            set
            {
                this.arbeitsstaettenmerkmaleField = value;
            }
        }

        public saldenliste()
        {
            this.identifikationsmerkmaleField = new Identifikationsmerkmale();
            this.guVField = new GuV();
            this.bilanzmerkmaleField = new Bilanzmerkmale();
            this.zusatzmerkmaleField = new Zusatzmerkmale();
            this.arbeitsstaettenmerkmaleField = new Arbeitsstaettenmerkmale();
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "https://www.statistik.at")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "https://www.statistik.at", IsNullable = false)]
    public class Identifikationsmerkmale
    {

        private string jAHRField = "";

        private string sOFTWAREField = "";

        private string kZZField = "";

        private string fBNRField = "";

        private string uIDField = "";

        private string f1Field = "";

        private string aDRESSEField = "";

        private string pLZField = "";

        private string oRTField = "";

        private string wEBSABEField = "";

        private string wEBTELField = "";

        private string wEBMAILField = "";

        private string dRITTMField = "";

        private string uEBUIDField = null;

        private string rIDField = null;

        private string uEBPERSField = null;

        private string uEBTELField = null;

        private string uEBMAILField = null;

        private string sLINFOField = "";

        private string bZRBEGField = "";

        private string bZRENDEField = "";

        private string hTBJLSEField = "";

        public string JAHR
        {
            get
            {
                return this.jAHRField;
            }
            set
            {
                this.jAHRField = value;
            }
        }

        public string SOFTWARE
        {
            get
            {
                return this.sOFTWAREField;
            }
            set
            {
                this.sOFTWAREField = value;
            }
        }

        public string KZZ
        {
            get
            {
                return this.kZZField;
            }
            set
            {
                this.kZZField = value;
            }
        }

        public string FBNR
        {
            get
            {
                return this.fBNRField;
            }
            set
            {
                this.fBNRField = value;
            }
        }

        public string UID
        {
            get
            {
                return this.uIDField;
            }
            set
            {
                this.uIDField = value;
            }
        }

        public string F1
        {
            get
            {
                return this.f1Field;
            }
            set
            {
                this.f1Field = value;
            }
        }

        public string ADRESSE
        {
            get
            {
                return this.aDRESSEField;
            }
            set
            {
                this.aDRESSEField = value;
            }
        }

        public string PLZ
        {
            get
            {
                return this.pLZField;
            }
            set
            {
                this.pLZField = value;
            }
        }

        public string ORT
        {
            get
            {
                return this.oRTField;
            }
            set
            {
                this.oRTField = value;
            }
        }

        public string WEBSABE
        {
            get
            {
                return this.wEBSABEField;
            }
            set
            {
                this.wEBSABEField = value;
            }
        }

        public string WEBTEL
        {
            get
            {
                return this.wEBTELField;
            }
            set
            {
                this.wEBTELField = value;
            }
        }

        public string WEBMAIL
        {
            get
            {
                return this.wEBMAILField;
            }
            set
            {
                this.wEBMAILField = value;
            }
        }

        public string DRITTM
        {
            get
            {
                return this.dRITTMField;
            }
            set
            {
                this.dRITTMField = value;
            }
        }

        public string UEBUID
        {
            get
            {
                return this.uEBUIDField;
            }
            set
            {
                this.uEBUIDField = value;
            }
        }

        public string RID
        {
            get
            {
                return this.rIDField;
            }
            set
            {
                this.rIDField = value;
            }
        }

        public string UEBPERS
        {
            get
            {
                return this.uEBPERSField;
            }
            set
            {
                this.uEBPERSField = value;
            }
        }

        public string UEBTEL
        {
            get
            {
                return this.uEBTELField;
            }
            set
            {
                this.uEBTELField = value;
            }
        }

        public string UEBMAIL
        {
            get
            {
                return this.uEBMAILField;
            }
            set
            {
                this.uEBMAILField = value;
            }
        }

        public string SLINFO
        {
            get
            {
                return this.sLINFOField;
            }
            set
            {
                this.sLINFOField = value;
            }
        }

        public string BZRBEG
        {
            get
            {
                return this.bZRBEGField;
            }
            set
            {
                this.bZRBEGField = value;
            }
        }

        public string BZRENDE
        {
            get
            {
                return this.bZRENDEField;
            }
            set
            {
                this.bZRENDEField = value;
            }
        }

        public string HTBJLSE
        {
            get
            {
                return this.hTBJLSEField;
            }
            set
            {
                this.hTBJLSEField = value;
            }
        }
    }
}
