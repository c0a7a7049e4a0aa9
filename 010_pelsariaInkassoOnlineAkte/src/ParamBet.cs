using System;
using System.Xml.Serialization;


namespace pelsaria.Inkasso.OnlineAkte
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = @"https://www.onlinefile.example/OnlineAkte/WebSvc/")]
    public class ParamBet
    {
        private int betNrField;

        private string anschriftField;

        private string artField;

        private string vornameField;

        private string nameField;

        private string strasseField;

        private string plzField;

        private string ortField;

        private string emailField;

        private string emailGeschField;

        private string mobilField;

        private string internetField;

        private string telefaxField;

        private string telGeschField;

        private string telPrivatField;

        private string faxGeschField;

        private string faxPrivatField;

        private string titelField;

        private string anredeField;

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

        public string Anschrift
        {
            get
            {
                return anschriftField;
            }
            set
            {
                anschriftField = value;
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

        public string Vorname
        {
            get
            {
                return vornameField;
            }
            set
            {
                vornameField = value;
            }
        }

        public string Name
        {
            get
            {
                return nameField;
            }
            set
            {
                nameField = value;
            }
        }

        public string Strasse
        {
            get
            {
                return strasseField;
            }
            set
            {
                strasseField = value;
            }
        }

        public string Plz
        {
            get
            {
                return plzField;
            }
            set
            {
                plzField = value;
            }
        }

        public string Ort
        {
            get
            {
                return ortField;
            }
            set
            {
                ortField = value;
            }
        }

        public string Email
        {
            get
            {
                return emailField;
            }
            set
            {
                emailField = value;
            }
        }

        public string EmailGesch
        {
            get
            {
                return emailGeschField;
            }
            set
            {
                emailGeschField = value;
            }
        }

        public string Mobil
        {
            get
            {
                return mobilField;
            }
            set
            {
                mobilField = value;
            }
        }

        public string Internet
        {
            get
            {
                return internetField;
            }
            set
            {
                internetField = value;
            }
        }

        public string Telefax
        {
            get
            {
                return telefaxField;
            }
            set
            {
                telefaxField = value;
            }
        }

        public string TelGesch
        {
            get
            {
                return telGeschField;
            }
            set
            {
                telGeschField = value;
            }
        }

        public string TelPrivat
        {
            get
            {
                return telPrivatField;
            }
            set
            {
                telPrivatField = value;
            }
        }

        public string FaxGesch
        {
            get
            {
                return faxGeschField;
            }
            set
            {
                faxGeschField = value;
            }
        }

        public string FaxPrivat
        {
            get
            {
                return faxPrivatField;
            }
            set
            {
                faxPrivatField = value;
            }
        }

        public string Titel
        {
            get
            {
                return titelField;
            }
            set
            {
                titelField = value;
            }
        }

        public string Anrede
        {
            get
            {
                return anredeField;
            }
            set
            {
                anredeField = value;
            }
        }
    }
}
