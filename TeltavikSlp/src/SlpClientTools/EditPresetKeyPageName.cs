using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits the name of one page of a preset keyboard. The caller puts the current name into
	/// textBoxName, clears m_bModified and reads both after the dialog: OK with a name that is
	/// not blank sets m_bModified.
	/// </summary>
	public class EditPresetKeyPageName : FormEx
	{
		/// <summary>The page name edited</summary>
		public TextBox textBoxName;
		/// <summary>True when the user confirmed a name</summary>
		public bool m_bModified = false;
		/// <summary>The preset table the page belongs to</summary>
		public SlpDataTableId m_nTableId;

		public EditPresetKeyPageName()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelName = new LabelTitleEx();
			this.textBoxName = new TextBox();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelName.Text = ResourceManage.GetString("Page Name");
			labelName.Location = new Point(12, 15);
			labelName.Size = new Size(90, 20);
			this.textBoxName.Location = new Point(108, 12);
			this.textBoxName.Size = new Size(200, 21);

			DialogLayout.InitOkCancel(buttonOK, buttonCancel, new Point(80, 50), new Point(180, 50), new EventHandler(this.buttonOK_Click));

			this.Controls.Add(labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(320, 92);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Page Name"));
			this.ResumeLayout(false);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (this.textBoxName.Text.Trim().Length == 0)
			{
				MessageBox.Show(ResourceManage.GetString("Enter a name."), SlpApp.theApp.sSoftName);
				this.textBoxName.Focus();
				return;
			}
			m_bModified = true;
			DialogResult = DialogResult.OK;
		}
	}
}
