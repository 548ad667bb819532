using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Asks how many pages the self-service keyboard of a new UNI-3 preset has: one or two. The
	/// caller sets SeflKeyboardPages to the stored page count before showing it and reads
	/// SeflKeyboardPages and Is2PageSelfKeyboard after OK.
	/// </summary>
	public class SelUni3SelfKeyboardType : FormEx
	{
		/// <summary>Page count of a two-page self-service keyboard</summary>
		private const int TWO_PAGES = 2;

		private int m_nPages = TWO_PAGES;
		private RadioButtonEx radioOnePage;
		private RadioButtonEx radioTwoPages;

		public SelUni3SelfKeyboardType()
		{
			InitializeComponent();
		}

		/// <summary>The page count of the self-service keyboard (1 or 2)</summary>
		public int SeflKeyboardPages
		{
			get { return m_nPages; }
			set { m_nPages = value; }
		}

		/// <summary>True when the self-service keyboard has two pages</summary>
		public bool Is2PageSelfKeyboard
		{
			get { return m_nPages == TWO_PAGES; }
		}

		private void InitializeComponent()
		{
			this.radioOnePage = new RadioButtonEx();
			this.radioTwoPages = new RadioButtonEx();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.radioOnePage.Text = ResourceManage.GetString("One Page");
			this.radioOnePage.Location = new Point(20, 16);
			this.radioOnePage.Size = new Size(220, 24);
			this.radioTwoPages.Text = ResourceManage.GetString("Two Pages");
			this.radioTwoPages.Location = new Point(20, 46);
			this.radioTwoPages.Size = new Size(220, 24);

			buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			buttonOK.Text = ResourceManage.GetString("OK");
			buttonOK.Location = new Point(40, 86);
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.Text = ResourceManage.GetString("Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(140, 86);

			this.Controls.Add(this.radioOnePage);
			this.Controls.Add(this.radioTwoPages);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(260, 130);
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString("Self-Service Keyboard");
			this.Load += new EventHandler(this.SelUni3SelfKeyboardType_Load);
			this.ResumeLayout(false);
		}

		private void SelUni3SelfKeyboardType_Load(object sender, EventArgs e)
		{
			this.radioTwoPages.Checked = Is2PageSelfKeyboard;
			this.radioOnePage.Checked = !Is2PageSelfKeyboard;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_nPages = this.radioTwoPages.Checked ? TWO_PAGES : 1;
			DialogResult = DialogResult.OK;
		}
	}
}
