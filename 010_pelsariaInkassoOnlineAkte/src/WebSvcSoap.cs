using System.CodeDom.Compiler;
using System.ServiceModel;


namespace pelsaria.Inkasso.OnlineAkte
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace = "https://www.onlinefile.example/OnlineAkte/WebSvc/", ConfigurationName = "OnlineAkte.WebSvcSoap")]
    public interface WebSvcSoap
    {
        [OperationContractAttribute(Action = "https://www.onlinefile.example/OnlineAkte/WebSvc/CheckLogin", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool CheckLogin(LoginData login, out string fehler);

        [OperationContractAttribute(Action = "https://www.onlinefile.example/OnlineAkte/WebSvc/CreateMandant", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        int CreateMandant(LoginData login, ParamBet mandant, string zusatz, string rechtsform, string land, string blz, string bank, string konto, string iban, string bic, string kontoinhaber, out string fehler);

        [OperationContractAttribute(Action = "https://www.onlinefile.example/OnlineAkte/WebSvc/AddAkteForMandant", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        int AddAkteForMandant(LoginData login, int mandant, ParamAkte akte, ParamBet gegner, string zusatz, string land, string rechtsform, [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)] System.Nullable<System.DateTime> gebDat, string briefAnrede, string kundennr, out string fehler, out int gegnerNr);

        [OperationContractAttribute(Action = "https://www.onlinefile.example/OnlineAkte/WebSvc/AddForderung", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        int AddForderung(LoginData login, int akte, string fText, string rechnungsNr, decimal fBetrag, System.DateTime fDate, int artForderung, decimal fZins, System.DateTime zinsBeginn, out string fehler);

        [OperationContractAttribute(Action = "https://www.onlinefile.example/OnlineAkte/WebSvc/IsAkteBeiGericht", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool IsAkteBeiGericht(LoginData login, int akte, out string fehler);
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WebSvcSoapClient : ClientBase<WebSvcSoap>, WebSvcSoap
    {
        public WebSvcSoapClient()
        {
        }

        public WebSvcSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public bool CheckLogin(LoginData login, out string fehler)
        {
            return base.Channel.CheckLogin(login, out fehler);
        }

        public int CreateMandant(LoginData login, ParamBet mandant, string zusatz, string rechtsform, string land, string blz, string bank, string konto, string iban, string bic, string kontoinhaber, out string fehler)
        {
            return base.Channel.CreateMandant(login, mandant, zusatz, rechtsform, land, blz, bank, konto, iban, bic, kontoinhaber, out fehler);
        }

        public int AddAkteForMandant(LoginData login, int mandant, ParamAkte akte, ParamBet gegner, string zusatz, string land, string rechtsform, System.Nullable<System.DateTime> gebDat, string briefAnrede, string kundennr, out string fehler, out int gegnerNr)
        {
            return base.Channel.AddAkteForMandant(login, mandant, akte, gegner, zusatz, land, rechtsform, gebDat, briefAnrede, kundennr, out fehler, out gegnerNr);
        }

        public int AddForderung(LoginData login, int akte, string fText, string rechnungsNr, decimal fBetrag, System.DateTime fDate, int artForderung, decimal fZins, System.DateTime zinsBeginn, out string fehler)
        {
            return base.Channel.AddForderung(login, akte, fText, rechnungsNr, fBetrag, fDate, artForderung, fZins, zinsBeginn, out fehler);
        }

        public bool IsAkteBeiGericht(LoginData login, int akte, out string fehler)
        {
            return base.Channel.IsAkteBeiGericht(login, akte, out fehler);
        }
    }
}
