using System;
using System.Xml.Serialization;


namespace pelsaria.Inkasso.OnlineAkte
{
    // The member names go over the wire; they are assumed (the callers only pass the numbers).
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = @"https://www.onlinefile.example/OnlineAkte/WebSvc/")]
    public enum eVstab
    {
        Nein,

        Ja,
    }
}
