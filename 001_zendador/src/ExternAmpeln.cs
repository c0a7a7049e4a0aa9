/*
 * Shows up to six AmpelKnr controls read from a tab-separated text file and lays them out in one
 * or two rows inside a panel. OnRefreshButtonClick reads the file with the chosen encoding and
 * fills one slot per nonblank line. It then clears unused slots, records the file's write time and
 * rebuilds the layout. SaveXmlData and LoadXmlData keep the path, encoding, per-slot values and a
 * bit mask of sign-inversion flags as attributes. DoLinking triggers a refresh, and printing draws
 * each control at its bounds offset into the page rectangle.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace zendador
{
	/// <summary>
	/// Summary description for ExternAmpeln.
	/// </summary>
	public class ExternAmpeln : zendador_wnd
	{
		public FileInfo file;
		public int encoding_id;
		/// <summary>
		/// Filled slots come first: refresh fills from 0 upward, saving stops at the first null and
		/// layout indexes from 0.
		/// </summary>
		public AmpelKnr[] ampeln = new AmpelKnr[6];

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnl;

		public ExternAmpeln() 
			: base(ZENDADOR_CTRLS.EXTERN_AMPELN, null)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public override bool ShowRefreshButton()
		{
			return true;
		}
		public override WndPropCtrl GetPropCtrl(out bool sizeable, out int unique_id)
		{
			unique_id = 1;
			sizeable = false;
			return new ExternAmpeln_Prop();
		}
		public override void OnRefreshButtonClick(bool bSendRefreshMessage)
		{
			// Nothing happens when no path is set or the file no longer exists.
			if (file == null || !file.Exists)
			{
				return;
			}
			StreamReader sr = new StreamReader(file.FullName, Encodings.GetEncoding(encoding_id));
			int pos = 0;
			string line;
			while ((line = sr.ReadLine()) != null)
			{
				// Lines past the sixth nonblank one are ignored; blank lines take no slot.
				if (pos >= this.ampeln.Length)
				{
					break;
				}
				if (line.Length == 0)
				{
					continue;
				}
				if (ampeln[pos] == null)
				{
					ampeln[pos] = new AmpelKnr();
				}
				// Columns are 0 knr text, 1 value, 2 gg and 3 gr; extra columns are ignored, and
				// missing ones leave an existing slot's fields as they were.
				string[] array = line.Split(Const.tabulator_split);
				for (int i = 0; i < array.Length && i < 4; ++i)
				{
					decimal erg;
					if (!decimal.TryParse(array[i], out erg))
					{
						// An unparsable column becomes 0.0 (zero with one decimal place); column 0
						// is taken as text and never uses it.
						erg = new decimal(0, 0, 0, false, 1);
					}

					switch(i)
					{
						case 0:
							ampeln[pos].SetKnr(array[i]);
							break;
						case 1:
							ampeln[pos].ampel.SetWert(erg);
							break;
						case 2:
							ampeln[pos].ampel.gg = erg;
							break;
						case 3:
							ampeln[pos].ampel.gr = erg;
							break;
					}
				}
				pos++;
			}
			// Slots past the last line read are cleared, so a shorter file drops controls left
			// from an earlier refresh.
			for(;pos < ampeln.Length; ++pos)
				ampeln[pos] = null;
			sr.Close();
			// A new FileInfo is made so LastWriteTime is read fresh rather than from the old
			// object's cached state.
			file = new FileInfo(file.FullName);
			SetLastAktualisierung(file.LastWriteTime);
			SetAmpelLayout();
			base.OnRefreshButtonClick (bSendRefreshMessage);
		}

		public void SetAmpelLayout()
		{
			this.pnl.Controls.Clear();
			int len = 0;
			for(int i = 0; i < ampeln.Length; ++i)
				if (ampeln[i] != null)
					++len;
			Rectangle[] r = new Rectangle[6];
			bool horizontal = this.pnl.Width > this.pnl.Height;
			// x is the count in the first row (at most 3), y the number of rows and dozen the
			// count in the second row. len 5 gives x 3, y 2, dozen 2; len 6 gives dozen 3 because
			// 6 % 3 is 0; len 2 gives x 2, y 1, dozen 0.
			int x = len > 3 ? 3 : len;
			int y = len > 3 ? 2 : len > 0 ? 1 : 0;
			int dozen = y > 1 ? len % 3 : 0;
			if (len == 6)
				dozen = 3;
			// In a wide panel the rows run left to right, with the second at half height; in a
			// tall panel they become columns, the second at half width.
			if (horizontal)
			{
				for (int i = 0; i < x; ++i)
				{
					// With a 360-pixel-wide panel and x 3, the controls sit at 0, 120 and 240,
					// each 120 wide.
					ampeln[i].Location = new Point(this.pnl.Width / x * i, 0);
					ampeln[i].Width = this.pnl.Width / x;
					ampeln[i].Height = this.pnl.Height / y;
					this.pnl.Controls.Add(ampeln[i]);
				}
			}
			else
			{
				for (int i = 0; i < x; ++i)
				{
					ampeln[i].Location = new Point(0, this.pnl.Height / x * i);
					ampeln[i].Width = this.pnl.Width / y;
					ampeln[i].Height = this.pnl.Height / x;
					this.pnl.Controls.Add(ampeln[i]);
				}
			}
			if (horizontal)
			{
				for (int i = 0; i < dozen; ++i)
				{
					ampeln[i + x].Location = new Point(this.pnl.Width / x * i, this.pnl.Height / 2);
					ampeln[i + x].Width = this.pnl.Width / x;
					ampeln[i + x].Height = this.pnl.Height / y;
					this.pnl.Controls.Add(ampeln[i + x]);
				}
			}
			else
			{
				for (int i = 0; i < dozen; ++i)
				{
					ampeln[i + x].Location = new Point(this.pnl.Width / 2, this.pnl.Height / x * i);
					ampeln[i + x].Width = this.pnl.Width / y;
					ampeln[i + x].Height = this.pnl.Height / x;
					this.pnl.Controls.Add(ampeln[i + x]);
				}
			}
		}
		#region persistence
		public override bool SaveXmlData(XmlDocument doc, XmlElement data)
		{
			if (!base.SaveXmlData (doc, data))
			{
				return false;
			}
			data.SetAttribute("path", file == null ? string.Empty : file.FullName);
			data.SetAttribute("encoding", encoding_id.ToString());
			for (int i = 0; i < ampeln.Length; ++i)
			{
				// Saving stops at the first empty slot, so attribute suffixes match slot numbers.
				if (ampeln[i] == null) break;
				data.SetAttribute("knr" + i.ToString(), ampeln[i].knr);
				data.SetAttribute("gwert" + i.ToString(), ampeln[i].ampel.gg.ToString());
				data.SetAttribute("rwert" + i.ToString(), ampeln[i].ampel.gr.ToString());
				data.SetAttribute("wert" + i.ToString(), ampeln[i].ampel.GetWert().ToString());
			}
			// Bit i (value 2^i) is set when slot i inverts its sign; slots 0 and 2 give 5.
			int flags = 0;
			if (this.ampeln[0] != null && this.ampeln[0].ampel.GetVorzeichenUmkehren())
			{
				flags += 1;
			}
			if (this.ampeln[1] != null && this.ampeln[1].ampel.GetVorzeichenUmkehren())
			{
				flags += 2;
			}
			if (this.ampeln[2] != null && this.ampeln[2].ampel.GetVorzeichenUmkehren())
			{
				flags += 4;
			}
			if (this.ampeln[3] != null && this.ampeln[3].ampel.GetVorzeichenUmkehren())
			{
				flags += 8;
			}
			if (this.ampeln[4] != null && this.ampeln[4].ampel.GetVorzeichenUmkehren())
			{
				flags += 16;
			}
			if (this.ampeln[5] != null && this.ampeln[5].ampel.GetVorzeichenUmkehren())
			{
				flags += 32;
			}

			data.SetAttribute("vorz_umkehr_flags", flags.ToString());
			return true;
		}
		public override zendador_wnd LoadXmlData(XmlDocument doc, XmlNode data, IZendadorProxy zendadorProxy)
		{
			base.LoadXmlData(doc, data, zendadorProxy);
			foreach (XmlAttribute a in data.Attributes)
				if (a.Name.CompareTo("path") == 0)
				{
					if (a.Value.Length > 0)
					{
						file = new FileInfo(a.Value);
					}
				}
				else if (a.Name.CompareTo("encoding") == 0)
				{
					encoding_id = int.Parse(a.Value);
				}
				else if (a.Name.StartsWith("knr"))
				{
					// The slot number is the suffix after the prefix, so gwert3 targets slot 3;
					// the slot is created on first mention.
					int nr = int.Parse(a.Name.Substring("knr".Length));
					if (ampeln[nr] == null)
					{
						ampeln[nr] = new AmpelKnr();
					}
					this.ampeln[nr].SetKnr(a.Value);
				}
				else if (a.Name.StartsWith("gwert"))
				{
					int nr = int.Parse(a.Name.Substring("gwert".Length));
					if (this.ampeln[nr] == null)
					{
						this.ampeln[nr] = new AmpelKnr();
					}
					this.ampeln[nr].ampel.gg = decimal.Parse(a.Value);
				}
				else if (a.Name.StartsWith("rwert"))
				{
					int nr = int.Parse(a.Name.Substring("rwert".Length));
					if (this.ampeln[nr] == null)
					{
						this.ampeln[nr] = new AmpelKnr();
					}
					this.ampeln[nr].ampel.gr = decimal.Parse(a.Value);
				}
				else if (a.Name.StartsWith("wert"))
				{
					int nr = int.Parse(a.Name.Substring("wert".Length));
					if (this.ampeln[nr] == null)
					{
						this.ampeln[nr] = new AmpelKnr();
					}
					this.ampeln[nr].ampel.SetWert(decimal.Parse(a.Value));
				}
				else if (a.Name.CompareTo("vorz_umkehr_flags") == 0)
				{
					int flags = int.Parse(a.Value);
					// pot doubles per slot, so flags 5 inverts slots 0 and 2, provided those slots
					// already exist when this attribute is read.
					int pot = 1;
					for (int i = 0; i < ampeln.Length; ++i)
					{
						if (this.ampeln[i] != null && (flags & pot) == pot)
						{
							this.ampeln[i].ampel.SetVorzeichenUmkehren(true);
						}
						pot *= 2;
					}
				}
			return this;
		}
		#endregion

		public override void DoLinking(ArrayList linking)
		{
			base.DoLinking(linking);
			// The file is read right after linking, with the refresh message sent.
			OnRefreshButtonClick(true);
		}


		#region Designer
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnl = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// pnl
			// 
			this.pnl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnl.Location = new System.Drawing.Point(3, 36);
			this.pnl.Name = "pnl";
			this.pnl.Size = new System.Drawing.Size(359, 282);
			this.pnl.TabIndex = 8;
			this.pnl.SizeChanged += new System.EventHandler(this.pnl_SizeChanged);
			// 
			// ExternAmpeln
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnl);
			this.Name = "ExternAmpeln";
			this.Controls.SetChildIndex(this.lblTitle, 0);
			this.Controls.SetChildIndex(this.pnl, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#endregion

		private void pnl_SizeChanged(object sender, EventArgs e)
		{
			// Each panel resize recomputes the layout from the current slots.
			SetAmpelLayout();
		}


		public override Bitmap ToBitmap(Size sz)
		{
			// This window produces no bitmap and returns null.
			return null;
		}

		public override void DrawIt(ref Rectangle sz, Graphics g, ref bool bHasMorePages)
		{
			base.DrawIt(ref sz, g, ref bHasMorePages);
			this.SetTmpSize(sz.Size);
			// Bounds are read after SetTmpSize(sz.Size) and shifted by the print rectangle's
			// top-left corner; ResetSize runs once all controls are drawn.
			for (int i = 0; i < this.ampeln.Length; ++i)
			{
				if (this.ampeln[i] != null)
				{
					Rectangle r = this.ampeln[i].Bounds;
					r.Offset(sz.Left, sz.Top);

					this.ampeln[i].Draw(g, r, true);
				}
			}
			ResetSize();
		}

	}
}
