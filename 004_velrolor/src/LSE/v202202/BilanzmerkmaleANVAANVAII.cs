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
public class BilanzmerkmaleANVAANVAII {
    private BilanzmerkmaleANVAANVAIIANVAII1 aNVAII1Field;
    private BilanzmerkmaleANVAANVAIIANVAII2 aNVAII2Field;
    private BilanzmerkmaleANVAANVAIIANVAII3 aNVAII3Field;
    private BilanzmerkmaleANVAANVAIIANVAII4 aNVAII4Field;
    private BilanzmerkmaleANVAANVAIIANVAII5 aNVAII5Field;
    private decimal betragField;

    public BilanzmerkmaleANVAANVAII() {
        this.aNVAII1Field = new BilanzmerkmaleANVAANVAIIANVAII1();
        this.aNVAII2Field = new BilanzmerkmaleANVAANVAIIANVAII2();
        this.aNVAII3Field = new BilanzmerkmaleANVAANVAIIANVAII3();
        this.aNVAII4Field = new BilanzmerkmaleANVAANVAIIANVAII4();
        this.aNVAII5Field = new BilanzmerkmaleANVAANVAIIANVAII5();
    }

    public BilanzmerkmaleANVAANVAIIANVAII1 ANVAII1 {
        get {
            return this.aNVAII1Field;
        }
        set {
            this.aNVAII1Field = value;
        }
    }

    public BilanzmerkmaleANVAANVAIIANVAII2 ANVAII2 {
        get {
            return this.aNVAII2Field;
        }
        set {
            this.aNVAII2Field = value;
        }
    }

    public BilanzmerkmaleANVAANVAIIANVAII3 ANVAII3 {
        get {
            return this.aNVAII3Field;
        }
        set {
            this.aNVAII3Field = value;
        }
    }

    public BilanzmerkmaleANVAANVAIIANVAII4 ANVAII4 {
        get {
            return this.aNVAII4Field;
        }
        set {
            this.aNVAII4Field = value;
        }
    }

    public BilanzmerkmaleANVAANVAIIANVAII5 ANVAII5 {
        get {
            return this.aNVAII5Field;
        }
        set {
            this.aNVAII5Field = value;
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
