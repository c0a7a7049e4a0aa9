using System;
using System.Xml.Serialization;


namespace pelsaria.Inkasso.OnlineAkte
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = @"https://www.onlinefile.example/OnlineAkte/WebSvc/")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ParamUnreadHistory))]
	public class ParamHistory
    {
        private int hNrField;

        private int betNrField;

        private int akteField;

        private System.DateTime datField;

        private string artField;

        private string textField;

        private string benutzerField;

        private string dateiField;

        private System.Nullable<System.DateTime> gelesenField;

		public int HNr
        {
            get
            {
                return hNrField;
            }
            set
            {
                hNrField = value;
            }
        }

        public int BetNr
        {
            get
            {
                return betNrField;
            }
            set
            {
                betNrField = value;
            }
        }

        public int Akte
        {
            get
            {
                return akteField;
            }
            set
            {
                akteField = value;
            }
        }

        public System.DateTime Dat
        {
            get
            {
                return datField;
            }
            set
            {
                datField = value;
            }
        }

        public string Art
        {
            get
            {
                return artField;
            }
            set
            {
                artField = value;
            }
        }

        public string Text
        {
            get
            {
                return textField;
            }
            set
            {
                textField = value;
            }
        }

        public string Benutzer
        {
            get
            {
                return benutzerField;
            }
            set
            {
                benutzerField = value;
            }
        }

        public string Datei
        {
            get
            {
                return dateiField;
            }
            set
            {
                dateiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> Gelesen
        {
            get
            {
                return gelesenField;
            }
            set
            {
                gelesenField = value;
            }
        }
    }
}
