/*
 * Fills both drop-down lists from the tile function and image enums, pairing each enum number with
 * its display text, then preselects the passed tile's values or the first entries. Selection
 * changes update the image preview and, for new tiles, the text. On OK the chosen numbers and text
 * go into the passed tile or a new KachelInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace velrolor.Kacheln
{
	/// <summary>
	/// Creates a tile or changes one: function, image and text. Kachel holds the result after OK
	/// (the changed tile itself when one was passed) and is null after cancel.
	/// </summary>
	public class EditDlg : Form
	{
		public Global.KachelInfo Kachel;

		private readonly Global.KachelInfo kachelEdit;
		private ComboBox cbFunktion;
		private ComboBox cbBild;
		private TextBox tbText;
		private PictureBox pbBild;
		private Button btnOK;
		private Button btnCancel;

		public EditDlg() : this(null)
		{
		}

		public EditDlg(Global.KachelInfo kachel)
		{
			// Set before any selection, so selecting an existing tile's function keeps its text.
			kachelEdit = kachel;
			InitializeComponent();

			foreach (Kacheln.KachelMenuID id in Enum.GetValues(typeof(Kacheln.KachelMenuID)))
				cbFunktion.Items.Add(new Eintrag((int)id, Global.GetTextForMenuID(id)));
			foreach (KachelImageID id in Enum.GetValues(typeof(KachelImageID)))
				cbBild.Items.Add(new Eintrag((int)id, id.ToString()));

			if (kachel != null)
			{
				this.Text = "Kachel ändern";
				Select(cbFunktion, (int)kachel.id);
				Select(cbBild, kachel.image_id);
				tbText.Text = kachel.text;
			}
			else
			{
				this.Text = "Neue Kachel";
				// Fires cbFunktion_SelectedIndexChanged, which puts the first function's name into
				// the text box.
				cbFunktion.SelectedIndex = 0;
				cbBild.SelectedIndex = 0;
			}
		}

		private class Eintrag
		{
			public int id;
			public string text;
			public Eintrag(int id, string text) { this.id = id; this.text = text; }
			/// <summary>
			/// The combo box shows this text, and the function handler copies it into tbText.
			/// </summary>
			public override string ToString() { return text; }
		}

		/// <summary>
		/// Leaves the selection unchanged when no entry has id, e.g. image id 18, which is no
		/// KachelImageID member.
		/// </summary>
		private static void Select(ComboBox cb, int id)
		{
			foreach (Eintrag e in cb.Items)
			{
				if (e.id == id)
				{
					cb.SelectedItem = e;
					return;
				}
			}
		}

		private void InitializeComponent()
		{
			Label lblFunktion = new Label() { Text = "Funktion:", Location = new Point(12, 15), Size = new Size(70, 17) };
			Label lblBild = new Label() { Text = "Bild:", Location = new Point(12, 45), Size = new Size(70, 17) };
			Label lblText = new Label() { Text = "Text:", Location = new Point(12, 75), Size = new Size(70, 17) };
			cbFunktion = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(88, 12), Size = new Size(220, 21) };
			cbBild = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(88, 42), Size = new Size(220, 21) };
			tbText = new TextBox() { Location = new Point(88, 72), Size = new Size(220, 20) };
			pbBild = new PictureBox() { Location = new Point(320, 12), Size = new Size(80, 80), SizeMode = PictureBoxSizeMode.CenterImage, BorderStyle = BorderStyle.FixedSingle };
			btnOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(244, 110), Size = new Size(75, 23) };
			btnCancel = new Button() { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(325, 110), Size = new Size(75, 23) };

			cbFunktion.SelectedIndexChanged += new EventHandler(this.cbFunktion_SelectedIndexChanged);
			cbBild.SelectedIndexChanged += new EventHandler(this.cbBild_SelectedIndexChanged);
			btnOK.Click += new EventHandler(this.btnOK_Click);

			this.Controls.AddRange(new Control[] { lblFunktion, lblBild, lblText, cbFunktion, cbBild, tbText, pbBild, btnOK, btnCancel });
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
			this.ClientSize = new Size(412, 145);
			this.Font = new Font("Microsoft Sans Serif", 8F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.EditDlg_Load);
		}

		private void EditDlg_Load(object sender, EventArgs e)
		{
			pelsaria.DarkMode.DarkMode.SetDarkMode(this as Control);
		}

		/// <summary>
		/// A new tile takes the function's name as its text until the user types one.
		/// </summary>
		private void cbFunktion_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (kachelEdit == null && cbFunktion.SelectedItem != null)
				tbText.Text = cbFunktion.SelectedItem.ToString();
		}

		private void cbBild_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbBild.SelectedItem != null)
				pbBild.Image = Global.GetImageByID(((Eintrag)cbBild.SelectedItem).id);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			var id = (Kacheln.KachelMenuID)((Eintrag)cbFunktion.SelectedItem).id;
			int image_id = ((Eintrag)cbBild.SelectedItem).id;
			if (kachelEdit != null)
			{
				// Changes the passed object in place instead of copying it.
				kachelEdit.id = id;
				kachelEdit.image_id = image_id;
				kachelEdit.text = tbText.Text;
				Kachel = kachelEdit;
			}
			else
			{
				Kachel = new Global.KachelInfo(id, image_id, tbText.Text);
			}
		}
	}
}
