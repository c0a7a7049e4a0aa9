/*
 * Label-plus-number list element whose value is set as an int, bounded by SetMinValue and
 * SetMaxValue, and read back as text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace zendador
{
	/// <summary>
	/// Summary description for CtrlListElementNum.
	/// </summary>
	public class CtrlListElementNum : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		const int iLblTextAbstand = 5;
		private zendador.Controls.EFTextBox txt;
		private System.Windows.Forms.Label lbl;
		private zendador.Controls.EFNumericUpDown num;
		private int iValidationID = -1;

		public CtrlListElementNum()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void SetName(string name)
		{
			this.lbl.Text = name;
		}

		public void SetValue(int val)
		{
			// NumericUpDown throws when val lies outside Minimum..Maximum, so the bounds have to
			// be set first.
			this.num.Value = val;
		}

        public void SetMinValue(int min)
		{
            this.num.Minimum = min;
		}

        public void SetMaxValue(int max)
        {
            this.num.Maximum = max;
        }

        public string GetValue()
		{
            // The decimal value is cut to an int and returned as text, so 42 becomes "42".
            return ((int)this.num.Value).ToString();
		}

		public void SetTxtX(int x)
		{
			this.num.Location = new System.Drawing.Point(x,0);
			// Height is taken from the zero-width txt box rather than from num.
			this.num.Size = new System.Drawing.Size(this.Width-x,this.txt.Height);
		}

		public int GetTxtX()
		{
			// Label width plus 5, for use as the SetTxtX position.
			return this.lbl.Width+iLblTextAbstand;
		}

		public void SetValidationID(int id)
		{
			iValidationID = id;
		}

		private bool Validate(string val)
		{
			return true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.txt = new zendador.Controls.EFTextBox();
            this.lbl = new System.Windows.Forms.Label();
            this.num = new zendador.Controls.EFNumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.num)).BeginInit();
            this.SuspendLayout();
            // 
            // txt
            // 
            this.txt.Location = new System.Drawing.Point(63, 0);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(0, 20);
            this.txt.TabIndex = 3;
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Location = new System.Drawing.Point(0, 3);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(38, 13);
            this.lbl.TabIndex = 2;
            this.lbl.Text = "Name:";
            // 
            // num
            // 
            this.num.Location = new System.Drawing.Point(63, 0);
            this.num.Name = "num";
            this.num.Size = new System.Drawing.Size(100, 20);
            this.num.TabIndex = 4;
            // 
            // CtrlListElementNum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.num);
            this.Controls.Add(this.txt);
            this.Controls.Add(this.lbl);
            this.Name = "CtrlListElementNum";
            this.Size = new System.Drawing.Size(163, 20);
            ((System.ComponentModel.ISupportInitialize)(this.num)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
