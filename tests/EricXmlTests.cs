/*
 * Checks that schema-driven XML building fills elements from a flat field list, makes one Pos
 * group per input index (two here), leaves out elements that get no value, adds a Vorsatz header
 * block, and returns null for an unknown start element. The input is first read into an
 * XmlCreateInfo. That object then answers the value queries made during traversal, either wrapped
 * in a CreateInfoHelper or attached directly to an XsdTraverser's OnQueryValue event.
 */
using System.IO;
using System.Linq;
using System.Xml;
using pelsaria.Eric.Xml;
using Xunit;

public class EricXmlTests
{
    /// <summary>
    /// Target namespace shared by the schema, the input and the XPath queries. Every query binds it
    /// to the prefix "n", because the built elements are namespace-qualified.
    /// </summary>
    private const string Ns = "http://www.elster.example/elsterxml/schema/v11";

    /// <summary>
    /// The schema has a start element with two string fields and a Pos group of up to 9 entries.
    /// Each entry holds a string and a decimal.
    /// </summary>
    private const string Xsd = @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='" + Ns + @"'>
  <xs:element name='Erklaerung' type='ErklaerungCType'/>
  <xs:complexType name='ErklaerungCType'>
    <xs:sequence>
      <xs:element name='E0100001' type='xs:string'/>
      <xs:element name='E0100002' type='xs:string'/>
      <xs:element name='Pos' type='PosCType' maxOccurs='9'/>
    </xs:sequence>
  </xs:complexType>
  <xs:complexType name='PosCType'>
    <xs:sequence>
      <xs:element name='E0200001' type='xs:string'/>
      <xs:element name='E0200002' type='xs:decimal'/>
    </xs:sequence>
  </xs:complexType>
</xs:schema>";

    /// <summary>
    /// Each Feld gives a number, a value and an index. The test expects nr 0100001 to land in
    /// E0100001, and entries sharing index 2 to form the second Pos group.
    /// </summary>
    private const string Input = @"<Daten xmlns='" + Ns + @"'>
  <Feld nr='0100001' wert='Muster GmbH' index='1'/>
  <Feld nr='0200001' wert='Miete' index='1'/>
  <Feld nr='0200002' wert='1200.00' index='1'/>
  <Feld nr='0200001' wert='Strom' index='2'/>
  <Feld nr='0200002' wert='300.50' index='2'/>
</Daten>";

    [Fact]
    public void TraverseFillsFieldsRepeatsGroupsAndAddsTheVorsatz()
    {
        var info = new XmlCreateInfo();
        // Reads the input fields into the info object before any traversal asks for values.
        info.ExtractInfo(Input, Ns);
        // The last argument ends up as the header's StNr, as the assertion further down checks.
        var vorsatz = EricVorsatzdaten.Create("10", "send-NoSig", "2024", "Muster GmbH", "Hauptstr. 1", "1010", "Wien", "(C) test", "Tax", "1234567890");

        // The schema is read from text. CreateVorsatzE50 and the vorsatz data are passed along so
        // the traversal also builds the header block.
        XmlDocument doc = TraverseHelper.Traverse(new StringReader(Xsd), "Erklaerung", Ns, new CreateInfoHelper(info), EricHelper.CreateVorsatzE50, vorsatz);

        var nsmgr = new XmlNamespaceManager(doc.NameTable);
        nsmgr.AddNamespace("n", Ns);
        Assert.Equal("Erklaerung", doc.DocumentElement.LocalName);
        Assert.Equal("Muster GmbH", doc.SelectSingleNode("/n:Erklaerung/n:E0100001", nsmgr).InnerText);
        // No Feld carries number 0100002, so the element must be absent rather than empty.
        Assert.Null(doc.SelectSingleNode("//n:E0100002", nsmgr));
        var positions = doc.SelectNodes("/n:Erklaerung/n:Pos", nsmgr).Cast<XmlNode>().ToArray();
        // Pos groups must come out in index order: index 1 gives Miete, index 2 gives Strom.
        Assert.Equal(new[] { "Miete", "Strom" }, positions.Select(p => p.SelectSingleNode("n:E0200001", nsmgr).InnerText));
        // Decimal values keep their input text, trailing zero included.
        Assert.Equal("300.50", positions[1].SelectSingleNode("n:E0200002", nsmgr).InnerText);
        XmlNode head = doc.SelectSingleNode("/n:Erklaerung/n:Vorsatz", nsmgr);
        // The header's children must appear in exactly this order and number: eleven elements.
        Assert.Equal(new[] { "Unterfallart", "Vorgang", "StNr", "Zeitraum", "AbsName", "AbsStr", "AbsPlz", "AbsOrt", "Copyright", "OrdNrArt", "Rueckuebermittlung" },
            head.ChildNodes.Cast<XmlNode>().Select(n => n.LocalName));
        Assert.Equal("1234567890", head.SelectSingleNode("n:StNr", nsmgr).InnerText);
        // Rueckuebermittlung is a nested element. Its Bescheid child must hold 2.
        Assert.Equal("2", head.SelectSingleNode("n:Rueckuebermittlung/n:Bescheid", nsmgr).InnerText);
    }

    [Fact]
    public void TraverseGivesNullForAMissingStartElementAndSkipsBuiltInTypes()
    {
        // Same start element as above, but its second field, Bemerkung, has no matching Feld in
        // the input.
        const string xsd = @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='" + Ns + @"'>
  <xs:element name='Erklaerung' type='ErklaerungCType'/>
  <xs:complexType name='ErklaerungCType'>
    <xs:sequence>
      <xs:element name='E0100001' type='xs:string'/>
      <xs:element name='Bemerkung' type='xs:string'/>
    </xs:sequence>
  </xs:complexType>
</xs:schema>";
        var info = new XmlCreateInfo();
        info.ExtractInfo(Input, Ns);
        var traverser = new XsdTraverser();
        // Subscribing the info object directly replaces the helper wrapper used in the first test.
        traverser.OnQueryValue += info.QueryValue;

        // A start element not declared in the schema gives null instead of an empty document.
        Assert.Null(traverser.Traverse(new StringReader(xsd), "Fehlt", Ns));
        XmlDocument doc = traverser.Traverse(new StringReader(xsd), "Erklaerung", Ns);
        // The whole document text is only the first field's value, so Bemerkung contributes
        // nothing.
        Assert.Equal("Muster GmbH", doc.DocumentElement.InnerText);
    }
}
