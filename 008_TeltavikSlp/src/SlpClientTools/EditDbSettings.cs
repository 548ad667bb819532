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
	/// The database settings: how the databases are organised (one database, a database file,
	/// department databases, or unified) and the databases defined, each a number, a name and
	/// its database (file) name. With one database only the first definition is used, so
	/// databases are added and deleted in the department and unified modes only.
	/// The database dialog also keeps the user profiles in step: a database added is allowed to
	/// the Administrator profile, a database deleted or renumbered is taken out of (or renumbered
	/// in) every profile's databases.
	/// The caller sets m_DbSettings and m_UserSettings (locked copies) before ShowDialog and puts
	/// both back after OK. m_bIsSingleDbChange tells it that the mode or the single database
	/// changed, which needs the services restarted.
	/// </summary>
	public class EditDbSettings : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The database settings edited (set by the caller before ShowDialog)</summary>
		public SlpDbSettings m_DbSettings;

		/// <summary>The user profiles kept in step with the databases</summary>
		public SlpUsers m_UserSettings;

		/// <summary>True after OK when the mode or the single database's name changed</summary>
		public bool m_bIsSingleDbChange = false;

		/// <summary>Mode and single database name when the dialog opened</summary>
		private SlpDbMode m_nOrgMode;
		private string m_sOrgSingleDbName = string.Empty;

		private ComboBoxEx comboMode;
		private ListViewEx listDbs;
		private NumTextBox numTextId;
		private TextBox textName;
		private TextBox textDbName;
		private ButtonEx buttonAdd;
		private ButtonEx buttonUpdate;
		private ButtonEx buttonDelete;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditDbSettings()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelMode = new LabelTitleEx();
			this.comboMode = new ComboBoxEx();
			this.listDbs = new ListViewEx();
			this.numTextId = new NumTextBox();
			this.textName = new TextBox();
			this.textDbName = new TextBox();
			this.buttonAdd = new ButtonEx();
			this.buttonUpdate = new ButtonEx();
			this.buttonDelete = new ButtonEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelMode.Text = ResourceManage.GetString("Database Mode");
			labelMode.Location = new Point(12, 15);
			labelMode.Size = new Size(120, 20);
			this.comboMode.DropDownStyle = ComboBoxStyle.DropDownList;
			// Item i is the mode of value i.
			this.comboMode.Items.Add(ResourceManage.GetString("Single Database"));
			this.comboMode.Items.Add(ResourceManage.GetString("Database File"));
			this.comboMode.Items.Add(ResourceManage.GetString("Department Databases"));
			this.comboMode.Items.Add(ResourceManage.GetString("Unified Databases"));
			this.comboMode.Location = new Point(140, 12);
			this.comboMode.Size = new Size(200, 21);
			this.comboMode.TabIndex = 0;
			this.comboMode.SelectedIndexChanged += new EventHandler(this.comboMode_SelectedIndexChanged);
			this.Controls.Add(labelMode);
			this.Controls.Add(this.comboMode);

			this.listDbs.View = View.Details;
			this.listDbs.FullRowSelect = true;
			this.listDbs.HideSelection = false;
			this.listDbs.MultiSelect = false;
			this.listDbs.Location = new Point(12, 44);
			this.listDbs.Size = new Size(330, 240);
			this.listDbs.TabIndex = 1;
			this.listDbs.Columns.Add(ResourceManage.GetString("No."), 45, HorizontalAlignment.Right);
			this.listDbs.Columns.Add(ResourceManage.GetString("Name"), 130, HorizontalAlignment.Left);
			this.listDbs.Columns.Add(ResourceManage.GetString("Database Name"), 130, HorizontalAlignment.Left);
			this.listDbs.SelectedIndexChanged += new EventHandler(this.listDbs_SelectedIndexChanged);
			this.Controls.Add(this.listDbs);

			AddRow("No.", this.numTextId, 0, 60);
			this.numTextId.m_nMinValue = 0;
			this.numTextId.m_nMaxValue = 99;
			AddRow("Name", this.textName, 1, 160);
			this.textName.MaxLength = 32;
			AddRow("Database Name", this.textDbName, 2, 160);
			this.textDbName.MaxLength = 64;

			InitButton(this.buttonAdd, "&Add", ButtonEx.ButtonTypes.Add, 360, 138, 5);
			InitButton(this.buttonUpdate, "&Update", ButtonEx.ButtonTypes.Modify, 430, 138, 6);
			InitButton(this.buttonDelete, "&Delete", ButtonEx.ButtonTypes.Delete, 500, 138, 7);
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			InitButton(this.buttonOK, "OK", ButtonEx.ButtonTypes.OK, 500, 294, 8);
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			InitButton(this.buttonCancel, "Cancel", ButtonEx.ButtonTypes.Cancel, 570, 294, 9);
			this.buttonCancel.DialogResult = DialogResult.Cancel;

			this.ClientSize = new Size(644, 336);
			this.CancelButton = this.buttonCancel;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString("Database Settings");
			this.Load += new EventHandler(this.EditDbSettings_Load);
			this.ResumeLayout(false);
		}

		/// <summary>A title and its box on row nRow of the right side.</summary>
		private void AddRow(string sTitle, Control control, int nRow, int nWidth)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.Text = ResourceManage.GetString(sTitle);
			label.Location = new Point(360, 47 + 30 * nRow);
			label.Size = new Size(110, 20);
			control.Location = new Point(475, 44 + 30 * nRow);
			control.Size = new Size(nWidth, 21);
			control.TabIndex = 2 + nRow;
			this.Controls.Add(label);
			this.Controls.Add(control);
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

		private void EditDbSettings_Load(object sender, EventArgs e)
		{
			if (m_DbSettings == null)
			{
				m_DbSettings = new SlpDbSettings();
			}
			if (m_UserSettings == null)
			{
				m_UserSettings = new SlpUsers();
			}
			m_nOrgMode = m_DbSettings.m_nMode;
			SlpDbDef single = m_DbSettings.GetSingleFileDbDef();
			m_sOrgSingleDbName = (single != null) ? single.m_sDbName : string.Empty;
			int nMode = (int)m_DbSettings.m_nMode;
			this.comboMode.SelectedIndex = (nMode >= 0 && nMode < this.comboMode.Items.Count) ? nMode : 0;
			RefreshList(0);
		}

		/// <summary>The mode chosen in the combo</summary>
		private SlpDbMode SelectedMode
		{
			get { return (SlpDbMode)Math.Max(0, this.comboMode.SelectedIndex); }
		}

		/// <summary>True when the chosen mode works with several databases</summary>
		private bool IsMultiMode
		{
			get { return SelectedMode == SlpDbMode.SLP_DbMode_Department || SelectedMode == SlpDbMode.SDM_Unified; }
		}

		private void comboMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshButtons();
		}

		private void RefreshList(int nSelect)
		{
			this.listDbs.BeginUpdate();
			this.listDbs.Items.Clear();
			foreach (SlpDbDef def in m_DbSettings.m_aDbDefs)
			{
				ListViewItem item = new ListViewItem(new string[] { def.m_nId.ToString(), def.m_sName, def.m_sDbName });
				item.Tag = def;
				this.listDbs.Items.Add(item);
			}
			this.listDbs.EndUpdate();
			if (nSelect >= 0 && nSelect < this.listDbs.Items.Count)
			{
				this.listDbs.Items[nSelect].Selected = true;
				this.listDbs.EnsureVisible(nSelect);
			}
			ShowSelected();
		}

		private SlpDbDef SelectedDb
		{
			get
			{
				return (this.listDbs.SelectedItems.Count > 0) ? (SlpDbDef)this.listDbs.SelectedItems[0].Tag : null;
			}
		}

		private void ShowSelected()
		{
			SlpDbDef def = SelectedDb;
			if (def != null)
			{
				this.numTextId.NumValue = def.m_nId;
				this.textName.Text = def.m_sName;
				this.textDbName.Text = def.m_sDbName;
			}
			RefreshButtons();
		}

		private void RefreshButtons()
		{
			SlpDbDef def = SelectedDb;
			this.buttonAdd.Enabled = IsMultiMode;
			this.buttonUpdate.Enabled = def != null;
			this.buttonDelete.Enabled = IsMultiMode && def != null && m_DbSettings.m_aDbDefs.Count > 1;
		}

		private void listDbs_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowSelected();
		}

		private SlpDbDef FindDb(int nId)
		{
			foreach (SlpDbDef def in m_DbSettings.m_aDbDefs)
			{
				if (def.m_nId == nId)
				{
					return def;
				}
			}
			return null;
		}

		/// <summary>
		/// A database needs a name, a database name and a number no other database has, and no
		/// two databases may share a database name.
		/// </summary>
		private bool CheckInput(SlpDbDef defChanged)
		{
			SlpDbDef other = FindDb(this.numTextId.NumValue);
			if (other != null && other != defChanged)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgNumberAlreadyUsed"), this.Text);
				this.numTextId.Focus();
				return false;
			}
			if (this.textName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgEnterName"), this.Text);
				this.textName.Focus();
				return false;
			}
			string sDbName = this.textDbName.Text.Trim();
			if (sDbName.Length == 0 || sDbName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgInvalidDbName"), this.Text);
				this.textDbName.Focus();
				return false;
			}
			foreach (SlpDbDef def in m_DbSettings.m_aDbDefs)
			{
				if (def != defChanged && string.Compare(def.m_sDbName, sDbName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					MessageBox.Show(this, ResourceManage.GetString("MsgDbNameAlreadyUsed"), this.Text);
					this.textDbName.Focus();
					return false;
				}
			}
			return true;
		}

		private void ReadInput(SlpDbDef def)
		{
			def.m_nId = this.numTextId.LimitCheck(this.numTextId.NumValue);
			def.m_sName = this.textName.Text.Trim();
			def.m_sDbName = this.textDbName.Text.Trim();
		}

		/// <summary>Adds a database of the boxes and allows it to the Administrator profile.</summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (!IsMultiMode || !CheckInput(null))
			{
				return;
			}
			SlpDbDef def = new SlpDbDef();
			ReadInput(def);
			m_DbSettings.m_aDbDefs.Add(def);
			foreach (SlpUser user in m_UserSettings.m_aUserDefs)
			{
				if (user.m_sName == SlpUsers.ADMINISTRATOR && !user.m_aDbIds.Contains(def.m_nId))
				{
					user.m_aDbIds.Add(def.m_nId);
				}
			}
			RefreshList(m_DbSettings.m_aDbDefs.Count - 1);
		}

		/// <summary>Writes the boxes into the selected database; a new number is taken over by the profiles.</summary>
		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			SlpDbDef def = SelectedDb;
			if (def == null || !CheckInput(def))
			{
				return;
			}
			int nOldId = def.m_nId;
			ReadInput(def);
			if (def.m_nId != nOldId)
			{
				foreach (SlpUser user in m_UserSettings.m_aUserDefs)
				{
					int nIdx = user.m_aDbIds.IndexOf(nOldId);
					if (nIdx >= 0)
					{
						user.m_aDbIds[nIdx] = def.m_nId;
					}
				}
			}
			RefreshList(m_DbSettings.m_aDbDefs.IndexOf(def));
		}

		/// <summary>Deletes the selected database and takes it out of every profile.</summary>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			SlpDbDef def = SelectedDb;
			if (def == null || !IsMultiMode || m_DbSettings.m_aDbDefs.Count <= 1)
			{
				return;
			}
			if (MessageBox.Show(this, ResourceManage.GetString("MsgAskDelSetupItem"), this.Text,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			int nPos = m_DbSettings.m_aDbDefs.IndexOf(def);
			m_DbSettings.m_aDbDefs.RemoveAt(nPos);
			foreach (SlpUser user in m_UserSettings.m_aUserDefs)
			{
				user.m_aDbIds.Remove(def.m_nId);
			}
			RefreshList(Math.Min(nPos, m_DbSettings.m_aDbDefs.Count - 1));
		}

		/// <summary>
		/// Takes the mode; a change of the mode or of the single database's name is reported in
		/// m_bIsSingleDbChange.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (m_DbSettings.m_aDbDefs.Count == 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgNoDatabase"), this.Text);
				return;
			}
			m_DbSettings.m_nMode = SelectedMode;
			SlpDbDef single = m_DbSettings.GetSingleFileDbDef();
			string sSingleDbName = (single != null) ? single.m_sDbName : string.Empty;
			m_bIsSingleDbChange = m_DbSettings.m_nMode != m_nOrgMode
				|| (m_DbSettings.m_nMode == SlpDbMode.SLP_DbMode_Single && sSingleDbName != m_sOrgSingleDbName);
			this.DialogResult = DialogResult.OK;
		}
	}
}
