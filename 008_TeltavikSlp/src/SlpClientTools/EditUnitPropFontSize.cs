using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one font size a label unit property can take (SlpLabelProp.FontSize): the size and
	/// the name shown for it. The caller sets m_FontValue before ShowDialog; OK writes the boxes
	/// into it and sets m_bIsModify, Cancel leaves it as it was.
	/// </summary>
	public class EditUnitPropFontSize : FormEx
	{
		/// <summary>The font size edited (set by the caller before ShowDialog)</summary>
		public SlpFontValue m_FontValue;

		/// <summary>True when OK wrote the boxes into m_FontValue</summary>
		public bool m_bIsModify = false;

		private NumTextBox numTextSize;
		private TextBox textName;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditUnitPropFontSize()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelSize = new LabelTitleEx();
			LabelTitleEx labelName = new LabelTitleEx();
			this.numTextSize = new NumTextBox();
			this.textName = new TextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelSize.Text = ResourceManage.GetString("Font Size");
			labelSize.Location = new Point(12, 15);
			labelSize.Size = new Size(100, 20);
			this.numTextSize.Location = new Point(120, 12);
			this.numTextSize.Size = new Size(80, 21);
			this.numTextSize.m_nMinValue = 1;
			this.numTextSize.m_nMaxValue = 999;
			this.numTextSize.TabIndex = 0;

			labelName.Text = ResourceManage.GetString("Name");
			labelName.Location = new Point(12, 45);
			labelName.Size = new Size(100, 20);
			this.textName.Location = new Point(120, 42);
			this.textName.Size = new Size(200, 21);
			this.textName.MaxLength = 40;
			this.textName.TabIndex = 1;

			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.Text = ResourceManage.GetString("OK");
			this.buttonOK.Location = new Point(120, 80);
			this.buttonOK.Size = new Size(62, 30);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.Text = ResourceManage.GetString("Cancel");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(190, 80);
			this.buttonCancel.Size = new Size(62, 30);
			this.buttonCancel.TabIndex = 3;

			this.ClientSize = new Size(336, 122);
			this.Controls.Add(labelSize);
			this.Controls.Add(this.numTextSize);
			this.Controls.Add(labelName);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString("Font Size");
			this.Load += new EventHandler(this.EditUnitPropFontSize_Load);
			this.ResumeLayout(false);
		}

		private void EditUnitPropFontSize_Load(object sender, EventArgs e)
		{
			if (m_FontValue == null)
			{
				m_FontValue = new SlpFontValue();
			}
			this.numTextSize.NumValue = m_FontValue.m_nValue;
			this.textName.Text = m_FontValue.m_sName;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			int nSize = this.numTextSize.NumValue;
			if (nSize < this.numTextSize.m_nMinValue || nSize > this.numTextSize.m_nMaxValue)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgInvalidValue"), this.Text);
				this.numTextSize.Focus();
				return;
			}
			m_FontValue.m_nValue = nSize;
			// Without a name of its own the size is shown by its number.
			m_FontValue.m_sName = (this.textName.Text.Trim().Length > 0) ? this.textName.Text.Trim() : nSize.ToString();
			m_bIsModify = true;
			this.DialogResult = DialogResult.OK;
		}
	}
}
