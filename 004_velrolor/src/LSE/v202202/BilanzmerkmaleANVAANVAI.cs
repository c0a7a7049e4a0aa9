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
public class BilanzmerkmaleANVAANVAI {
    private BilanzmerkmaleANVAANVAIANVAI1 aNVAI1Field;
    private BilanzmerkmaleANVAANVAIANVAI2 aNVAI2Field;
    private BilanzmerkmaleANVAANVAIANVAI3 aNVAI3Field;
    private BilanzmerkmaleANVAANVAIANVAI4 aNVAI4Field;
    private decimal betragField;

    public BilanzmerkmaleANVAANVAI() {
        this.aNVAI1Field = new BilanzmerkmaleANVAANVAIANVAI1();
        this.aNVAI2Field = new BilanzmerkmaleANVAANVAIANVAI2();
        this.aNVAI3Field = new BilanzmerkmaleANVAANVAIANVAI3();
        this.aNVAI4Field = new BilanzmerkmaleANVAANVAIANVAI4();
    }

    public BilanzmerkmaleANVAANVAIANVAI1 ANVAI1 {
        get {
            return this.aNVAI1Field;
        }
        set {
            this.aNVAI1Field = value;
        }
    }

    public BilanzmerkmaleANVAANVAIANVAI2 ANVAI2 {
        get {
            return this.aNVAI2Field;
        }
        set {
            this.aNVAI2Field = value;
        }
    }

    public BilanzmerkmaleANVAANVAIANVAI3 ANVAI3 {
        get {
            return this.aNVAI3Field;
        }
        set {
            this.aNVAI3Field = value;
        }
    }

    public BilanzmerkmaleANVAANVAIANVAI4 ANVAI4 {
        get {
            return this.aNVAI4Field;
        }
        set {
            this.aNVAI4Field = value;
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
