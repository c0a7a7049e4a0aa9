namespace velrolor.LSE.v202202;
#pragma warning disable CS8981 // The type name only contains lower-cased ascii characters.
#pragma warning disable CS0618 // Ist veraltet.
#pragma warning disable CS0162 // Nicht erreichbarer Code wurde entdeckt.
#pragma warning disable CS0219 // Die Variable ist zugewiesen, ihr Wert wird jedoch nie verwendet.
#pragma warning disable CS8618 // Ein Element im NULL-Zulässigkeitszustand "nicht NULL" muss einen Wert ungleich NULL enthalten, wenn der Vorgang beendet wird. Erwägen Sie die Deklaration als Nullable.

[System.Serializable()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.statistik.at")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.statistik.at", IsNullable=false)]
public class Bilanzmerkmale {
    private BilanzmerkmaleANVA aNVAField;
    private BilanzmerkmaleUVB uVBField;
    private BilanzmerkmaleRABGBC rABGBCField;
    private BilanzmerkmaleAKLST aKLSTField;
    private BilanzmerkmaleEKPA eKPAField;
    private BilanzmerkmaleINVZUS iNVZUSField;
    private BilanzmerkmaleEKPB eKPBField;
    private BilanzmerkmaleEKPC eKPCField;
    private BilanzmerkmaleRABGPD rABGPDField;
    private BilanzmerkmaleEKPASO eKPASOField;

    public Bilanzmerkmale() {
        this.aNVAField = new BilanzmerkmaleANVA();
        this.uVBField = new BilanzmerkmaleUVB();
        this.rABGBCField = new BilanzmerkmaleRABGBC();
        this.aKLSTField = new BilanzmerkmaleAKLST();
        this.eKPAField = new BilanzmerkmaleEKPA();
        this.iNVZUSField = new BilanzmerkmaleINVZUS();
        this.eKPBField = new BilanzmerkmaleEKPB();
        this.eKPCField = new BilanzmerkmaleEKPC();
        this.rABGPDField = new BilanzmerkmaleRABGPD();
        this.eKPASOField = new BilanzmerkmaleEKPASO();
    }

    public BilanzmerkmaleANVA ANVA {
        get {
            return this.aNVAField;
        }
        set {
            this.aNVAField = value;
        }
    }

    public BilanzmerkmaleUVB UVB {
        get {
            return this.uVBField;
        }
        set {
            this.uVBField = value;
        }
    }

    public BilanzmerkmaleRABGBC RABGBC {
        get {
            return this.rABGBCField;
        }
        set {
            this.rABGBCField = value;
        }
    }

    public BilanzmerkmaleAKLST AKLST {
        get {
            return this.aKLSTField;
        }
        set {
            this.aKLSTField = value;
        }
    }

    public BilanzmerkmaleEKPA EKPA {
        get {
            return this.eKPAField;
        }
        set {
            this.eKPAField = value;
        }
    }

    public BilanzmerkmaleINVZUS INVZUS {
        get {
            return this.iNVZUSField;
        }
        set {
            this.iNVZUSField = value;
        }
    }

    public BilanzmerkmaleEKPB EKPB {
        get {
            return this.eKPBField;
        }
        set {
            this.eKPBField = value;
        }
    }

    public BilanzmerkmaleEKPC EKPC {
        get {
            return this.eKPCField;
        }
        set {
            this.eKPCField = value;
        }
    }

    public BilanzmerkmaleRABGPD RABGPD {
        get {
            return this.rABGPDField;
        }
        set {
            this.rABGPDField = value;
        }
    }

    public BilanzmerkmaleEKPASO EKPASO {
        get {
            return this.eKPASOField;
        }
        set {
            this.eKPASOField = value;
        }
    }
}
