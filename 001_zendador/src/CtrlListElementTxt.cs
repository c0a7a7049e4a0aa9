/*
 * Label-plus-text list element whose input is checked through a VALIDATE_INPUT message when a
 * validation id is set. GetValue returns the text only if the check passes, otherwise null.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace zendador
{
	/// <summary>
	/// Summary description for CtrlListEelementTxt.
	/// </summary>
	public class CtrlListElementTxt : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		const int iLblTextAbstand = 5;
		private System.Windows.Forms.Label lbl;
		private zendador.Controls.EFTextBox txt;
		private int iValidationID = -1;

		public CtrlListElementTxt()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void SetName(string name)
		{
			this.lbl.Text = name;
		}

		public void SetValue(string val)
		{
			this.txt.Text = val;
		}

		public string GetValue()
		{
			if (this.Validate(this.txt.Text))
			{
				return this.txt.Text;
			}
			else
				return null;
		}

		public void SetTxtX(int x)
		{
			this.txt.Location = new System.Drawing.Point(x,0);
			this.txt.Size = new System.Drawing.Size(this.Width-x,this.txt.Height);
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
			// A negative id, such as the default -1, means no check, and any text is accepted.
			if (this.iValidationID>=0)
			{
				// The capacity is only an initial size; the request reads "id;text", so id 3 and
				// "abc" give "3;abc".
				StringBuilder b = new StringBuilder( val.Length > 0 ? val.Length + 15 : 15  );
				b.Append(iValidationID);
				b.Append(";");
				b.Append(val);
				ZENDADOR_MSG.Send(ZENDADOR_MSGS.VALIDATE_INPUT,b);
				// The answer is read back from the same builder: non-zero accepts, zero rejects,
				// and text that is not an integer makes int.Parse throw.
				if (int.Parse(b.ToString())!=0)
				{
					return true;
				}
			}
			else
				return true;

			return false;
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
			this.lbl = new System.Windows.Forms.Label();
			this.txt = new zendador.Controls.EFTextBox();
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
			// txt
			// 
			this.txt.Location = new System.Drawing.Point(63, 0);
			this.txt.Name = "txt";
			this.txt.Size = new System.Drawing.Size(100, 20);
			this.txt.TabIndex = 1;
			// 
			// CtrlListEelementTxt
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txt);
			this.Controls.Add(this.lbl);
			this.Name = "CtrlListElementTxt";
			this.Size = new System.Drawing.Size(163, 20);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
