/*
 * Shared constants: the XML file version, separator arrays for String.Split, an anchor
 * combination, a money format and a backup file prefix. XmlConstText holds the element and
 * attribute names of the saved XML data. Saved files are read back by these names, so a changed
 * value no longer matches files written before the change.
 */
using System;
using System.Windows.Forms;

namespace zendador
{
	/**
	 * Alle Konstanten welche allgemein Verwendet werden.
	 */
	class Const
	{
		/**
		 * version der XML-Dateien.
		 * Spätere Versionen könne nicht erkannt werden.
		 */
		public const int iFirstVersion = 1000;
		/// <summary>
		/// Equal to iFirstVersion, so the first and the current format version are the same number.
		/// </summary>
		public const int iVersion = 1000;
		/// <summary>
		/// Single-character separator arrays for String.Split; as static arrays they are shared by
		/// every caller.
		/// </summary>
		public static char[] tabulator_split = new char[]  {(char)'\t'};
		public static char[] semi_split = new char[] { ';' };
		public static char[] hyphen_split = new char[]  {(char)'-'};
		public static char[] dollar_split = new char[]  {(char)'$'};
		public static char[] backslash_split = new char[]  {'\\'};
		public static char[] equal_split = new char[]  {'='};
		public static char[] y_split = new char[]  {'y'};
		public static char[] curlybrace_split = new char[] { '}' };

		/**
		 * alle Ancors kombiniert
		 */
		public const AnchorStyles all_anchor = AnchorStyles.Top  | AnchorStyles.Left | AnchorStyles.Bottom  | AnchorStyles.Right;

		/**
		 * String für die Währungsformatierung mit 2 Nachkommastellen
		 */
		public const String sMoneyFmt = "###,###,##0.00";
		/**
		 * concat path prefix for backups
		 */
		public const string sBackupPrefix = "\\bkup_";
	}

	/**
	 * XML-Datendatei Texte
	 */
	class XmlConstText
	{
		/**
		 * version der XML-Datei
		 */
		public const string version								= "version";
		/**
		 * Name des Wurzel-Nodes
		 */
		public const string root								= "root";
		// Version 1000
		/**
		 * Liste aller Pages (und die Untereigenschaften dazu)
		 */
		public const string pages								= "pages";
		public const string ctrls								= "ctrls";
		public const string wnds								= "wnds";
		/**
		 * Identifikator für einen Neue Seite
		 */
		public const string page								= "page";
		public const string ctrl								= "ctrl";
		public const string wnd									= "wnd";
		public const string split								= "split";
		public const string hor									= "hor";
		public const string distance							= "distance";
		public const string hwnd								= "hwnd";
		public const string parent								= "parent";
		public const string pnl1_ctrl							= "pnl1_ctrl";
		public const string pnl2_ctrl							= "pbl2_ctrl";
		public const string unbenannt							= "unbenannt";
		public const string name								= "name";
		/// <summary>
		/// Width and height are stored under the short names cx and cy.
		/// </summary>
		public const string size_cx								= "cx";
		public const string size_cy								= "cy";
		public const string page_sel							= "page_sel"; // Seite, welche als erste angezeigt werden soll (id)
		// Fenster/Seiten
		public const string type								= "type";
		public const string data								= "data";
		public const string title								= "title";
		public const string text								= "text";
		public const string fontname							= "fontname";
		public const string fontsize							= "fontsize";
		public const string fontstyle							= "fontstyle";
		public const string color								= "color";
		public const string fibuid								= "fibuid";
		/// <summary>
		/// Browser stores its current address under this attribute and its fixed start page under
		/// startseite.
		/// </summary>
		public const string website								= "website";
		public const string address								= "address";
		public const string ampeln								= "ampeln";
		public const string aktualisierungsdatum				= "aktualisierungsdatum";
		public const string refresh								= "refresh";
		public const string ampel								= "ampel";
		public const string gwert								= "gwert";
		public const string rwert								= "rwert";
		public const string wert								= "wert";
		public const string fibu_info							= "fibu_info";
		public const string diagramm_type						= "diagramm_type";
		public const string tabledata							= "tabledata";
		public const string grundeinstellungen					= "grundeinstellungen";
		public const string startseite							= "startseite";
		public const string performance_mode					= "performance_mode";
		public const string show_elemente_dlg					= "show_elemente_dlg";
		public const string zellenformat						= "zellenformat";
		public const string knr									= "knr";
		public const string mand_reload							= "mand_reload";
		public const string cur_mand							= "cur_mand";
		public const string adding								= "adding";
		public const string tab_width							= "tab_width";
		public const string vorz_umkehr_flags					= "vorz_umkehr_flags";
		public const string path								= "path";
		public const string encoding							= "encoding";
		public const string trennzeichen						= "trennzeichen";
		public const string savepath							= "savepath";
		/// <summary>
		/// Dialog size is stored under the short name ds.
		/// </summary>
		public const string dlgsize								= "ds";
		// Values
		public const string swert								= "swrt";
		/// <summary>
		/// Booleans are written as "-1" for true and "0" for false, not as words.
		/// </summary>
		public const string TRUE = "-1";
		public const string FALSE = "0";
		public const string ampel_vorschau						= "ampel_vorschau";

		public const string handle								= "handle";
		public const string xml_base							= "base";
		public const string xml_aktuell							= "xml_aktuell";
	}
}
