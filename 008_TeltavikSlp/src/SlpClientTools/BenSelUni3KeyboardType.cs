using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Asks whether a new UNI-3 preset is for the hanging or the bench keyboard. The caller reads
	/// nKeyboardType after OK.
	/// </summary>
	public class BenSelUni3KeyboardType : FormEx
	{
		/// <summary>The keyboard chosen (KT_HANGING or KT_BENCH)</summary>
		public Uni3PresetKbdType nKeyboardType = Uni3PresetKbdType.KT_HANGING;

		private RadioButtonEx radioHanging;
		private RadioButtonEx radioBench;

		public BenSelUni3KeyboardType()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.radioHanging = new RadioButtonEx();
			this.radioBench = new RadioButtonEx();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.radioHanging.Text = ResourceManage.GetString("Hanging Keyboard");
			this.radioHanging.Location = new Point(20, 16);
			this.radioHanging.Size = new Size(220, 24);
			this.radioBench.Text = ResourceManage.GetString("Bench Keyboard");
			this.radioBench.Location = new Point(20, 46);
			this.radioBench.Size = new Size(220, 24);

			buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			buttonOK.Text = ResourceManage.GetString("OK");
			buttonOK.Location = new Point(40, 86);
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.Text = ResourceManage.GetString("Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(140, 86);

			this.Controls.Add(this.radioHanging);
			this.Controls.Add(this.radioBench);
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
			this.Load += new EventHandler(this.BenSelUni3KeyboardType_Load);
			this.ResumeLayout(false);
		}

		private void BenSelUni3KeyboardType_Load(object sender, EventArgs e)
		{
			this.radioBench.Checked = (nKeyboardType == Uni3PresetKbdType.KT_BENCH);
			this.radioHanging.Checked = !this.radioBench.Checked;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			nKeyboardType = this.radioBench.Checked ? Uni3PresetKbdType.KT_BENCH : Uni3PresetKbdType.KT_HANGING;
			DialogResult = DialogResult.OK;
		}
	}
}
