/*
 * Holds fixed strings as constants: one XML file name and five short text keys.
 */
namespace velrolor
{
public class ConstText
{
public const string csAnwenderinformationen_xml = "Anwenderinformationen.xml";
public const string csroot = "root";
public const string csname = "name";
public const string csdb = "db";
public const string csserial = "serial";
public const string csplatform = "platform";

}
}
