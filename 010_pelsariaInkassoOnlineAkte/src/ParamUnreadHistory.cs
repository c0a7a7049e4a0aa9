using System;
using System.Xml.Serialization;


namespace pelsaria.Inkasso.OnlineAkte
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = @"https://www.onlinefile.example/OnlineAkte/WebSvc/")]
    public class ParamUnreadHistory : ParamHistory
    {
        private string azField;

        private string rubrumField;

        private string wegenField;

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
    }
}
