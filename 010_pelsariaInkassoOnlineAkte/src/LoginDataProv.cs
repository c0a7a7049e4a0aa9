using System;
using System.Xml.Serialization;


namespace pelsaria.Inkasso.OnlineAkte
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = @"https://www.onlinefile.example/OnlineAkte/WebSvc/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoginData))]
    public class LoginDataProv
    {
        private string userField;

        private string passwordField;

        private eLoginType loginTypeField;

        public string User
        {
            get
            {
                return userField;
            }
            set
            {
                userField = value;
            }
        }

        public string Password
        {
            get
            {
                return passwordField;
            }
            set
            {
                passwordField = value;
            }
        }
        public eLoginType LoginType
        {
            get
            {
                return loginTypeField;
            }
            set
            {
                loginTypeField = value;
            }
        }
    }
}
