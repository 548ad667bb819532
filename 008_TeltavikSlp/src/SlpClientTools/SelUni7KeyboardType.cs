using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Asks which keyboard a new preset is made for: the normal (touch) keyboard or the
	/// self-service one. The caller reads m_bIsSelfServe after OK. Used for new UNI-7 presets and
	/// new SR presets, which both come in these two kinds.
	/// </summary>
	public class SelUni7KeyboardType : FormEx
	{
		/// <summary>True when the self-service keyboard was chosen</summary>
		public bool m_bIsSelfServe = false;

		private RadioButtonEx radioTouch;
		private RadioButtonEx radioSelfServe;

		public SelUni7KeyboardType()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.radioTouch = new RadioButtonEx();
			this.radioSelfServe = new RadioButtonEx();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.radioTouch.Text = ResourceManage.GetString("Normal Keyboard");
			this.radioTouch.Location = new Point(20, 16);
			this.radioTouch.Size = new Size(220, 24);
			this.radioTouch.Checked = true;
			this.radioSelfServe.Text = ResourceManage.GetString("Self-Service Keyboard");
			this.radioSelfServe.Location = new Point(20, 46);
			this.radioSelfServe.Size = new Size(220, 24);

			buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			buttonOK.Text = ResourceManage.GetString("OK");
			buttonOK.Location = new Point(40, 86);
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.Text = ResourceManage.GetString("Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(140, 86);

			this.Controls.Add(this.radioTouch);
			this.Controls.Add(this.radioSelfServe);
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
			this.Text = ResourceManage.GetString("Select Keyboard Type");
			this.Load += new EventHandler(this.SelUni7KeyboardType_Load);
			this.ResumeLayout(false);
		}

		private void SelUni7KeyboardType_Load(object sender, EventArgs e)
		{
			this.radioSelfServe.Checked = m_bIsSelfServe;
			this.radioTouch.Checked = !m_bIsSelfServe;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_bIsSelfServe = this.radioSelfServe.Checked;
			DialogResult = DialogResult.OK;
		}
	}
}
