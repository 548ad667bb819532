using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Names a group (m_nType 0) or a page (m_nType 1) of a Net4 preset location. For a group
	/// the dialog also shows its number, which can be chosen only for a new group
	/// (m_bIsNewFlag); a number already in m_dicGroup names that group again. A group name used
	/// by another group of m_dicGroup is refused. The caller reads m_sName and m_nGroupNo after OK.
	/// </summary>
	public class EditNet4GroupPageName : FormEx
	{
		/// <summary>0: a group name, 1: a page name</summary>
		public int m_nType = 0;
		/// <summary>The name edited</summary>
		public string m_sName = string.Empty;
		/// <summary>The group's number (groups only)</summary>
		public int m_nGroupNo = 1;
		/// <summary>True for a new group, whose number can be chosen</summary>
		public bool m_bIsNewFlag = true;
		/// <summary>The location's groups by number, to check the name against (may be null)</summary>
		public SortedDictionary<int, string> m_dicGroup = null;

		/// <summary>Highest group number</summary>
		private const int MAX_GROUP_NO = 99;

		private LabelTitleEx labelNo;
		private NumericUpDown numericGroupNo;
		private LabelTitleEx labelName;
		private TextBox textBoxName;

		public EditNet4GroupPageName()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelNo = new LabelTitleEx();
			this.numericGroupNo = new NumericUpDown();
			this.labelName = new LabelTitleEx();
			this.textBoxName = new TextBox();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.labelNo.Text = ResourceManage.GetString("No");
			this.labelNo.Location = new Point(12, 15);
			this.labelNo.Size = new Size(90, 20);
			this.numericGroupNo.Location = new Point(108, 12);
			this.numericGroupNo.Size = new Size(70, 21);
			this.numericGroupNo.Minimum = 1;
			this.numericGroupNo.Maximum = MAX_GROUP_NO;
			this.labelName.Text = ResourceManage.GetString("Name");
			this.labelName.Location = new Point(12, 45);
			this.labelName.Size = new Size(90, 20);
			this.textBoxName.Location = new Point(108, 42);
			this.textBoxName.Size = new Size(200, 21);

			DialogLayout.InitOkCancel(buttonOK, buttonCancel, new Point(80, 80), new Point(180, 80), new EventHandler(this.buttonOK_Click));

			this.Controls.Add(this.labelNo);
			this.Controls.Add(this.numericGroupNo);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(320, 122);
			DialogLayout.SetDialogFrame(this, null);
			this.Load += new EventHandler(this.EditNet4GroupPageName_Load);
			this.ResumeLayout(false);
		}

		private void EditNet4GroupPageName_Load(object sender, EventArgs e)
		{
			bool bIsGroup = (m_nType == 0);
			this.Text = ResourceManage.GetString(bIsGroup ? "Preset Group Name" : "Preset Page Name");
			this.labelNo.Visible = bIsGroup;
			this.numericGroupNo.Visible = bIsGroup;
			this.numericGroupNo.Enabled = m_bIsNewFlag;
			this.numericGroupNo.Value = Math.Max(1, Math.Min(MAX_GROUP_NO, m_nGroupNo));
			this.textBoxName.Text = m_sName;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			string sName = this.textBoxName.Text.Trim();
			if (sName.Length == 0)
			{
				MessageBox.Show(ResourceManage.GetString("Enter a name."), SlpApp.theApp.sSoftName);
				this.textBoxName.Focus();
				return;
			}
			int nGroupNo = (int)this.numericGroupNo.Value;
			if (m_nType == 0 && m_dicGroup != null)
			{
				foreach (KeyValuePair<int, string> group in m_dicGroup)
				{
					if (group.Key != nGroupNo && group.Value == sName)
					{
						MessageBox.Show(ResourceManage.GetString("Another group has this name."), SlpApp.theApp.sSoftName);
						this.textBoxName.Focus();
						return;
					}
				}
				m_nGroupNo = nGroupNo;
			}
			m_sName = sName;
			DialogResult = DialogResult.OK;
		}
	}
}
