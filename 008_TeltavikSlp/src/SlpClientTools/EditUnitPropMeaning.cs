using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one orientation a label unit property can take (SlpLabelProp.Orientation): its code,
	/// the name shown for it and the orientation it stands for. The caller sets m_OrientValue
	/// before ShowDialog; OK writes the boxes into it and sets m_bIsModify, Cancel leaves it as it
	/// was.
	/// </summary>
	public class EditUnitPropMeaning : FormEx
	{
		/// <summary>The orientation entry edited (set by the caller before ShowDialog)</summary>
		public SlpOrientValue m_OrientValue;

		/// <summary>True when OK wrote the boxes into m_OrientValue</summary>
		public bool m_bIsModify = false;

		private NumTextBox numTextCode;
		private TextBox textName;
		private ComboBoxEx comboOrientation;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditUnitPropMeaning()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelCode = new LabelTitleEx();
			LabelTitleEx labelName = new LabelTitleEx();
			this.numTextCode = new NumTextBox();
			this.textName = new TextBox();
			LabelTitleEx labelOrientation = new LabelTitleEx();
			this.comboOrientation = new ComboBoxEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelCode.Text = ResourceManage.GetString("Value");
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

			labelOrientation.Text = ResourceManage.GetString("Orientation");
			labelOrientation.Location = new Point(12, 75);
			labelOrientation.Size = new Size(100, 20);
			this.comboOrientation.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboOrientation.Items.Add(ResourceManage.GetString("Horizontal"));
			this.comboOrientation.Items.Add(ResourceManage.GetString("Vertical"));
			this.comboOrientation.Location = new Point(120, 72);
			this.comboOrientation.Size = new Size(120, 21);
			this.comboOrientation.TabIndex = 2;

			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.Text = ResourceManage.GetString("OK");
			this.buttonOK.Location = new Point(120, 110);
			this.buttonOK.Size = new Size(62, 30);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.Text = ResourceManage.GetString("Cancel");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(190, 110);
			this.buttonCancel.Size = new Size(62, 30);
			this.buttonCancel.TabIndex = 4;

			this.ClientSize = new Size(336, 152);
			this.Controls.Add(labelCode);
			this.Controls.Add(this.numTextCode);
			this.Controls.Add(labelName);
			this.Controls.Add(this.textName);
			this.Controls.Add(labelOrientation);
			this.Controls.Add(this.comboOrientation);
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
			this.Text = ResourceManage.GetString("Orientation");
			this.Load += new EventHandler(this.EditUnitPropMeaning_Load);
			this.ResumeLayout(false);
		}

		private void EditUnitPropMeaning_Load(object sender, EventArgs e)
		{
			if (m_OrientValue == null)
			{
				m_OrientValue = new SlpOrientValue();
			}
			this.numTextCode.NumValue = m_OrientValue.m_nValue;
			this.textName.Text = m_OrientValue.m_sName;
			this.comboOrientation.SelectedIndex = (m_OrientValue.m_nOrientation == Teltavik.Slp.ScaleDb.Orientation.Vertical) ? 1 : 0;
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
			m_OrientValue.m_nValue = nCode;
			m_OrientValue.m_nOrientation = (this.comboOrientation.SelectedIndex == 1) ? Teltavik.Slp.ScaleDb.Orientation.Vertical : Teltavik.Slp.ScaleDb.Orientation.Horizontal;
			// Without a name of its own the entry is named after its orientation.
			m_OrientValue.m_sName = (this.textName.Text.Trim().Length > 0) ? this.textName.Text.Trim() : this.comboOrientation.Text;
			m_bIsModify = true;
			this.DialogResult = DialogResult.OK;
		}
	}
}
