using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The About box: the program's name, version and copyright. m_nOpenForm tells which program
	/// part opened it: 0 the setup utility, any other value the main program.
	/// </summary>
	public class AboutSetupUtil : FormEx
	{
		/// <summary>Which program part opened the box: 0 the setup utility, otherwise the main program</summary>
		public int m_nOpenForm = 0;

		private LabelEx labelProduct;
		private LabelEx labelVersion;
		private LabelEx labelCopyright;
		private ButtonEx buttonOK;

		public AboutSetupUtil()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelProduct = new LabelEx();
			this.labelVersion = new LabelEx();
			this.labelCopyright = new LabelEx();
			this.buttonOK = new ButtonEx();
			this.SuspendLayout();

			this.labelProduct.Font = new Font("Tahoma", 12F, FontStyle.Bold);
			this.labelProduct.Location = new Point(16, 16);
			this.labelProduct.Size = new Size(330, 26);
			this.labelVersion.Location = new Point(16, 50);
			this.labelVersion.Size = new Size(330, 20);
			this.labelCopyright.Location = new Point(16, 76);
			this.labelCopyright.Size = new Size(330, 20);

			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.Text = ResourceManage.GetString("OK");
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(284, 110);
			this.buttonOK.Size = new Size(62, 30);
			this.buttonOK.TabIndex = 0;

			this.ClientSize = new Size(362, 152);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.buttonOK);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			DialogLayout.SetDialogFrame(this, null);
			this.Load += new EventHandler(this.AboutSetupUtil_Load);
			this.ResumeLayout(false);
		}

		private void AboutSetupUtil_Load(object sender, EventArgs e)
		{
			// The same name serves as the big label and, after the localized "About", as the
			// window caption.
			string sProduct = (m_nOpenForm == 0)
				? SlpApp.theApp.sSoftName + " " + ResourceManage.GetString("Setup Utility")
				: SlpApp.theApp.sSoftName;
			this.Text = ResourceManage.GetString("About") + " " + sProduct;
			this.labelProduct.Text = sProduct;

			Assembly assembly = typeof(AboutSetupUtil).Assembly;
			this.labelVersion.Text = ResourceManage.GetString("Version") + " " + assembly.GetName().Version.ToString();
			object[] aCopyrights = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			this.labelCopyright.Text = (aCopyrights.Length > 0) ? ((AssemblyCopyrightAttribute)aCopyrights[0]).Copyright : string.Empty;
		}
	}
}
