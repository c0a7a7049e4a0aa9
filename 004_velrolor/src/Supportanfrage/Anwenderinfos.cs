/*
 * Writes the caller's name, serial, database and version, plus the current OS version, as
 * attributes of a single root element into a temporary XML file and returns its path. The file is
 * later removed through the temp helper's registered-file list.
 */
using System;
using System.Xml;

namespace velrolor.Supportanfrage
{
	public class Anwenderinfos
	{
		public static string CreateAnwenderInfos(string sName, string sSerial, string sDb, string sVersion)
		{
			try
			{
				// If a file with this name already exists in the process folder, the path lands in
				// a fresh numbered subfolder.
				string file = velrolor.Temp.Temp.GetTmpFile("Anwenderinformationen.xml");
				XmlDocument doc = new XmlDocument();

				XmlElement xeroot = doc.CreateElement("root");
				XmlAttribute xa_name = doc.CreateAttribute("name");
				XmlAttribute xa_serial = doc.CreateAttribute("serial");
				XmlAttribute xa_platform = doc.CreateAttribute("platform");
				XmlAttribute xa_db = doc.CreateAttribute("db");
				XmlAttribute xa_version = doc.CreateAttribute("version");
				xa_name.Value = sName;
				xa_serial.Value = sSerial;
				xa_platform.Value = System.Environment.OSVersion.ToString();
				xa_db.Value = sDb;
				xa_version.Value = sVersion;
				xeroot.Attributes.Append(xa_name);
				xeroot.Attributes.Append(xa_serial);
				xeroot.Attributes.Append(xa_platform);
				xeroot.Attributes.Append(xa_db);
				xeroot.Attributes.Append(xa_version);
				doc.AppendChild(xeroot);

				doc.Save(file);
				return file;
			}
			catch
			{
				// Any failure, including during saving, yields an empty string, so callers must
				// check before using the path.
				return string.Empty;
			}
		}

		public static void DeleteAnwenderInfos(string path)
		{
			try
			{
				// Only paths recorded by GetTmpFile are deleted; an unknown path is silently
				// ignored.
				velrolor.Temp.Temp.DeleteFile(path);
			}
			catch { }
		}
	}
}
