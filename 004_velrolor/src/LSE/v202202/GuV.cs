namespace velrolor.LSE.v202202 {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [System.Xml.Serialization.XmlRootAttribute("Identifikationsmerkmale", Namespace="https://www.statistik.at", IsNullable=false)]
    public partial class Identifikationsmerkmale {
        
        private string jAHRField;
        
        private string sOFTWAREField;
        
        private string kZZField;
        
        private string fBNRField;
        
        private string uIDField;
        
        private string f1Field;
        
        private string aDRESSEField;
        
        private string pLZField;
        
        private string oRTField;
        
        private string wEBSABEField;
        
        private string wEBTELField;
        
        private string wEBMAILField;
        
        private string dRITTMField;
        
        private string uEBUIDField;
        
        private string rIDField;
        
        private string uEBPERSField;
        
        private string uEBTELField;
        
        private string uEBMAILField;
        
        private string sLINFOField;
        
        private string bZRBEGField;
        
        private string bZRENDEField;
        
        private string hTBJLSEField;
        
        public string JAHR {
            get {
                return this.jAHRField;
            }
            set {
                this.jAHRField = value;
            }
        }
        
        public string SOFTWARE {
            get {
                return this.sOFTWAREField;
            }
            set {
                this.sOFTWAREField = value;
            }
        }
        
        public string KZZ {
            get {
                return this.kZZField;
            }
            set {
                this.kZZField = value;
            }
        }
        
        public string FBNR {
            get {
                return this.fBNRField;
            }
            set {
                this.fBNRField = value;
            }
        }
        
        public string UID {
            get {
                return this.uIDField;
            }
            set {
                this.uIDField = value;
            }
        }
        
        public string F1 {
            get {
                return this.f1Field;
            }
            set {
                this.f1Field = value;
            }
        }
        
        public string ADRESSE {
            get {
                return this.aDRESSEField;
            }
            set {
                this.aDRESSEField = value;
            }
        }
        
        public string PLZ {
            get {
                return this.pLZField;
            }
            set {
                this.pLZField = value;
            }
        }
        
        public string ORT {
            get {
                return this.oRTField;
            }
            set {
                this.oRTField = value;
            }
        }
        
        public string WEBSABE {
            get {
                return this.wEBSABEField;
            }
            set {
                this.wEBSABEField = value;
            }
        }
        
        public string WEBTEL {
            get {
                return this.wEBTELField;
            }
            set {
                this.wEBTELField = value;
            }
        }
        
        public string WEBMAIL {
            get {
                return this.wEBMAILField;
            }
            set {
                this.wEBMAILField = value;
            }
        }
        
        public string DRITTM {
            get {
                return this.dRITTMField;
            }
            set {
                this.dRITTMField = value;
            }
        }
        
        public string UEBUID {
            get {
                return this.uEBUIDField;
            }
            set {
                this.uEBUIDField = value;
            }
        }
        
        public string RID {
            get {
                return this.rIDField;
            }
            set {
                this.rIDField = value;
            }
        }
        
        public string UEBPERS {
            get {
                return this.uEBPERSField;
            }
            set {
                this.uEBPERSField = value;
            }
        }
        
        public string UEBTEL {
            get {
                return this.uEBTELField;
            }
            set {
                this.uEBTELField = value;
            }
        }
        
        public string UEBMAIL {
            get {
                return this.uEBMAILField;
            }
            set {
                this.uEBMAILField = value;
            }
        }
        
        public string SLINFO {
            get {
                return this.sLINFOField;
            }
            set {
                this.sLINFOField = value;
            }
        }
        
        public string BZRBEG {
            get {
                return this.bZRBEGField;
            }
            set {
                this.bZRBEGField = value;
            }
        }
        
        public string BZRENDE {
            get {
                return this.bZRENDEField;
            }
            set {
                this.bZRENDEField = value;
            }
        }
        
        public string HTBJLSE {
            get {
                return this.hTBJLSEField;
            }
            set {
                this.hTBJLSEField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [System.Xml.Serialization.XmlRootAttribute("GuV", Namespace="https://www.statistik.at", IsNullable=false)]
    public partial class GuV {
        
        private GuVUMSATZ uMSATZField;
        
        private GuVLBESTAND lBESTANDField;
        
        private GuVEEIGEN eEIGENField;
        
        private GuVESONSTGV4 eSONSTGV4Field;
        
        private GuVAMGV5a aMGV5aField;
        
        private GuVABEZLGV5b aBEZLGV5bField;
        
        private GuVPPERSA pPERSAField;
        
        private GuVAABSCHRGES aABSCHRGESField;
        
        private GuVASONSTBET aSONSTBETField;
        
        private GuVSBETRE sBETREField;
        
        private GuVEBETEIL eBETEILField;
        
        private GuVEZINS1 eZINS1Field;
        
        private GuVEZINS2 eZINS2Field;
        
        private GuVEZUSCHR eZUSCHRField;
        
        private GuVAFINANZ aFINANZField;
        
        private GuVAZINS aZINSField;
        
        private GuVSFINE sFINEField;
        
        private GuVSERVORST sERVORSTField;
        
        private GuVSEST sESTField;
        
        private GuVSENST sENSTField;
        
        private GuVSONSTST sONSTSTField;
        
        private GuVSJAHR sJAHRField;
        
        private GuVSAKAPR sAKAPRField;
        
        private GuVSAGEWR sAGEWRField;
        
        private GuVSZGEWR sZGEWRField;
        
        private GuVGEWVERR gEWVERRField;
        
        private GuVSVORJ sVORJField;
        
        private GuVSGEWINN sGEWINNField;
        
        public GuV() {
            this.uMSATZField = new GuVUMSATZ();
            this.lBESTANDField = new GuVLBESTAND();
            this.eEIGENField = new GuVEEIGEN();
            this.eSONSTGV4Field = new GuVESONSTGV4();
            this.aMGV5aField = new GuVAMGV5a();
            this.aBEZLGV5bField = new GuVABEZLGV5b();
            this.pPERSAField = new GuVPPERSA();
            this.aABSCHRGESField = new GuVAABSCHRGES();
            this.aSONSTBETField = new GuVASONSTBET();
            this.sBETREField = new GuVSBETRE();
            this.eBETEILField = new GuVEBETEIL();
            this.eZINS1Field = new GuVEZINS1();
            this.eZINS2Field = new GuVEZINS2();
            this.eZUSCHRField = new GuVEZUSCHR();
            this.aFINANZField = new GuVAFINANZ();
            this.aZINSField = new GuVAZINS();
            this.sFINEField = new GuVSFINE();
            this.sERVORSTField = new GuVSERVORST();
            this.sESTField = new GuVSEST();
            this.sENSTField = new GuVSENST();
            this.sONSTSTField = new GuVSONSTST();
            this.sJAHRField = new GuVSJAHR();
            this.sAKAPRField = new GuVSAKAPR();
            this.sAGEWRField = new GuVSAGEWR();
            this.sZGEWRField = new GuVSZGEWR();
            this.gEWVERRField = new GuVGEWVERR();
            this.sVORJField = new GuVSVORJ();
            this.sGEWINNField = new GuVSGEWINN();
        }
        
        public GuVUMSATZ UMSATZ {
            get {
                return this.uMSATZField;
            }
            set {
                this.uMSATZField = value;
            }
        }
        
        public GuVLBESTAND LBESTAND {
            get {
                return this.lBESTANDField;
            }
            set {
                this.lBESTANDField = value;
            }
        }
        
        public GuVEEIGEN EEIGEN {
            get {
                return this.eEIGENField;
            }
            set {
                this.eEIGENField = value;
            }
        }
        
        public GuVESONSTGV4 ESONSTGV4 {
            get {
                return this.eSONSTGV4Field;
            }
            set {
                this.eSONSTGV4Field = value;
            }
        }
        
        public GuVAMGV5a AMGV5a {
            get {
                return this.aMGV5aField;
            }
            set {
                this.aMGV5aField = value;
            }
        }
        
        public GuVABEZLGV5b ABEZLGV5b {
            get {
                return this.aBEZLGV5bField;
            }
            set {
                this.aBEZLGV5bField = value;
            }
        }
        
        public GuVPPERSA PPERSA {
            get {
                return this.pPERSAField;
            }
            set {
                this.pPERSAField = value;
            }
        }
        
        public GuVAABSCHRGES AABSCHRGES {
            get {
                return this.aABSCHRGESField;
            }
            set {
                this.aABSCHRGESField = value;
            }
        }
        
        public GuVASONSTBET ASONSTBET {
            get {
                return this.aSONSTBETField;
            }
            set {
                this.aSONSTBETField = value;
            }
        }
        
        public GuVSBETRE SBETRE {
            get {
                return this.sBETREField;
            }
            set {
                this.sBETREField = value;
            }
        }
        
        public GuVEBETEIL EBETEIL {
            get {
                return this.eBETEILField;
            }
            set {
                this.eBETEILField = value;
            }
        }
        
        public GuVEZINS1 EZINS1 {
            get {
                return this.eZINS1Field;
            }
            set {
                this.eZINS1Field = value;
            }
        }
        
        public GuVEZINS2 EZINS2 {
            get {
                return this.eZINS2Field;
            }
            set {
                this.eZINS2Field = value;
            }
        }
        
        public GuVEZUSCHR EZUSCHR {
            get {
                return this.eZUSCHRField;
            }
            set {
                this.eZUSCHRField = value;
            }
        }
        
        public GuVAFINANZ AFINANZ {
            get {
                return this.aFINANZField;
            }
            set {
                this.aFINANZField = value;
            }
        }
        
        public GuVAZINS AZINS {
            get {
                return this.aZINSField;
            }
            set {
                this.aZINSField = value;
            }
        }
        
        public GuVSFINE SFINE {
            get {
                return this.sFINEField;
            }
            set {
                this.sFINEField = value;
            }
        }
        
        public GuVSERVORST SERVORST {
            get {
                return this.sERVORSTField;
            }
            set {
                this.sERVORSTField = value;
            }
        }
        
        public GuVSEST SEST {
            get {
                return this.sESTField;
            }
            set {
                this.sESTField = value;
            }
        }
        
        public GuVSENST SENST {
            get {
                return this.sENSTField;
            }
            set {
                this.sENSTField = value;
            }
        }
        
        public GuVSONSTST SONSTST {
            get {
                return this.sONSTSTField;
            }
            set {
                this.sONSTSTField = value;
            }
        }
        
        public GuVSJAHR SJAHR {
            get {
                return this.sJAHRField;
            }
            set {
                this.sJAHRField = value;
            }
        }
        
        public GuVSAKAPR SAKAPR {
            get {
                return this.sAKAPRField;
            }
            set {
                this.sAKAPRField = value;
            }
        }
        
        public GuVSAGEWR SAGEWR {
            get {
                return this.sAGEWRField;
            }
            set {
                this.sAGEWRField = value;
            }
        }
        
        public GuVSZGEWR SZGEWR {
            get {
                return this.sZGEWRField;
            }
            set {
                this.sZGEWRField = value;
            }
        }
        
        public GuVGEWVERR GEWVERR {
            get {
                return this.gEWVERRField;
            }
            set {
                this.gEWVERRField = value;
            }
        }
        
        public GuVSVORJ SVORJ {
            get {
                return this.sVORJField;
            }
            set {
                this.sVORJField = value;
            }
        }
        
        public GuVSGEWINN SGEWINN {
            get {
                return this.sGEWINNField;
            }
            set {
                this.sGEWINNField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZ {
        
        private GuVUMSATZELAND eLANDField;
        
        private GuVUMSATZEBERG eBERGField;
        
        private GuVUMSATZEPROD ePRODField;
        
        private GuVUMSATZEENERGIE eENERGIEField;
        
        private GuVUMSATZEWASSER eWASSERField;
        
        private GuVUMSATZEHBAU eHBAUField;
        
        private GuVUMSATZETBAU eTBAUField;
        
        private GuVUMSATZEBAUNE eBAUNEField;
        
        private GuVUMSATZEUNTER eUNTERField;
        
        private GuVUMSATZEGH eGHField;
        
        private GuVUMSATZEEH eEHField;
        
        private GuVUMSATZEPROV ePROVField;
        
        private GuVUMSATZEREP eREPField;
        
        private GuVUMSATZEVERKEHR eVERKEHRField;
        
        private GuVUMSATZEBEHERB eBEHERBField;
        
        private GuVUMSATZEGASTRO eGASTROField;
        
        private GuVUMSATZEIKT eIKTField;
        
        private GuVUMSATZEFINANZ eFINANZField;
        
        private GuVUMSATZEVERMIET eVERMIETField;
        
        private GuVUMSATZEGRUND eGRUNDField;
        
        private GuVUMSATZEFREIB eFREIBField;
        
        private GuVUMSATZESOWIDL eSOWIDLField;
        
        private GuVUMSATZEERZIEH eERZIEHField;
        
        private GuVUMSATZEGESUND eGESUNDField;
        
        private GuVUMSATZEKUNST eKUNSTField;
        
        private GuVUMSATZEPERSDL ePERSDLField;
        
        private GuVUMSATZEINTERN eINTERNField;
        
        private GuVUMSATZESONSTGV1 eSONSTGV1Field;
        
        private decimal betragField;
        
        public GuVUMSATZ() {
            this.eLANDField = new GuVUMSATZELAND();
            this.eBERGField = new GuVUMSATZEBERG();
            this.ePRODField = new GuVUMSATZEPROD();
            this.eENERGIEField = new GuVUMSATZEENERGIE();
            this.eWASSERField = new GuVUMSATZEWASSER();
            this.eHBAUField = new GuVUMSATZEHBAU();
            this.eTBAUField = new GuVUMSATZETBAU();
            this.eBAUNEField = new GuVUMSATZEBAUNE();
            this.eUNTERField = new GuVUMSATZEUNTER();
            this.eGHField = new GuVUMSATZEGH();
            this.eEHField = new GuVUMSATZEEH();
            this.ePROVField = new GuVUMSATZEPROV();
            this.eREPField = new GuVUMSATZEREP();
            this.eVERKEHRField = new GuVUMSATZEVERKEHR();
            this.eBEHERBField = new GuVUMSATZEBEHERB();
            this.eGASTROField = new GuVUMSATZEGASTRO();
            this.eIKTField = new GuVUMSATZEIKT();
            this.eFINANZField = new GuVUMSATZEFINANZ();
            this.eVERMIETField = new GuVUMSATZEVERMIET();
            this.eGRUNDField = new GuVUMSATZEGRUND();
            this.eFREIBField = new GuVUMSATZEFREIB();
            this.eSOWIDLField = new GuVUMSATZESOWIDL();
            this.eERZIEHField = new GuVUMSATZEERZIEH();
            this.eGESUNDField = new GuVUMSATZEGESUND();
            this.eKUNSTField = new GuVUMSATZEKUNST();
            this.ePERSDLField = new GuVUMSATZEPERSDL();
            this.eINTERNField = new GuVUMSATZEINTERN();
            this.eSONSTGV1Field = new GuVUMSATZESONSTGV1();
        }
        
        public GuVUMSATZELAND ELAND {
            get {
                return this.eLANDField;
            }
            set {
                this.eLANDField = value;
            }
        }
        
        public GuVUMSATZEBERG EBERG {
            get {
                return this.eBERGField;
            }
            set {
                this.eBERGField = value;
            }
        }
        
        public GuVUMSATZEPROD EPROD {
            get {
                return this.ePRODField;
            }
            set {
                this.ePRODField = value;
            }
        }
        
        public GuVUMSATZEENERGIE EENERGIE {
            get {
                return this.eENERGIEField;
            }
            set {
                this.eENERGIEField = value;
            }
        }
        
        public GuVUMSATZEWASSER EWASSER {
            get {
                return this.eWASSERField;
            }
            set {
                this.eWASSERField = value;
            }
        }
        
        public GuVUMSATZEHBAU EHBAU {
            get {
                return this.eHBAUField;
            }
            set {
                this.eHBAUField = value;
            }
        }
        
        public GuVUMSATZETBAU ETBAU {
            get {
                return this.eTBAUField;
            }
            set {
                this.eTBAUField = value;
            }
        }
        
        public GuVUMSATZEBAUNE EBAUNE {
            get {
                return this.eBAUNEField;
            }
            set {
                this.eBAUNEField = value;
            }
        }
        
        public GuVUMSATZEUNTER EUNTER {
            get {
                return this.eUNTERField;
            }
            set {
                this.eUNTERField = value;
            }
        }
        
        public GuVUMSATZEGH EGH {
            get {
                return this.eGHField;
            }
            set {
                this.eGHField = value;
            }
        }
        
        public GuVUMSATZEEH EEH {
            get {
                return this.eEHField;
            }
            set {
                this.eEHField = value;
            }
        }
        
        public GuVUMSATZEPROV EPROV {
            get {
                return this.ePROVField;
            }
            set {
                this.ePROVField = value;
            }
        }
        
        public GuVUMSATZEREP EREP {
            get {
                return this.eREPField;
            }
            set {
                this.eREPField = value;
            }
        }
        
        public GuVUMSATZEVERKEHR EVERKEHR {
            get {
                return this.eVERKEHRField;
            }
            set {
                this.eVERKEHRField = value;
            }
        }
        
        public GuVUMSATZEBEHERB EBEHERB {
            get {
                return this.eBEHERBField;
            }
            set {
                this.eBEHERBField = value;
            }
        }
        
        public GuVUMSATZEGASTRO EGASTRO {
            get {
                return this.eGASTROField;
            }
            set {
                this.eGASTROField = value;
            }
        }
        
        public GuVUMSATZEIKT EIKT {
            get {
                return this.eIKTField;
            }
            set {
                this.eIKTField = value;
            }
        }
        
        public GuVUMSATZEFINANZ EFINANZ {
            get {
                return this.eFINANZField;
            }
            set {
                this.eFINANZField = value;
            }
        }
        
        public GuVUMSATZEVERMIET EVERMIET {
            get {
                return this.eVERMIETField;
            }
            set {
                this.eVERMIETField = value;
            }
        }
        
        public GuVUMSATZEGRUND EGRUND {
            get {
                return this.eGRUNDField;
            }
            set {
                this.eGRUNDField = value;
            }
        }
        
        public GuVUMSATZEFREIB EFREIB {
            get {
                return this.eFREIBField;
            }
            set {
                this.eFREIBField = value;
            }
        }
        
        public GuVUMSATZESOWIDL ESOWIDL {
            get {
                return this.eSOWIDLField;
            }
            set {
                this.eSOWIDLField = value;
            }
        }
        
        public GuVUMSATZEERZIEH EERZIEH {
            get {
                return this.eERZIEHField;
            }
            set {
                this.eERZIEHField = value;
            }
        }
        
        public GuVUMSATZEGESUND EGESUND {
            get {
                return this.eGESUNDField;
            }
            set {
                this.eGESUNDField = value;
            }
        }
        
        public GuVUMSATZEKUNST EKUNST {
            get {
                return this.eKUNSTField;
            }
            set {
                this.eKUNSTField = value;
            }
        }
        
        public GuVUMSATZEPERSDL EPERSDL {
            get {
                return this.ePERSDLField;
            }
            set {
                this.ePERSDLField = value;
            }
        }
        
        public GuVUMSATZEINTERN EINTERN {
            get {
                return this.eINTERNField;
            }
            set {
                this.eINTERNField = value;
            }
        }
        
        public GuVUMSATZESONSTGV1 ESONSTGV1 {
            get {
                return this.eSONSTGV1Field;
            }
            set {
                this.eSONSTGV1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZELAND {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [System.Xml.Serialization.XmlRootAttribute("Einzelkonto", Namespace="https://www.statistik.at", IsNullable=false)]
    public partial class Einzelkonto {
        
        private string kontenbezeichnungField;
        
        private decimal kontobetragField;
        
        public string Kontenbezeichnung {
            get {
                return this.kontenbezeichnungField;
            }
            set {
                this.kontenbezeichnungField = value;
            }
        }
        
        public decimal Kontobetrag {
            get {
                return this.kontobetragField;
            }
            set {
                this.kontobetragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZEBERG {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZEPROD {
        
        private GuVUMSATZELOHN eLOHNField;
        
        private Einzelkonto[] einzelkontoField;
        
        private decimal betragField;

        public GuVUMSATZEPROD() {
            this.eLOHNField = new GuVUMSATZELOHN();
            this.betragField = default(decimal);
        }

        public GuVUMSATZELOHN ELOHN {
            get {
                return this.eLOHNField;
            }
            set {
                this.eLOHNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Einzelkonto")]
        public Einzelkonto[] Einzelkonto {
            get {
                return this.einzelkontoField;
            }
            set {
                this.einzelkontoField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZEENERGIE {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZEWASSER {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZELOHN {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZEHBAU {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZETBAU {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZEBAUNE {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZEUNTER {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZEGH {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZEEH {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public partial class GuVUMSATZEPROV {
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
    }
}
