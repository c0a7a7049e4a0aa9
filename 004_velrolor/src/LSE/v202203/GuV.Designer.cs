namespace velrolor.LSE.v202203 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.statistik.at", IsNullable=false)]
    public class GuV {
        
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
        
        /// <remarks/>
        public GuVUMSATZ UMSATZ {
            get {
                return this.uMSATZField;
            }
            set {
                this.uMSATZField = value;
            }
        }
        
        /// <remarks/>
        public GuVLBESTAND LBESTAND {
            get {
                return this.lBESTANDField;
            }
            set {
                this.lBESTANDField = value;
            }
        }
        
        /// <remarks/>
        public GuVEEIGEN EEIGEN {
            get {
                return this.eEIGENField;
            }
            set {
                this.eEIGENField = value;
            }
        }
        
        /// <remarks/>
        public GuVESONSTGV4 ESONSTGV4 {
            get {
                return this.eSONSTGV4Field;
            }
            set {
                this.eSONSTGV4Field = value;
            }
        }
        
        /// <remarks/>
        public GuVAMGV5a AMGV5a {
            get {
                return this.aMGV5aField;
            }
            set {
                this.aMGV5aField = value;
            }
        }
        
        /// <remarks/>
        public GuVABEZLGV5b ABEZLGV5b {
            get {
                return this.aBEZLGV5bField;
            }
            set {
                this.aBEZLGV5bField = value;
            }
        }
        
        /// <remarks/>
        public GuVPPERSA PPERSA {
            get {
                return this.pPERSAField;
            }
            set {
                this.pPERSAField = value;
            }
        }
        
        /// <remarks/>
        public GuVAABSCHRGES AABSCHRGES {
            get {
                return this.aABSCHRGESField;
            }
            set {
                this.aABSCHRGESField = value;
            }
        }
        
        /// <remarks/>
        public GuVASONSTBET ASONSTBET {
            get {
                return this.aSONSTBETField;
            }
            set {
                this.aSONSTBETField = value;
            }
        }
        
        /// <remarks/>
        public GuVSBETRE SBETRE {
            get {
                return this.sBETREField;
            }
            set {
                this.sBETREField = value;
            }
        }
        
        /// <remarks/>
        public GuVEBETEIL EBETEIL {
            get {
                return this.eBETEILField;
            }
            set {
                this.eBETEILField = value;
            }
        }
        
        /// <remarks/>
        public GuVEZINS1 EZINS1 {
            get {
                return this.eZINS1Field;
            }
            set {
                this.eZINS1Field = value;
            }
        }
        
        /// <remarks/>
        public GuVEZINS2 EZINS2 {
            get {
                return this.eZINS2Field;
            }
            set {
                this.eZINS2Field = value;
            }
        }
        
        /// <remarks/>
        public GuVEZUSCHR EZUSCHR {
            get {
                return this.eZUSCHRField;
            }
            set {
                this.eZUSCHRField = value;
            }
        }
        
        /// <remarks/>
        public GuVAFINANZ AFINANZ {
            get {
                return this.aFINANZField;
            }
            set {
                this.aFINANZField = value;
            }
        }
        
        /// <remarks/>
        public GuVAZINS AZINS {
            get {
                return this.aZINSField;
            }
            set {
                this.aZINSField = value;
            }
        }
        
        /// <remarks/>
        public GuVSFINE SFINE {
            get {
                return this.sFINEField;
            }
            set {
                this.sFINEField = value;
            }
        }
        
        /// <remarks/>
        public GuVSERVORST SERVORST {
            get {
                return this.sERVORSTField;
            }
            set {
                this.sERVORSTField = value;
            }
        }
        
        /// <remarks/>
        public GuVSEST SEST {
            get {
                return this.sESTField;
            }
            set {
                this.sESTField = value;
            }
        }
        
        /// <remarks/>
        public GuVSENST SENST {
            get {
                return this.sENSTField;
            }
            set {
                this.sENSTField = value;
            }
        }
        
        /// <remarks/>
        public GuVSONSTST SONSTST {
            get {
                return this.sONSTSTField;
            }
            set {
                this.sONSTSTField = value;
            }
        }
        
        /// <remarks/>
        public GuVSJAHR SJAHR {
            get {
                return this.sJAHRField;
            }
            set {
                this.sJAHRField = value;
            }
        }
        
        /// <remarks/>
        public GuVSAKAPR SAKAPR {
            get {
                return this.sAKAPRField;
            }
            set {
                this.sAKAPRField = value;
            }
        }
        
        /// <remarks/>
        public GuVSAGEWR SAGEWR {
            get {
                return this.sAGEWRField;
            }
            set {
                this.sAGEWRField = value;
            }
        }
        
        /// <remarks/>
        public GuVSZGEWR SZGEWR {
            get {
                return this.sZGEWRField;
            }
            set {
                this.sZGEWRField = value;
            }
        }
        
        /// <remarks/>
        public GuVGEWVERR GEWVERR {
            get {
                return this.gEWVERRField;
            }
            set {
                this.gEWVERRField = value;
            }
        }
        
        /// <remarks/>
        public GuVSVORJ SVORJ {
            get {
                return this.sVORJField;
            }
            set {
                this.sVORJField = value;
            }
        }
        
        /// <remarks/>
        public GuVSGEWINN SGEWINN {
            get {
                return this.sGEWINNField;
            }
            set {
                this.sGEWINNField = value;
            }
        }
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
    public class GuVUMSATZ {
        
        private GuVUMSATZELAND eLANDField;
        
        private GuVUMSATZEBERG eBERGField;
        
        private GuVUMSATZEPROD ePRODField;
        
        private GuVUMSATZEENERGIE eENERGIEField;
        
        private GuVUMSATZEWASSER eWASSERField;
        
        private GuVUMSATZELOHN eLOHNField;
        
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
        
        /// <remarks/>
        public GuVUMSATZELAND ELAND {
            get {
                return this.eLANDField;
            }
            set {
                this.eLANDField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEBERG EBERG {
            get {
                return this.eBERGField;
            }
            set {
                this.eBERGField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEPROD EPROD {
            get {
                return this.ePRODField;
            }
            set {
                this.ePRODField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEENERGIE EENERGIE {
            get {
                return this.eENERGIEField;
            }
            set {
                this.eENERGIEField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEWASSER EWASSER {
            get {
                return this.eWASSERField;
            }
            set {
                this.eWASSERField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZELOHN ELOHN {
            get {
                return this.eLOHNField;
            }
            set {
                this.eLOHNField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEHBAU EHBAU {
            get {
                return this.eHBAUField;
            }
            set {
                this.eHBAUField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZETBAU ETBAU {
            get {
                return this.eTBAUField;
            }
            set {
                this.eTBAUField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEBAUNE EBAUNE {
            get {
                return this.eBAUNEField;
            }
            set {
                this.eBAUNEField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEUNTER EUNTER {
            get {
                return this.eUNTERField;
            }
            set {
                this.eUNTERField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEGH EGH {
            get {
                return this.eGHField;
            }
            set {
                this.eGHField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEEH EEH {
            get {
                return this.eEHField;
            }
            set {
                this.eEHField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEPROV EPROV {
            get {
                return this.ePROVField;
            }
            set {
                this.ePROVField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEREP EREP {
            get {
                return this.eREPField;
            }
            set {
                this.eREPField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEVERKEHR EVERKEHR {
            get {
                return this.eVERKEHRField;
            }
            set {
                this.eVERKEHRField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEBEHERB EBEHERB {
            get {
                return this.eBEHERBField;
            }
            set {
                this.eBEHERBField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEGASTRO EGASTRO {
            get {
                return this.eGASTROField;
            }
            set {
                this.eGASTROField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEIKT EIKT {
            get {
                return this.eIKTField;
            }
            set {
                this.eIKTField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEFINANZ EFINANZ {
            get {
                return this.eFINANZField;
            }
            set {
                this.eFINANZField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEVERMIET EVERMIET {
            get {
                return this.eVERMIETField;
            }
            set {
                this.eVERMIETField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEGRUND EGRUND {
            get {
                return this.eGRUNDField;
            }
            set {
                this.eGRUNDField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEFREIB EFREIB {
            get {
                return this.eFREIBField;
            }
            set {
                this.eFREIBField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZESOWIDL ESOWIDL {
            get {
                return this.eSOWIDLField;
            }
            set {
                this.eSOWIDLField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEERZIEH EERZIEH {
            get {
                return this.eERZIEHField;
            }
            set {
                this.eERZIEHField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEGESUND EGESUND {
            get {
                return this.eGESUNDField;
            }
            set {
                this.eGESUNDField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEKUNST EKUNST {
            get {
                return this.eKUNSTField;
            }
            set {
                this.eKUNSTField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEPERSDL EPERSDL {
            get {
                return this.ePERSDLField;
            }
            set {
                this.ePERSDLField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZEINTERN EINTERN {
            get {
                return this.eINTERNField;
            }
            set {
                this.eINTERNField = value;
            }
        }
        
        /// <remarks/>
        public GuVUMSATZESONSTGV1 ESONSTGV1 {
            get {
                return this.eSONSTGV1Field;
            }
            set {
                this.eSONSTGV1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal betrag {
            get {
                return this.betragField;
            }
            set {
                this.betragField = value;
            }
        }
        
        public GuVUMSATZ() {
            this.eLANDField = new GuVUMSATZELAND();
            this.eBERGField = new GuVUMSATZEBERG();
            this.ePRODField = new GuVUMSATZEPROD();
            this.eENERGIEField = new GuVUMSATZEENERGIE();
            this.eWASSERField = new GuVUMSATZEWASSER();
            this.eLOHNField = new GuVUMSATZELOHN();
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
    }
}
