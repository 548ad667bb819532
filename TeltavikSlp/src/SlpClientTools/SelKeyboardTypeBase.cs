using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// What the keyboard choices of a new preset (BenSelUni3KeyboardType, SelUni3SelfKeyboardType,
	/// SelUni7KeyboardType) share: two choices, the first or the second, with OK and Cancel. The
	/// choice shown first is the caller's (SecondChosen); OK puts the one made back.
	/// </summary>
	public abstract class SelKeyboardTypeBase : FormEx
	{
		private RadioButtonEx radioFirst;
		private RadioButtonEx radioSecond;

		/// <param name="sFirst">String key of the first choice</param>
		/// <param name="sSecond">String key of the second choice</param>
		/// <param name="sTitle">String key of the title</param>
		protected SelKeyboardTypeBase(string sFirst, string sSecond, string sTitle)
		{
			InitializeComponent(sFirst, sSecond, sTitle);
		}

		/// <summary>True when the caller's value is the second choice; OK sets it to the choice made.</summary>
		protected abstract bool SecondChosen { get; set; }

		private void InitializeComponent(string sFirst, string sSecond, string sTitle)
		{
			this.radioFirst = new RadioButtonEx();
			this.radioSecond = new RadioButtonEx();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.radioFirst.Text = ResourceManage.GetString(sFirst);
			this.radioFirst.Location = new Point(20, 16);
			this.radioFirst.Size = new Size(220, 24);
			this.radioSecond.Text = ResourceManage.GetString(sSecond);
			this.radioSecond.Location = new Point(20, 46);
			this.radioSecond.Size = new Size(220, 24);

			DialogLayout.InitOkCancel(buttonOK, buttonCancel, new Point(40, 86), new Point(140, 86), new EventHandler(this.buttonOK_Click));

			this.Controls.Add(this.radioFirst);
			this.Controls.Add(this.radioSecond);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(260, 130);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString(sTitle));
			this.Load += new EventHandler(this.SelKeyboardType_Load);
			this.ResumeLayout(false);
		}

		private void SelKeyboardType_Load(object sender, EventArgs e)
		{
			this.radioSecond.Checked = SecondChosen;
			this.radioFirst.Checked = !this.radioSecond.Checked;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			SecondChosen = this.radioSecond.Checked;
			DialogResult = DialogResult.OK;
		}
	}
}
