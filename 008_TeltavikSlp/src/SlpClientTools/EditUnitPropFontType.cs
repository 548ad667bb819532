using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one font type a label unit property can take (SlpLabelProp.FontType): the font code
	/// and the name shown for it. The caller sets m_FiedTypeValue before ShowDialog; OK writes the boxes
	/// into it and sets m_bIsModify, Cancel leaves it as it was.
	/// </summary>
	public class EditUnitPropFontType : FormEx
	{
		/// <summary>The font type edited (set by the caller before ShowDialog)</summary>
		public SlpFontTypeValue m_FiedTypeValue;

		/// <summary>True when OK wrote the boxes into m_FiedTypeValue</summary>
		public bool m_bIsModify = false;

		private NumTextBox numTextCode;
		private TextBox textName;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditUnitPropFontType()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelCode = new LabelTitleEx();
			LabelTitleEx labelName = new LabelTitleEx();
			this.numTextCode = new NumTextBox();
			this.textName = new TextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelCode.Text = ResourceManage.GetString("Font Code");
			labelCode.Location = new Point(12, 15);
			labelCode.Size = new Size(100, 20);
			this.numTextCode.Location = new Point(120, 12);
			this.numTextCode.Size = new Size(80, 21);
			this.numTextCode.m_nMinValue = 0;
			this.numTextCode.m_nMaxValue = 255;
			this.numTextCode.TabIndex = 0;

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
			this.Controls.Add(labelCode);
			this.Controls.Add(this.numTextCode);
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
			this.Text = ResourceManage.GetString("Font Type");
			this.Load += new EventHandler(this.EditUnitPropFontType_Load);
			this.ResumeLayout(false);
		}

		private void EditUnitPropFontType_Load(object sender, EventArgs e)
		{
			if (m_FiedTypeValue == null)
			{
				m_FiedTypeValue = new SlpFontTypeValue();
			}
			this.numTextCode.NumValue = m_FiedTypeValue.m_nValue;
			this.textName.Text = m_FiedTypeValue.m_sName;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			int nCode = this.numTextCode.NumValue;
			if (nCode < this.numTextCode.m_nMinValue || nCode > this.numTextCode.m_nMaxValue)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgInvalidValue"), this.Text);
				this.numTextCode.Focus();
				return;
			}
			m_FiedTypeValue.m_nValue = nCode;
			// Without a name of its own the font type is shown by its code.
			m_FiedTypeValue.m_sName = (this.textName.Text.Trim().Length > 0) ? this.textName.Text.Trim() : nCode.ToString();
			m_bIsModify = true;
			this.DialogResult = DialogResult.OK;
		}
	}
}
