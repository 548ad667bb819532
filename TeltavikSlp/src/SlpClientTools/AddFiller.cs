using System;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Asks for the size of a filler field in a communications layout. The caller may set
	/// m_nFillerSize before ShowDialog to edit an existing filler; after OK it holds the size
	/// entered.
	/// </summary>
	public class AddFiller : FormEx
	{
		/// <summary>
		/// Largest filler size accepted, in characters.
		/// </summary>
		private const int MAX_FILLER_SIZE = 999;

		/// <summary>
		/// Filler size in characters; 1 by default.
		/// </summary>
		public int m_nFillerSize = 1;

		private Label labelSize;
		private NumericUpDown numFillerSize;
		private Button buttonOK;
		private Button buttonCancel;

		public AddFiller()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(this.Controls);
		}

		private void InitializeComponent()
		{
			this.labelSize = new Label();
			this.numFillerSize = new NumericUpDown();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.numFillerSize)).BeginInit();
			this.SuspendLayout();
			//
			// labelSize
			//
			this.labelSize.Location = new Point(12, 16);
			this.labelSize.Name = "labelSize";
			this.labelSize.Size = new Size(100, 20);
			this.labelSize.Text = "Filler Size";
			//
			// numFillerSize
			//
			this.numFillerSize.Location = new Point(120, 14);
			this.numFillerSize.Minimum = 1;
			this.numFillerSize.Maximum = MAX_FILLER_SIZE;
			this.numFillerSize.Name = "numFillerSize";
			this.numFillerSize.Size = new Size(80, 21);
			this.numFillerSize.TabIndex = 0;
			//
			// buttonOK
			//
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(40, 52);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 27);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			//
			// buttonCancel
			//
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(125, 52);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 27);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			//
			// AddFiller
			//
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(216, 92);
			this.Controls.Add(this.labelSize);
			this.Controls.Add(this.numFillerSize);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "AddFiller";
			this.Text = "Add Filler";
			this.Load += new EventHandler(this.AddFiller_Load);
			((System.ComponentModel.ISupportInitialize)(this.numFillerSize)).EndInit();
			this.ResumeLayout(false);
		}

		private void AddFiller_Load(object sender, EventArgs e)
		{
			// A size set by the caller is shown clamped to the accepted range.
			int nSize = Math.Max(1, Math.Min(m_nFillerSize, MAX_FILLER_SIZE));
			numFillerSize.Value = nSize;
			numFillerSize.Select(0, numFillerSize.Text.Length);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_nFillerSize = Convert.ToInt32(numFillerSize.Value);
		}
	}
}
