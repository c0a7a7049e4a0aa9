// Stand-in for the document-management systems (d.3, ELO, DocuWare, PROXESS, Scanview, EASY, ...) that
// the adapters pelsaria.DMSImplementierung.* connect to; the products themselves cannot be had.
// An archive is a folder:
//   benutzer.txt        one login per line: name=password
//   <document>          any file
//   <document>.idx      its index fields, one per line: Feld=Wert (UTF-8)
// A search string is a list of terms separated by ';': "Feld=Wert" matches that index field, a bare
// "Wert" matches any field; every term must match, case-insensitively.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DmsStandIn
{
	public class DmsException : Exception
	{
		public DmsException(string message) : base(message) { }
	}

	public class Document
	{
		public string File;
		public Dictionary<string, string> Fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
	}

	public class Archive
	{
		public string Folder { get; private set; }
		public string User { get; private set; }

		public static Archive Connect(string folder, string user, string password)
		{
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
				throw new DmsException(string.Format("Archiv '{0}' nicht gefunden.", folder));
			string logins = Path.Combine(folder, "benutzer.txt");
			foreach (string line in File.Exists(logins) ? File.ReadAllLines(logins) : new string[0])
			{
				int eq = line.IndexOf('=');
				if (eq > 0 && line.Substring(0, eq).Trim() == user && line.Substring(eq + 1) == password)
					return new Archive { Folder = folder, User = user };
			}
			throw new DmsException(string.Format("Anmeldung von '{0}' am Archiv '{1}' abgelehnt.", user, folder));
		}

		public List<Document> Search(string searchString)
		{
			var hits = new List<Document>();
			foreach (string idx in Directory.GetFiles(Folder, "*.idx"))
			{
				var doc = new Document { File = idx.Substring(0, idx.Length - 4) };
				if (!File.Exists(doc.File))
					continue;
				foreach (string line in File.ReadAllLines(idx))
				{
					int eq = line.IndexOf('=');
					if (eq > 0)
						doc.Fields[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
				if (Matches(doc, searchString ?? ""))
					hits.Add(doc);
			}
			hits.Sort((a, b) => string.CompareOrdinal(a.File, b.File));
			return hits;
		}

		static bool Matches(Document doc, string searchString)
		{
			foreach (string term in searchString.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = term.IndexOf('=');
				string value = term.Substring(eq + 1).Trim();
				string field;
				if (eq > 0)
				{
					if (!doc.Fields.TryGetValue(term.Substring(0, eq).Trim(), out field) || !field.Equals(value, StringComparison.OrdinalIgnoreCase))
						return false;
				}
				else if (!doc.Fields.Values.Contains(value, StringComparer.OrdinalIgnoreCase))
					return false;
			}
			return true;
		}
	}
}
