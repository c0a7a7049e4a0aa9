/*
 * Holds the tile ("Kachel") state as static data in Global: the list of BigButton tiles, the
 * optional ButtonContainer that shows them, a map from KachelMenuID to host menu command numbers,
 * and user bitmaps keyed by id. Tiles run commands by asking the host window through a registered
 * message whether a command is allowed, then posting WM_COMMAND to it. Load and Save store the
 * tile list and user image paths as XML. Kacheln is the outer entry point: Init loads the file and
 * creates the dialog, OnSize and Show act on that dialog, and OnDestroy closes it and saves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Web.WebView2.Core;
using KachelMenuID = velrolor.Kacheln.Kacheln.KachelMenuID;

namespace velrolor.Kacheln
{
	public class Global
	{		
		/// <summary>
		/// Handle of the host window that receives the check and command messages.
		/// </summary>
		public static nint hMainWnd = IntPtr.Zero;
		/// <summary>
		/// Registered message number used to ask the host whether a command is allowed; 0 means no
		/// check message is set, so every command counts as not allowed.
		/// </summary>
		public static uint iWMA_CHECKCOMMAND = 0;
		/// <summary>
		/// Tiles in display order; GetKachel and Save index into this list.
		/// </summary>
		public static List<BigButton> Buttons = new List<BigButton>();
		/// <summary>
		/// May be null; tiles are then kept only in Buttons and are not added to any container.
		/// </summary>
		public static ButtonContainer gButtonContainer = null;
		private static Dictionary<KachelMenuID, int> MenuIDs = new Dictionary<KachelMenuID, int>();
		private static Dictionary<int, UserImage> KachelUserImages = new Dictionary<int, UserImage>();
		
		public static bool CheckCommand(nint iCommand)
		{
			// SendMessage waits for the host's reply; the command goes in lParam and any non-zero
			// reply means allowed.
			return iWMA_CHECKCOMMAND != 0 && Win32.SendMessage(hMainWnd, iWMA_CHECKCOMMAND, IntPtr.Zero, iCommand) != IntPtr.Zero;
		}
		
		public static bool CheckCommand(KachelMenuID id)
		{
			// An unmapped id gives -1 from GetMenuID, and -1 is what the host is then asked about.
			return CheckCommand(new IntPtr(GetMenuID(id)));
		}
		
		public static void ExecuteCommand(nint iCommand)
		{
			if (CheckCommand(iCommand))
			{
				// The command goes in wParam, and PostMessage returns without waiting for the host
				// to handle it.
				Win32.PostMessage(hMainWnd, Win32.WM_COMMAND, iCommand, IntPtr.Zero);
			}		
		}
				
		public static void PostKachelCommand(KachelMenuID id)
		{			
			ExecuteCommand(new IntPtr(GetMenuID(id)));
		}
		
		public static void AddKachel(KachelMenuID id, int image_id, string text)
		{
			// Each new KachelInfo gets the next runtime id.
			BigButton button = new BigButton(new KachelInfo(id,image_id,text));
			Buttons.Add(button);
			if (gButtonContainer!=null)
			{								
				gButtonContainer.AddButton(button);
			}
		}	
		
		public static void RemoveKachel(KachelInfo info)
		{
			foreach (BigButton big_button in Buttons)
			{
				// KachelInfo does not override equality, so this matches the same instance, not
				// equal field values.
				if (big_button.Kachel == info)
				{
					// Returning right after Remove means the loop never goes on over the changed
					// list, and only the first match is removed.
					Buttons.Remove(big_button);
					if (gButtonContainer!=null)
					{						
						gButtonContainer.RemoveButton(big_button);
					}
					return;	
				}
			}
		}
		
		public static KachelInfo GetKachel(int index)
		{
			if (index >= 0 && index < Buttons.Count)
			{
				return Buttons[index].Kachel;
			}
			// Null past either end is what ends the loop in Save.
			return null;
		}
		
		public static void ClearKachel()
		{			
			if (gButtonContainer != null)
			{
				// Buttons are taken off the container before the list is cleared, because this
				// loop needs the list.
				foreach (BigButton big_button in Buttons)
				{					
					gButtonContainer.RemoveButton(big_button);					
				}				
			}
			Buttons.Clear();			
		}
		
		public static void AddMenuID(KachelMenuID id, int iMenuID)
		{
			// An id that is already present is overwritten.
			MenuIDs[id] = iMenuID;
		}
		
		public static int GetMenuID(KachelMenuID id)
		{
			if (MenuIDs.ContainsKey(id))
			{
				return MenuIDs[id];
			}
			// -1 marks an id with no menu command.
			return -1;
		}
		
		public static void ClearUserImages()
		{
			KachelUserImages.Clear();	
		}
		
		public static void AddUserImage(int id, string path)
		{
			try
			{
				UserImage img = new UserImage();
				img.path = path;
				// If the bitmap cannot be built from the path, the exception is dropped and
				// nothing is stored, so any older image under the same id stays.
				img.bmp = new Bitmap(path);
				KachelUserImages[id] = img;					
			}
			catch
			{
			
			}
		}
		
		public static int [] GetUserImageIDs()
		{
			int counter = 0;
			// The ids come out in the dictionary's own enumeration order, which is also the order
			// Save writes them in.
			int [] ints = new int[KachelUserImages.Count];
			foreach (KeyValuePair<int, UserImage> entry in KachelUserImages)
			{
				ints[counter++] = entry.Key;
			}
			return ints;		
		}

		public static string GetUserImagePath(int id)
		{
			if (KachelUserImages.ContainsKey(id))
			{
				return KachelUserImages[id].path;
			}
			return null;
		}
		
		public static Bitmap GetUserImage(int id)
		{
			if (KachelUserImages.ContainsKey(id))
			{
				return KachelUserImages[id].bmp;
			}
			return null;
		}
		
		public static Bitmap GetImageByID(int image_id)
		{
			switch ((KachelImageID)image_id)
			{
			case KachelImageID.Buchen: return KachelResources.book_blue_edit;
			case KachelImageID.Stapelbuchen: return KachelResources.books;
			case KachelImageID.Stornieren: return KachelResources.garbage_full;
			case KachelImageID.Belegkontierung: return KachelResources.text_marked;
			case KachelImageID.Buchungsjournal: return KachelResources.book_blue_open2;
			case KachelImageID.Kontenblatt: return KachelResources.documents;
			case KachelImageID.Mahnwesen: return KachelResources.judge;
			case KachelImageID.Zahlungsverkehr: return KachelResources.money_envelope;
			case KachelImageID.GuV: return KachelResources.document_chart;
			case KachelImageID.Bilanz: return KachelResources.window_split_hor_ap;
			case KachelImageID.UStVa: return KachelResources.form_blue;
			case KachelImageID.Buchungsliste: return KachelResources.book_blue_view;
			case KachelImageID.Mandantenverwaltung: return KachelResources.folder;
			case KachelImageID.Firmenstammdaten: return KachelResources.tree;
			case KachelImageID.Grundeinstellungen: return KachelResources.preferences;
			case KachelImageID.KORE: return KachelResources.ekore;
			case KachelImageID.ANBU: return KachelResources.eanbu;
			case KachelImageID.EBilanz: return KachelResources.ebilanz;
			case KachelImageID.Report: return KachelResources.document;
			case KachelImageID.Dialog: return KachelResources.window_dialog;
			}
			// Any image id without a case, including values from a file, falls back to the
			// question-mark resource.
			return KachelResources.symbol_questionmark;			
		}
		
		public static string GetTextForMenuID(KachelMenuID id)
		{
			switch (id)
			{
				case KachelMenuID.Buchen: return "Buchen";
				case KachelMenuID.Stapelbuchen: return "Stapelbuchen";
				case KachelMenuID.Stornieren: return "Stornieren";
				case KachelMenuID.Belegkontierung: return "Beleg- kontierung";
				case KachelMenuID.Buchungsjournal: return "Buchungs- journal";
				case KachelMenuID.Kontenblatt: return "Kontenblatt";
				case KachelMenuID.Summen_und_Saldenliste: return "Summen und Saldenliste";
				case KachelMenuID.OpListe: return "OP-Liste";
				case KachelMenuID.Mahnwesen: return "Mahnwesen";
				case KachelMenuID.Zahlungsverkehr: return "Zahlungs- verkehr";
				case KachelMenuID.GuV1: return "GuV"; 
				case KachelMenuID.GuV2: return "GuV 2";
				case KachelMenuID.GuV3: return "GuV 3";
				case KachelMenuID.Bilanz1: return "Bilanz";
				case KachelMenuID.Bilanz2: return "Bilanz 2";
				case KachelMenuID.Bilanz3: return "Bilanz 3";
				case KachelMenuID.BWA1: return "BWA";
				case KachelMenuID.BWA2: return "BWA 2";
				case KachelMenuID.BWA3: return "BWA 3";
				case KachelMenuID.BWA4: return "BWA 4";
				case KachelMenuID.BWA5: return "BWA 5";
				case KachelMenuID.BWA6: return "BWA 6";
				case KachelMenuID.UStVa: return "USt Voranmeldung";
				case KachelMenuID.OPKarteiDebitoren: return "OP-Kartei Debitoren";
				case KachelMenuID.OPKarteiKreditoren: return "OP-Kartei Kreditoren";
				case KachelMenuID.Umsatzsteuerverprobung: return "USt Verprobung";
				case KachelMenuID.Buchungsliste: return "Buchungsliste";
				case KachelMenuID.Mandantenverwaltung: return "Mandanten- verwaltung";
				case KachelMenuID.Firmenstammdaten: return "Firmen- stammdaten";
				case KachelMenuID.Grundeinstellungen: return "Einstellungen";
				case KachelMenuID.KORE: return "KORE";
				case KachelMenuID.ANBU: return "ANBU";
				case KachelMenuID.EBilanz: return "E-Bilanz";
			}
			// Ids without a case get this fixed placeholder text.
			return "<unbekannt>";
		}
		
		private const string sRoot = "root";
		private const string sKachel = "kachel";
		private const string sImage = "image";
		private const string sId = "id";
		private const string sImageId = "image_id";
		private const string sText = "text";
		private const string sPath = "path";		
		
		public static bool Save(string path)
		{
			try
			{
				XmlDocument doc = new XmlDocument();				
				XmlElement root = doc.CreateElement(sRoot);				
				
				int counter = 0;
				KachelInfo info;
				// GetKachel returns null after the last index, so with three tiles the loop writes
				// indices 0, 1 and 2 and stops at 3.
				while ((info = GetKachel(counter++)) != null)
				{
					var k = doc.CreateElement(sKachel);
					// Example result: <root><kachel id="5" image_id="2"
					// text="Kontenblatt"/>...<image id="7" path="..."/></root>, with all tiles
					// written before all images.
					k.SetAttribute(sId,((int)info.id).ToString());
					k.SetAttribute(sImageId,((int)info.image_id).ToString());
					k.SetAttribute(sText,info.text);
					root.AppendChild(k);
				}

				int [] ids = GetUserImageIDs();
				foreach (int id in ids)
				{
					var image = doc.CreateElement(sImage);
					image.SetAttribute(sId,id.ToString());
					// The path is read again by id; it is set because the id came from the same
					// dictionary.
					image.SetAttribute(sPath, GetUserImagePath(id));					
					root.AppendChild(image);
				}				
												
				doc.AppendChild(root);
				doc.Save(path);
				return true;			
			}
			catch
			{
			}
			// Any exception while building or writing the file ends up here, so callers see only
			// false.
			return false;
		}
		
		public static bool Load(string path)
		{
			// Both stores are emptied before reading; if the file cannot be read, only the
			// defaults added in finally remain.
			ClearKachel();
			ClearUserImages();
			
			try
			{
				XmlDocument doc = new XmlDocument();				
				doc.Load(path); 
				
				// Iterates the children of the root element, whether or not an XML declaration or
				// comment precedes it.
				foreach (XmlNode node in doc.DocumentElement.ChildNodes)
				{
					// Elements with any other name are skipped.
					if (node.Name.CompareTo(sKachel)==0)
					{
						int id;
						int image_id;
						// A missing attribute throws when its Value is read, which stops the whole
						// loop; tiles and images read before that point stay. A value that is not
						// a number skips only that element.
						if (int.TryParse(node.Attributes[sId].Value,out id) && int.TryParse(node.Attributes[sImageId].Value, out image_id))
						{
							// The id is cast without a range check; GetTextForMenuID and
							// GetImageByID fall back for values they do not know.
							AddKachel((KachelMenuID)id, image_id, node.Attributes[sText].Value);
						}
					}
					else if (node.Name.CompareTo(sImage)==0)
					{
						int id;
						if (int.TryParse(node.Attributes[sId].Value, out id))
						{
							AddUserImage(id, node.Attributes[sPath].Value);
						}
					}
				}								
				return true;
			}
			catch
			{		
			
			}
			finally
			{
				// This runs after success and after failure alike, so a missing file, a broken
				// file or a file with no tile elements all end with the twelve default tiles
				// below.
				if (Buttons.Count == 0)
				{
					AddKachel(KachelMenuID.Stapelbuchen, (int)KachelImageID.Stapelbuchen, "Buchen");
					AddKachel(KachelMenuID.Stornieren, (int)KachelImageID.Stornieren, "Stornieren");
					AddKachel(KachelMenuID.Belegkontierung, (int)KachelImageID.Belegkontierung, "Beleg- kontierung");
					AddKachel(KachelMenuID.Buchungsjournal, (int)KachelImageID.Buchungsjournal, "Buchungs- journal");
					AddKachel(KachelMenuID.Kontenblatt, (int)KachelImageID.Kontenblatt, "Kontenblatt");					
					AddKachel(KachelMenuID.Summen_und_Saldenliste, 18, "Summen und Saldenliste");
					AddKachel(KachelMenuID.OpListe, 18, "OP-Liste");					
					AddKachel(KachelMenuID.Mahnwesen, (int)KachelImageID.Mahnwesen, "Mahnwesen");
					AddKachel(KachelMenuID.Zahlungsverkehr, (int)KachelImageID.Zahlungsverkehr, "Zahlungs- verkehr");
					AddKachel(KachelMenuID.GuV1, (int)KachelImageID.GuV, "GuV");
					AddKachel(KachelMenuID.Bilanz1, (int)KachelImageID.Bilanz, "Bilanz");
					AddKachel(KachelMenuID.UStVa, (int)KachelImageID.UStVa, "USt Voranmeldung");
				}
			}												
			// Reached only after an exception, even though defaults may have been added.
			return false;
		}
		
		public class KachelInfo
		{
			/// <summary>
			/// Shared counter, so each KachelInfo made in this process gets a distinct, increasing
			/// id; Save does not write it, so ids start over on each run.
			/// </summary>
			static int iNextRuntimeID = 0;
			public int iRuntimeID;
		
			public KachelMenuID id;
			public int image_id;
			public string text;
			
			public KachelInfo(KachelMenuID id, int image_id, string text)
			{
				this.iRuntimeID = iNextRuntimeID++;
				this.id = id;
				this.image_id = image_id;
				this.text = text;
			}
		}		
		
		/// <summary>
		/// Keeps the path next to the loaded bitmap so Save can write the path again.
		/// </summary>
		private class UserImage
		{
			public string path;
			public Bitmap bmp;
		}
	}
	
	public partial class Kacheln
	{
		public static Kacheln gKacheln;
		private KachelDlg kachelform;
		
		public IntPtr Init(string path)
		{
			try
			{				
				// Load handles its own errors and never throws, so the catch below is for errors
				// while creating the dialog.
				Global.Load(path);							

				kachelform = new KachelDlg();
				// Reading Handle makes Windows Forms create the window at once, so the caller gets
				// a valid window handle to place in the host.
				return kachelform.Handle;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(),"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}						
			// Zero tells the caller that setup failed.
			return IntPtr.Zero;
		}
		
		public void Show()
		{			
			try
			{		
				if (kachelform != null)
				{					
					kachelform.Show();					
				}
				// Runs even when Init failed and kachelform is null.
				KachelCtrl.ShowVALRITO();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(),"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}
		
		public void OnDestroy(string path)
		{
			try
			{
				if (kachelform != null)
				{
					kachelform.Close();
				}
				// Cleared before saving, so the dialog is already gone even if Save fails; Save
				// failures return false and show no message.
				kachelform = null;											
				Global.Save(path);							
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(),"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}		
		
		public void OnSize(int cx, int cy)
		{
			try
			{
				if (kachelform == null)
					return;

				// Sizes are set only when they differ, so a repeated call with the same values
				// does not resize the form.
				if (kachelform.Width != cx || kachelform.Height != cy)
				{
					kachelform.Width = cx;				
					kachelform.Height = cy;	
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(),"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}									
		}		
	}

	/// <summary>
	/// Pairs a window handle with an object; Link marks the pair as used and hands the object back.
	/// </summary>
	public class XmlLinkObj
	{
		public IntPtr handle = IntPtr.Zero;
		public object link_obj = null;	
	
		public bool bLinked = false;

		public XmlLinkObj(IntPtr handle,object obj)
		{
			this.handle = handle;
			link_obj = obj;
		}
	
		public object Link()
		{
			bLinked = true;
			return link_obj;
		}
	}
}
