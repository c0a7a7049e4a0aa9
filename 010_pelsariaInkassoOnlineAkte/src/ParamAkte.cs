using System;
using System.Xml.Serialization;


namespace pelsaria.Inkasso.OnlineAkte
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = @"https://www.onlinefile.example/OnlineAkte/WebSvc/")]
    public class ParamAkte
    {
        private int idField;

        private string azField;

        private string rubrumField;

        private string wegenField;

        private string referatField;

        private System.Nullable<System.DateTime> angelegtField;

        private System.Nullable<decimal> wertField;

        private string sbField;

        private System.Nullable<eVstab> vstabField;

        private string mBezField;

        private string gBezField;

        private string notizenField;

        private string aFrei1Field;

        private System.Nullable<short> rvgField;

        private System.Nullable<short> ablageField;

        private System.Nullable<System.DateTime> abgelegtField;

        public int Id
        {
            get
            {
                return idField;
            }
            set
            {
                idField = value;
            }
        }

        public string Az
        {
            get
            {
                return azField;
            }
            set
            {
                azField = value;
            }
        }

        public string Rubrum
        {
            get
            {
                return rubrumField;
            }
            set
            {
                rubrumField = value;
            }
        }

        public string Wegen
        {
            get
            {
                return wegenField;
            }
            set
            {
                wegenField = value;
            }
        }

        public string Referat
        {
            get
            {
                return referatField;
            }
            set
            {
                referatField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> Angelegt
        {
            get
            {
                return angelegtField;
            }
            set
            {
                angelegtField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<decimal> Wert
        {
            get
            {
                return wertField;
            }
            set
            {
                wertField = value;
            }
        }

        public string SB
        {
            get
            {
                return sbField;
            }
            set
            {
                sbField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<eVstab> Vstab
        {
            get
            {
                return vstabField;
            }
            set
            {
                vstabField = value;
            }
        }

        public string MBez
        {
            get
            {
                return mBezField;
            }
            set
            {
                mBezField = value;
            }
        }

        public string GBez
        {
            get
            {
                return gBezField;
            }
            set
            {
                gBezField = value;
            }
        }

        public string Notizen
        {
            get
            {
                return notizenField;
            }
            set
            {
                notizenField = value;
            }
        }

        public string AFrei1
        {
            get
            {
                return aFrei1Field;
            }
            set
            {
                aFrei1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<short> Rvg
        {
            get
            {
                return rvgField;
            }
            set
            {
                rvgField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<short> Ablage
        {
            get
            {
                return ablageField;
            }
            set
            {
                ablageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> Abgelegt
        {
            get
            {
                return abgelegtField;
            }
            set
            {
                abgelegtField = value;
            }
        }
    }
}
