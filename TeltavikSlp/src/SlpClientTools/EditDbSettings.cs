using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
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
	public class EditDbSettings : SetupListFormBase
	{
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
		private NumTextBox numTextId;
		private TextBox textName;
		private TextBox textDbName;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditDbSettings()
			: base(false)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelMode = new LabelTitleEx();
			this.comboMode = new ComboBoxEx();
			this.numTextId = new NumTextBox();
			this.textName = new TextBox();
			this.textDbName = new TextBox();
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

			InitList(12, 44, 330, 240, 1);
			this.listItems.Columns.Add(ResourceManage.GetString("No."), 45, HorizontalAlignment.Right);
			this.listItems.Columns.Add(ResourceManage.GetString("Name"), 130, HorizontalAlignment.Left);
			this.listItems.Columns.Add(ResourceManage.GetString("Database Name"), 130, HorizontalAlignment.Left);

			SetRowLayout(360, 44, 110, 475, 2);
			AddRow("No.", this.numTextId, 0, 60);
			this.numTextId.m_nMinValue = 0;
			this.numTextId.m_nMaxValue = 99;
			AddRow("Name", this.textName, 1, 160);
			this.textName.MaxLength = 32;
			AddRow("Database Name", this.textDbName, 2, 160);
			this.textDbName.MaxLength = 64;

			InitEditButtons(360, 138, 5);
			DialogLayout.InitOkCancel(this.buttonOK, this.buttonCancel, 500, 294, 8, new EventHandler(this.buttonOK_Click));
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);

			InitDialog(644, 336, this.buttonCancel, "Database Settings");
			this.Load += new EventHandler(this.EditDbSettings_Load);
			this.ResumeLayout(false);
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

		protected override IList Items
		{
			get { return m_DbSettings.m_aDbDefs; }
		}

		protected override int NumberOf(object item)
		{
			return ((SlpDbDef)item).m_nId;
		}

		protected override string[] RowTexts(object item)
		{
			SlpDbDef def = (SlpDbDef)item;
			return new string[] { def.m_nId.ToString(), def.m_sName, def.m_sDbName };
		}

		protected override void ShowEntry(object item)
		{
			SlpDbDef def = (SlpDbDef)item;
			if (def != null)
			{
				this.numTextId.NumValue = def.m_nId;
				this.textName.Text = def.m_sName;
				this.textDbName.Text = def.m_sDbName;
			}
		}

		/// <summary>Databases are added in the modes with several databases only.</summary>
		protected override bool CanAdd
		{
			get { return IsMultiMode; }
		}

		/// <summary>Databases are deleted in the modes with several databases only; one is always kept.</summary>
		protected override bool CanDelete(object item)
		{
			return IsMultiMode && item != null && m_DbSettings.m_aDbDefs.Count > 1;
		}

		/// <summary>
		/// A database needs a name, a database name and a number no other database has, and no
		/// two databases may share a database name.
		/// </summary>
		protected override bool CheckInput(object defChanged)
		{
			if (!CheckNumberAndName(defChanged, this.numTextId, this.textName))
			{
				return false;
			}
			string sDbName = this.textDbName.Text.Trim();
			if (sDbName.Length == 0 || sDbName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
			{
				return Refuse("MsgInvalidDbName", this.textDbName);
			}
			foreach (SlpDbDef def in m_DbSettings.m_aDbDefs)
			{
				if (def != defChanged && string.Compare(def.m_sDbName, sDbName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return Refuse("MsgDbNameAlreadyUsed", this.textDbName);
				}
			}
			return true;
		}

		protected override object ReadInput(object oldItem)
		{
			SlpDbDef def = (oldItem != null) ? (SlpDbDef)oldItem : new SlpDbDef();
			def.m_nId = this.numTextId.LimitCheck(this.numTextId.NumValue);
			def.m_sName = this.textName.Text.Trim();
			def.m_sDbName = this.textDbName.Text.Trim();
			return def;
		}

		/// <summary>A database added is allowed to the Administrator profile.</summary>
		protected override void OnAdded(object item)
		{
			SlpDbDef def = (SlpDbDef)item;
			foreach (SlpUser user in m_UserSettings.m_aUserDefs)
			{
				if (user.m_sName == SlpUsers.ADMINISTRATOR && !user.m_aDbIds.Contains(def.m_nId))
				{
					user.m_aDbIds.Add(def.m_nId);
				}
			}
		}

		/// <summary>A database's new number is taken over by the profiles.</summary>
		protected override void OnChanged(object item, int nOldId)
		{
			SlpDbDef def = (SlpDbDef)item;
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
		}

		/// <summary>A database deleted is taken out of every profile.</summary>
		protected override void OnDeleted(object item)
		{
			foreach (SlpUser user in m_UserSettings.m_aUserDefs)
			{
				user.m_aDbIds.Remove(((SlpDbDef)item).m_nId);
			}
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
