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
public class GuVAFINANZ {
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
    [System.Xml.Serialization.XmlTextAttribute()]
    public string betrag {
        get {
            return this.betragField.ToString(new System.Globalization.CultureInfo("en-US"));
        }
        set {
            this.betragField = decimal.Parse(value, new System.Globalization.CultureInfo("en-US"));
        }
    }
}
