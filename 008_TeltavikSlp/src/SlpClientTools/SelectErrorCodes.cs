using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The error texts: the errors the scales report and the communication errors, each a list
	/// of SlpFieldValue (the error number and its text). The combo above the list chooses which
	/// list is edited; the boxes beside it add, change and delete entries, kept in number order.
	/// The caller sets both lists (locked copies) before ShowDialog; the changes are made in them
	/// and set m_bIsModified, which the caller clears on Cancel and otherwise takes as the sign to
	/// put them back.
	/// </summary>
	public class SelectErrorCodes : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The errors the scales report (SlpFieldValue)</summary>
		public SlpArrayList m_ScaleErrorCodes;

		/// <summary>The communication errors (SlpFieldValue)</summary>
		public SlpArrayList m_CommsErrorCodes;

		/// <summary>True when an entry of either list was added, changed or deleted</summary>
		public bool m_bIsModified = false;

		private ComboBoxEx comboKind;
		private ListViewEx listCodes;
		private NumTextBox numTextCode;
		private TextBox textMessage;
		private ButtonEx buttonAdd;
		private ButtonEx buttonUpdate;
		private ButtonEx buttonDelete;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public SelectErrorCodes()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.comboKind = new ComboBoxEx();
			this.listCodes = new ListViewEx();
			this.numTextCode = new NumTextBox();
			this.textMessage = new TextBox();
			this.buttonAdd = new ButtonEx();
			this.buttonUpdate = new ButtonEx();
			this.buttonDelete = new ButtonEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.comboKind.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboKind.Items.Add(ResourceManage.GetString("Scale Errors"));
			this.comboKind.Items.Add(ResourceManage.GetString("Communication Errors"));
			this.comboKind.Location = new Point(12, 12);
			this.comboKind.Size = new Size(220, 21);
			this.comboKind.TabIndex = 0;
			this.comboKind.SelectedIndexChanged += new EventHandler(this.comboKind_SelectedIndexChanged);
			this.Controls.Add(this.comboKind);

			this.listCodes.View = View.Details;
			this.listCodes.FullRowSelect = true;
			this.listCodes.HideSelection = false;
			this.listCodes.MultiSelect = false;
			this.listCodes.Location = new Point(12, 42);
			this.listCodes.Size = new Size(500, 250);
			this.listCodes.TabIndex = 1;
			this.listCodes.Columns.Add(ResourceManage.GetString("Code"), 70, HorizontalAlignment.Right);
			this.listCodes.Columns.Add(ResourceManage.GetString("Message"), 400, HorizontalAlignment.Left);
			this.listCodes.SelectedIndexChanged += new EventHandler(this.listCodes_SelectedIndexChanged);
			this.Controls.Add(this.listCodes);

			LabelTitleEx labelCode = new LabelTitleEx();
			labelCode.Text = ResourceManage.GetString("Code");
			labelCode.Location = new Point(12, 305);
			labelCode.Size = new Size(80, 20);
			this.numTextCode.Location = new Point(100, 302);
			this.numTextCode.Size = new Size(70, 21);
			this.numTextCode.m_nMinValue = 0;
			this.numTextCode.m_nMaxValue = 99999;
			this.numTextCode.TabIndex = 2;
			LabelTitleEx labelMessage = new LabelTitleEx();
			labelMessage.Text = ResourceManage.GetString("Message");
			labelMessage.Location = new Point(12, 335);
			labelMessage.Size = new Size(80, 20);
			this.textMessage.Location = new Point(100, 332);
			this.textMessage.Size = new Size(412, 21);
			this.textMessage.MaxLength = 100;
			this.textMessage.TabIndex = 3;
			this.Controls.Add(labelCode);
			this.Controls.Add(this.numTextCode);
			this.Controls.Add(labelMessage);
			this.Controls.Add(this.textMessage);

			InitButton(this.buttonAdd, "&Add", ButtonEx.ButtonTypes.Add, 12, 366, 4);
			InitButton(this.buttonUpdate, "&Update", ButtonEx.ButtonTypes.Modify, 82, 366, 5);
			InitButton(this.buttonDelete, "&Delete", ButtonEx.ButtonTypes.Delete, 152, 366, 6);
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			InitButton(this.buttonOK, "OK", ButtonEx.ButtonTypes.OK, 380, 366, 7);
			this.buttonOK.DialogResult = DialogResult.OK;
			InitButton(this.buttonCancel, "Cancel", ButtonEx.ButtonTypes.Cancel, 450, 366, 8);
			this.buttonCancel.DialogResult = DialogResult.Cancel;

			this.ClientSize = new Size(524, 408);
			this.CancelButton = this.buttonCancel;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString("Error Codes");
			this.Load += new EventHandler(this.SelectErrorCodes_Load);
			this.ResumeLayout(false);
		}

		private void InitButton(ButtonEx button, string sText, ButtonEx.ButtonTypes nType, int nX, int nY, int nTabIndex)
		{
			button.ButtonType = nType;
			button.Text = ResourceManage.GetString(sText);
			button.Location = new Point(nX, nY);
			button.Size = new Size(62, 30);
			button.TabIndex = nTabIndex;
			this.Controls.Add(button);
		}

		private void SelectErrorCodes_Load(object sender, EventArgs e)
		{
			if (m_ScaleErrorCodes == null)
			{
				m_ScaleErrorCodes = new SlpArrayList();
			}
			if (m_CommsErrorCodes == null)
			{
				m_CommsErrorCodes = new SlpArrayList();
			}
			this.comboKind.SelectedIndex = 0;
		}

		/// <summary>The list the combo chooses</summary>
		private SlpArrayList Codes
		{
			get { return (this.comboKind.SelectedIndex == 1) ? m_CommsErrorCodes : m_ScaleErrorCodes; }
		}

		private void comboKind_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshList(0);
		}

		private void RefreshList(int nSelect)
		{
			this.listCodes.BeginUpdate();
			this.listCodes.Items.Clear();
			foreach (SlpFieldValue code in Codes)
			{
				ListViewItem item = new ListViewItem(new string[] { code.m_nValue.ToString(), code.m_sName });
				item.Tag = code;
				this.listCodes.Items.Add(item);
			}
			this.listCodes.EndUpdate();
			if (nSelect >= 0 && nSelect < this.listCodes.Items.Count)
			{
				this.listCodes.Items[nSelect].Selected = true;
				this.listCodes.EnsureVisible(nSelect);
			}
			ShowSelected();
		}

		private SlpFieldValue SelectedCode
		{
			get
			{
				return (this.listCodes.SelectedItems.Count > 0) ? (SlpFieldValue)this.listCodes.SelectedItems[0].Tag : null;
			}
		}

		private void ShowSelected()
		{
			SlpFieldValue code = SelectedCode;
			if (code != null)
			{
				this.numTextCode.NumValue = code.m_nValue;
				this.textMessage.Text = code.m_sName;
			}
			this.buttonUpdate.Enabled = code != null;
			this.buttonDelete.Enabled = code != null;
		}

		private void listCodes_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowSelected();
		}

		/// <summary>An entry needs a text and a number no other entry of the list has.</summary>
		private bool CheckInput(SlpFieldValue codeChanged)
		{
			foreach (SlpFieldValue code in Codes)
			{
				if (code != codeChanged && code.m_nValue == this.numTextCode.NumValue)
				{
					MessageBox.Show(this, ResourceManage.GetString("MsgNumberAlreadyUsed"), this.Text);
					this.numTextCode.Focus();
					return false;
				}
			}
			if (this.textMessage.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgEnterName"), this.Text);
				this.textMessage.Focus();
				return false;
			}
			return true;
		}

		/// <summary>Puts the entry at its place in number order; returns its position.</summary>
		private int Insert(SlpFieldValue code)
		{
			SlpArrayList aCodes = Codes;
			int nPos = 0;
			while (nPos < aCodes.Count && ((SlpFieldValue)aCodes[nPos]).m_nValue < code.m_nValue)
			{
				nPos++;
			}
			aCodes.Insert(nPos, code);
			return nPos;
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (!CheckInput(null))
			{
				return;
			}
			SlpFieldValue code = new SlpFieldValue(this.numTextCode.LimitCheck(this.numTextCode.NumValue), this.textMessage.Text.Trim());
			int nPos = Insert(code);
			m_bIsModified = true;
			RefreshList(nPos);
		}

		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			SlpFieldValue code = SelectedCode;
			if (code == null || !CheckInput(code))
			{
				return;
			}
			Codes.Remove(code);
			code.m_nValue = this.numTextCode.LimitCheck(this.numTextCode.NumValue);
			code.m_sName = this.textMessage.Text.Trim();
			int nPos = Insert(code);
			m_bIsModified = true;
			RefreshList(nPos);
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			SlpFieldValue code = SelectedCode;
			if (code == null)
			{
				return;
			}
			if (MessageBox.Show(this, ResourceManage.GetString("MsgAskDelSetupItem"), this.Text,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			int nPos = Codes.IndexOf(code);
			Codes.Remove(code);
			m_bIsModified = true;
			RefreshList(Math.Min(nPos, Codes.Count - 1));
		}
	}
}
