/*
 * Label-plus-dropdown list element whose choices come from static tables keyed by an id.
 * SetCmbEntrys fills the tables, which all instances share. SetCmbID first sends GET_CMB_ENTRYS
 * with the id and then loads whatever entries and selected index the tables hold for it. GetCmbX
 * and SetCmbX line the dropdown up after the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace zendador
{
	/// <summary>
	/// Summary description for CtrlListElementCmb.
	/// </summary>
	public class CtrlListElementCmb : System.Windows.Forms.UserControl
	{
		const int iLblTextAbstand = 5;
		private System.Windows.Forms.Label lbl;
		private zendador.Controls.EFComboBox cmb;

        public CtrlListElementCmb()
        {
            this.lbl = new System.Windows.Forms.Label();
            this.cmb = new zendador.Controls.EFComboBox();
            this.SuspendLayout();
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Location = new System.Drawing.Point(0, 3);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(38, 13);
            this.lbl.TabIndex = 0;
            this.lbl.Text = "Name:";
            // 
            // cmb
            // 
            this.cmb.Location = new System.Drawing.Point(63, 0);
            this.cmb.Name = "cmb";
            this.cmb.Size = new System.Drawing.Size(100, 21);
            this.cmb.TabIndex = 1;
            this.cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // CtrlListElementCmb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmb);
            this.Controls.Add(this.lbl);
            this.Name = "CtrlListElementCmb";
            this.Size = new System.Drawing.Size(163, 21);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /**
         * es werden alle einträge festgestellt...
         */
        public static Dictionary<int, string[]> CmbEntrys = new Dictionary<int, string[]>();

        /// <summary>
        /// Initial selected index per id, shared by all instances like CmbEntrys.
        /// </summary>
        private static Dictionary<int, int> CmbSelect = new Dictionary<int, int>();

		public static void SetCmbEntrys( int id, string[] entrys, int select )
		{
            // A repeated id replaces the earlier entries and selection.
            CmbEntrys[id] = entrys;
            CmbSelect[id] = select;
		}

        public int CmbID {get; private set;}

		public void SetCmbID( int id)
		{
		    // The tables are read only after this message, so entries stored for id while it is
		    // handled are already used.
		    ZENDADOR_MSG.Send( ZENDADOR_MSGS.GET_CMB_ENTRYS, id);
            int select = 0;
			if(CmbSelect.ContainsKey(id))
			{
                select = CmbSelect[id];
			}
			// Items are appended without clearing, so a second call adds them again; an unknown id
			// leaves the list empty, and a stored index outside the list makes SelectedIndex
			// throw.
			if(CmbEntrys.ContainsKey(id))
			{
				foreach(string e in CmbEntrys[id])
				{
					this.cmb.Items.Add(e);
				}
				this.cmb.SelectedIndex = select;
			}
		}

        public void SetName(string name)
		{
            this.lbl.Text = name;
		}

        public void SetValue(string val)
		{
			// Unknown values fall back to the first entry; on an empty list that assignment
			// throws.
			if (this.cmb.Items.Contains(val))
			{
				this.cmb.Text = val;
			}
			else
				this.cmb.SelectedIndex = 0;
		}

        public string GetValue()
		{
			return this.cmb.Text;
		}

        public void SetCmbX(int x)
		{
			this.cmb.Location = new System.Drawing.Point(x,0);
			this.cmb.Size = new System.Drawing.Size(this.Width-x,this.cmb.Height);
		}

		public int GetCmbX()
		{
			// Label width plus 5, for example 38 + 5 = 43, for use as the SetCmbX position.
			return this.lbl.Width+iLblTextAbstand;
		}
	}
}
