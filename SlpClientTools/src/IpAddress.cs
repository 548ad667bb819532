/*
 * Edits an IPv4-style address as four NumTextBox octets separated by dot labels. Values over 255
 * reset to 0, and a full three-character octet moves focus to the next box. Text joins the four
 * boxes with dots or splits a dotted string back into them.
 */
using System;
using System.Drawing;
using System.Windows.Forms; 

namespace Teltavik.Slp.SlpClientTools
{
	public class IpAddress: System.Windows.Forms.UserControl
	{
		
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
		private NumTextBox textIP0;
		private NumTextBox textIP1;
		private NumTextBox textIP3;
		private NumTextBox textIP2;
		private System.ComponentModel.Container componentsSet;

		#region Windows Forms Designer generated code.
		public IpAddress()
		{
			InitializeComponent();

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if(componentsSet != null) {
					componentsSet.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.textIP0 = new NumTextBox();
			this.textIP1 = new NumTextBox();
			this.textIP3 = new NumTextBox();
			this.textIP2 = new NumTextBox();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();

			this.SuspendLayout();
			this.textIP0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textIP0.Location = new System.Drawing.Point(0, 0);
			this.textIP0.MaxLength = 3;
			this.textIP0.Name = "textIP0";
			this.textIP0.NumValue = 0;
			this.textIP0.Size = new System.Drawing.Size(42, 21);
			this.textIP0.TabIndex = 0;
			this.textIP0.Text = "0";
			this.textIP0.TextChanged += new System.EventHandler(this.textIP0_TextChanged);
			this.textIP0.Enter += new System.EventHandler(this.Text_Enter);

			this.textIP1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textIP1.Location = new System.Drawing.Point(52, 0);
			this.textIP1.MaxLength = 3;
			this.textIP1.Name = "textIP1";
			this.textIP1.NumValue = 0;
			this.textIP1.Size = new System.Drawing.Size(42, 21);
			this.textIP1.TabIndex = 1;
			this.textIP1.Text = "0";
			this.textIP1.TextChanged += new System.EventHandler(this.textIP1_TextChanged);
			this.textIP1.Enter += new System.EventHandler(this.Text_Enter);

			this.textIP3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textIP3.Location = new System.Drawing.Point(156, 0);
			this.textIP3.MaxLength = 3;
			this.textIP3.Name = "textIP3";
			this.textIP3.NumValue = 0;
			this.textIP3.Size = new System.Drawing.Size(42, 21);
			this.textIP3.TabIndex = 3;
			this.textIP3.Text = "0";
			this.textIP3.TextChanged += new System.EventHandler(this.textIP3_TextChanged);
			this.textIP3.Enter += new System.EventHandler(this.Text_Enter);

			this.textIP2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textIP2.Location = new System.Drawing.Point(104, 0);
			this.textIP2.MaxLength = 3;
			this.textIP2.Name = "textIP2";
			this.textIP2.NumValue = 0;
			this.textIP2.Size = new System.Drawing.Size(42, 21);
			this.textIP2.TabIndex = 2;
			this.textIP2.Text = "0";
			this.textIP2.TextChanged += new System.EventHandler(this.textIP2_TextChanged);
			this.textIP2.Enter += new System.EventHandler(this.Text_Enter);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(44, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(8, 15);
			this.label1.TabIndex = 4;
			this.label1.Text = ".";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(96, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(8, 15);
			this.label2.TabIndex = 5;
			this.label2.Text = ".";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(148, 5);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(8, 15);
			this.label3.TabIndex = 6;
			this.label3.Text = ".";
            // 
            // IpAddress
            // 
            this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textIP3);
			this.Controls.Add(this.textIP2);
			this.Controls.Add(this.textIP1);
			this.Controls.Add(this.textIP0);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Name = "IpAddress";
			this.Size = new System.Drawing.Size(200, 22);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void textIP0_TextChanged(object sender, System.EventArgs e)
		{
			// Returning after the reset keeps focus in this box, so typing 300 leaves it at 0
			// instead of jumping ahead.
			if(textIP0.NumValue > 255)
			{
				textIP0.NumValue = 0;
				return;
			}
			if(textIP0.Text.Length == 3)
				textIP1.Focus();
		}

		private void textIP1_TextChanged(object sender, System.EventArgs e)
		{
			if(textIP1.NumValue > 255)
			{
				textIP1.NumValue = 0;
				return;
			}
			if(textIP1.Text.Length == 3)
				textIP2.Focus();
		}

		private void textIP2_TextChanged(object sender, System.EventArgs e)
		{
			if(textIP2.NumValue > 255)
			{
				textIP2.NumValue = 0;
				return;
			}
			if(textIP2.Text.Length == 3)
				textIP3.Focus();
		}

		/// <summary>
		/// Selecting everything on entry lets typing replace the old octet within MaxLength 3.
		/// </summary>
		private void Text_Enter(object sender, System.EventArgs e)
		{
			((TextBox)sender).SelectAll();
		}

		private void textIP3_TextChanged(object sender, System.EventArgs e)
		{
			// The last octet has no next box, so it only resets.
			if(textIP3.NumValue > 255)
				textIP3.NumValue = 0;				
		}
		 
		[System.ComponentModel.Browsable(false)]
		public override string Text
		{
			get{return (textIP0.Text.Trim() + "."
			+ textIP1.Text.Trim() + "."
			+ textIP2.Text.Trim() + "."
			+ textIP3.Text.Trim());}
			set{
				string[] ips;
				char[] splitchar = {'.'};
				// A null value, or fewer than four parts such as "10.0", throws and clears every
				// box. Parts past the fourth are ignored.
				try{
					ips = value.Split(splitchar);
					textIP0.Text = ips[0];
					textIP1.Text = ips[1];
					textIP2.Text = ips[2];
					textIP3.Text = ips[3];
				}
				catch{
					textIP0.Text = "";
					textIP1.Text = "";
					textIP2.Text = "";
					textIP3.Text = "";
				}
			}
		}
		 
		 
	}
}
