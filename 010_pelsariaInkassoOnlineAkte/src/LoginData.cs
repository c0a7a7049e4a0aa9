using System;
using System.Xml.Serialization;


namespace pelsaria.Inkasso.OnlineAkte
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = @"https://www.onlinefile.example/OnlineAkte/WebSvc/")]
    public class LoginData : LoginDataProv
    {
        private string kanzleiField;

        private string databaseField;

        public string Kanzlei
        {
            get
            {
                return kanzleiField;
            }
            set
            {
                kanzleiField = value;
            }
        }

        public string Database
        {
            get
            {
                return databaseField;
            }
            set
            {
                databaseField = value;
            }
        }
    }
}
