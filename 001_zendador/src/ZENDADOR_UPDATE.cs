using System.Xml;

namespace zendador
{
	/// <summary>
	/// Brings an older layout file up to Const.iVersion. Only the first format (1000) exists, so
	/// there is no step to run: any other version fails and the file is not loaded.
	/// </summary>
	class ZENDADOR_UPDATE
	{
		public static bool DoUpdate(XmlDocument doc, XmlNode root, ref int iVersion)
		{
			return iVersion == Const.iVersion;
		}
	}
}
