using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The scales of the site: lists the scale definitions of m_Scales and adds, changes and
	/// deletes them with the boxes beside the list. A scale is a number, a name, a model and the
	/// scale group it belongs to; an IZ-7000 indicator also has its address, machine number, use
	/// and the account its driver logs on with, and a NET scale its department. When the caller
	/// gives m_DbSettings (department databases), each scale is also assigned to one database
	/// (the scale lists of the database definitions).
	/// The caller sets m_Scales (and m_DbSettings or null), locked copies, before ShowDialog;
	/// every change is made in them at once and sets m_bIsModified, which tells the caller to put
	/// them back.
	/// </summary>
	public class SelectScaleSetup : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The scale settings edited (set by the caller before ShowDialog)</summary>
		public SlpScaleSettings m_Scales;

		/// <summary>The database settings whose scale lists are edited too; null when not used</summary>
		public SlpDbSettings m_DbSettings;

		/// <summary>True when a scale was added, changed or deleted</summary>
		public bool m_bIsModified = false;

		/// <summary>The models offered, in the order of the model combo's items</summary>
		private readonly ArrayList m_aModels = new ArrayList();

		private ListViewEx listScales;
		private NumTextBox numTextId;
		private TextBox textName;
		private ComboBoxEx comboModel;
		private ComboBoxEx comboGroup;
		private ComboBoxEx comboDb;
		private CheckBoxEx checkUni3;
		private CheckBoxEx checkSelfService;
		private NumTextBox numTextDept;
		private TextBox textHostName;
		private NumTextBox numTextMachineNo;
		private ComboBoxEx comboSpecification;
		private TextBox textUserName;
		private TextBox textPassword;
		private ButtonEx buttonAdd;
		private ButtonEx buttonUpdate;
		private ButtonEx buttonDelete;
		private ButtonEx buttonClose;

		public SelectScaleSetup()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listScales = new ListViewEx();
			this.numTextId = new NumTextBox();
			this.textName = new TextBox();
			this.comboModel = new ComboBoxEx();
			this.comboGroup = new ComboBoxEx();
			this.comboDb = new ComboBoxEx();
			this.checkUni3 = new CheckBoxEx();
			this.checkSelfService = new CheckBoxEx();
			this.numTextDept = new NumTextBox();
			this.textHostName = new TextBox();
			this.numTextMachineNo = new NumTextBox();
			this.comboSpecification = new ComboBoxEx();
			this.textUserName = new TextBox();
			this.textPassword = new TextBox();
			this.buttonAdd = new ButtonEx();
			this.buttonUpdate = new ButtonEx();
			this.buttonDelete = new ButtonEx();
			this.buttonClose = new ButtonEx();
			this.SuspendLayout();

			this.listScales.View = View.Details;
			this.listScales.FullRowSelect = true;
			this.listScales.HideSelection = false;
			this.listScales.MultiSelect = false;
			this.listScales.Location = new Point(12, 12);
			this.listScales.Size = new Size(420, 450);
			this.listScales.TabIndex = 0;
			this.listScales.Columns.Add(ResourceManage.GetString("No."), 50, HorizontalAlignment.Right);
			this.listScales.Columns.Add(ResourceManage.GetString("Name"), 130, HorizontalAlignment.Left);
			this.listScales.Columns.Add(ResourceManage.GetString("Model"), 120, HorizontalAlignment.Left);
			this.listScales.Columns.Add(ResourceManage.GetString("Address"), 110, HorizontalAlignment.Left);
			this.listScales.SelectedIndexChanged += new EventHandler(this.listScales_SelectedIndexChanged);
			this.Controls.Add(this.listScales);

			AddRow("No.", this.numTextId, 0, 70);
			this.numTextId.m_nMinValue = 1;
			this.numTextId.m_nMaxValue = 9999;
			AddRow("Name", this.textName, 1, 180);
			this.textName.MaxLength = 32;
			AddRow("Model", this.comboModel, 2, 180);
			this.comboModel.SelectedIndexChanged += new EventHandler(this.comboModel_SelectedIndexChanged);
			AddRow("Scale Group", this.comboGroup, 3, 180);
			AddRow("Database", this.comboDb, 4, 180);
			this.checkUni3.Text = ResourceManage.GetString("Used as UNI-3");
			this.checkUni3.Location = new Point(450, 162);
			this.checkUni3.Size = new Size(150, 22);
			this.checkUni3.TabIndex = 6;
			this.checkSelfService.Text = ResourceManage.GetString("Self-Service");
			this.checkSelfService.Location = new Point(605, 162);
			this.checkSelfService.Size = new Size(150, 22);
			this.checkSelfService.TabIndex = 7;
			this.Controls.Add(this.checkUni3);
			this.Controls.Add(this.checkSelfService);
			AddRow("Department", this.numTextDept, 6, 70);
			this.numTextDept.m_nMinValue = 0;
			this.numTextDept.m_nMaxValue = 99;
			AddRow("Address", this.textHostName, 7, 180);
			this.textHostName.MaxLength = 255;
			AddRow("Machine No.", this.numTextMachineNo, 8, 70);
			this.numTextMachineNo.m_nMinValue = 0;
			this.numTextMachineNo.m_nMaxValue = 9999;
			AddRow("Use", this.comboSpecification, 9, 180);
			this.comboSpecification.Items.Add(ResourceManage.GetString("Individual Weighing"));
			this.comboSpecification.Items.Add(ResourceManage.GetString("Check Weighing"));
			AddRow("User", this.textUserName, 10, 180);
			AddRow("Password", this.textPassword, 11, 180);
			this.textPassword.UseSystemPasswordChar = true;

			InitButton(this.buttonAdd, "&Add", ButtonEx.ButtonTypes.Add, 450, 372, 20);
			InitButton(this.buttonUpdate, "&Update", ButtonEx.ButtonTypes.Modify, 520, 372, 21);
			InitButton(this.buttonDelete, "&Delete", ButtonEx.ButtonTypes.Delete, 590, 372, 22);
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			InitButton(this.buttonClose, "&Close", ButtonEx.ButtonTypes.Close, 698, 432, 23);
			this.buttonClose.DialogResult = DialogResult.Cancel;

			this.ClientSize = new Size(772, 474);
			this.CancelButton = this.buttonClose;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString("Scale Setup");
			this.Load += new EventHandler(this.SelectScaleSetup_Load);
			this.ResumeLayout(false);
		}

		/// <summary>A title and its box on row nRow of the right side.</summary>
		private void AddRow(string sTitle, Control control, int nRow, int nWidth)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.Text = ResourceManage.GetString(sTitle);
			label.Location = new Point(450, 15 + 30 * nRow);
			label.Size = new Size(130, 20);
			control.Location = new Point(585, 12 + 30 * nRow);
			control.Size = new Size(nWidth, 21);
			control.TabIndex = 1 + nRow;
			ComboBox combo = control as ComboBox;
			if (combo != null)
			{
				combo.DropDownStyle = ComboBoxStyle.DropDownList;
			}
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

		private void SelectScaleSetup_Load(object sender, EventArgs e)
		{
			if (m_Scales == null)
			{
				m_Scales = new SlpScaleSettings();
			}
			for (int i = 0; i < (int)SlpScaleModel.UpperLimit; i++)
			{
				if (i != (int)SlpScaleModel.ST_NONE)
				{
					m_aModels.Add((SlpScaleModel)i);
					this.comboModel.Items.Add(SlpUtils.GetScaleModelName((SlpScaleModel)i));
				}
			}
			this.comboGroup.Items.Add(ResourceManage.GetString("None"));
			foreach (SlpScaleGroupDef group in m_Scales.m_aScaleGroupDefs)
			{
				this.comboGroup.Items.Add(group.m_nId.ToString() + ": " + group.m_sName);
			}
			this.comboDb.Items.Add(ResourceManage.GetString("None"));
			if (m_DbSettings != null)
			{
				foreach (SlpDbDef def in m_DbSettings.m_aDbDefs)
				{
					this.comboDb.Items.Add(def.m_nId.ToString() + ": " + def.m_sName);
				}
			}
			this.comboDb.Enabled = m_DbSettings != null;
			RefreshList(0);
		}

		private void RefreshList(int nSelect)
		{
			this.listScales.BeginUpdate();
			this.listScales.Items.Clear();
			foreach (SlpScaleDef scale in m_Scales.m_aScaleDefs)
			{
				SlpStreamScaleDef stream = scale as SlpStreamScaleDef;
				ListViewItem item = new ListViewItem(new string[] { scale.m_nId.ToString(), scale.m_sName,
					SlpUtils.GetScaleModelName2(scale), (stream != null) ? stream.m_sHostName : string.Empty });
				item.Tag = scale;
				this.listScales.Items.Add(item);
			}
			this.listScales.EndUpdate();
			if (nSelect >= 0 && nSelect < this.listScales.Items.Count)
			{
				this.listScales.Items[nSelect].Selected = true;
				this.listScales.EnsureVisible(nSelect);
			}
			ShowSelected();
		}

		private SlpScaleDef SelectedScale
		{
			get
			{
				return (this.listScales.SelectedItems.Count > 0) ? (SlpScaleDef)this.listScales.SelectedItems[0].Tag : null;
			}
		}

		/// <summary>Fills the boxes from the selected scale (a new scale's values when none).</summary>
		private void ShowSelected()
		{
			SlpScaleDef scale = SelectedScale;
			if (scale == null)
			{
				scale = new SlpScaleDef();
				scale.m_nId = NextFreeId();
				scale.m_nModel = (SlpClient.m_Setup.m_GeneralSettings != null)
					? SlpClient.m_Setup.m_GeneralSettings.m_nDefaultScaleModel : (SlpScaleModel)0;
			}
			this.numTextId.NumValue = scale.m_nId;
			this.textName.Text = scale.m_sName;
			int nModelIdx = m_aModels.IndexOf(scale.m_nModel);
			this.comboModel.SelectedIndex = (nModelIdx >= 0) ? nModelIdx : 0;
			this.comboGroup.SelectedIndex = 0;
			for (int i = 0; i < m_Scales.m_aScaleGroupDefs.Count; i++)
			{
				if (((SlpScaleGroupDef)m_Scales.m_aScaleGroupDefs[i]).m_nId == scale.m_nScaleGroupNo)
				{
					this.comboGroup.SelectedIndex = i + 1;
				}
			}
			this.comboDb.SelectedIndex = DbIndexOfScale(scale.m_nId) + 1;
			this.checkUni3.Checked = scale.m_bUNI_3;
			this.checkSelfService.Checked = scale.m_bSelfService;
			SlpNet4ScaleDef net4 = scale as SlpNet4ScaleDef;
			this.numTextDept.NumValue = (net4 != null) ? net4.m_nDept : 0;
			SlpStreamScaleDef stream = scale as SlpStreamScaleDef;
			this.textHostName.Text = (stream != null) ? stream.m_sHostName : string.Empty;
			SlpIz7000ScaleDef iz = scale as SlpIz7000ScaleDef;
			this.numTextMachineNo.NumValue = (iz != null) ? iz.m_nMachineNo : 0;
			this.comboSpecification.SelectedIndex = (iz != null && iz.m_ScaleSpecification == ScaleSpecification.CHECKWEIGH) ? 1 : 0;
			this.textUserName.Text = (iz != null) ? iz.m_sUserName : string.Empty;
			this.textPassword.Text = (iz != null) ? iz.m_sPassword : string.Empty;
			this.buttonUpdate.Enabled = SelectedScale != null;
			this.buttonDelete.Enabled = SelectedScale != null;
			RefreshModelFields();
		}

		/// <summary>Model chosen in the combo</summary>
		private SlpScaleModel SelectedModel
		{
			get
			{
				int nIdx = this.comboModel.SelectedIndex;
				return (nIdx >= 0 && nIdx < m_aModels.Count) ? (SlpScaleModel)m_aModels[nIdx] : (SlpScaleModel)0;
			}
		}

		/// <summary>Enables the boxes the chosen model has.</summary>
		private void RefreshModelFields()
		{
			SlpScaleModel nModel = SelectedModel;
			bool bIz = nModel == SlpScaleModel.Iz7000;
			this.checkUni3.Enabled = nModel == SlpScaleModel.UNI7;
			this.numTextDept.Enabled = SlpUtils.IsNet4Scale(nModel);
			this.textHostName.Enabled = bIz;
			this.numTextMachineNo.Enabled = bIz;
			this.comboSpecification.Enabled = bIz;
			this.textUserName.Enabled = bIz;
			this.textPassword.Enabled = bIz;
		}

		private void comboModel_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshModelFields();
		}

		private void listScales_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowSelected();
		}

		private int NextFreeId()
		{
			int nId = 1;
			while (m_Scales.GetScaleDef(nId) != null)
			{
				nId++;
			}
			return nId;
		}

		/// <summary>Position of the database whose scale list holds the scale; -1 for none.</summary>
		private int DbIndexOfScale(int nScaleId)
		{
			if (m_DbSettings == null)
			{
				return -1;
			}
			for (int i = 0; i < m_DbSettings.m_aDbDefs.Count; i++)
			{
				SlpArrayList aScales = ((SlpDbDef)m_DbSettings.m_aDbDefs[i]).m_aScales;
				if (aScales != null && aScales.Contains(nScaleId))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>Takes the scale out of every database's scale list, and into the chosen one's.</summary>
		private void AssignToDb(int nOldId, int nNewId, int nDbIdx)
		{
			if (m_DbSettings == null)
			{
				return;
			}
			foreach (SlpDbDef def in m_DbSettings.m_aDbDefs)
			{
				if (def.m_aScales != null)
				{
					def.m_aScales.Remove(nOldId);
				}
			}
			if (nDbIdx >= 0 && nDbIdx < m_DbSettings.m_aDbDefs.Count)
			{
				SlpDbDef def = (SlpDbDef)m_DbSettings.m_aDbDefs[nDbIdx];
				if (def.m_aScales == null)
				{
					def.m_aScales = new SlpArrayList();
				}
				def.m_aScales.Add(nNewId);
			}
		}

		/// <summary>A scale needs a name and a number no other scale has.</summary>
		private bool CheckInput(SlpScaleDef scaleChanged)
		{
			int nId = this.numTextId.NumValue;
			SlpScaleDef other = m_Scales.GetScaleDef(nId);
			if (nId < this.numTextId.m_nMinValue || nId > this.numTextId.m_nMaxValue || (other != null && other != scaleChanged))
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
			if (SelectedModel == SlpScaleModel.Iz7000 && this.textHostName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgEnterAddress"), this.Text);
				this.textHostName.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// The definition the boxes describe: the kind of definition the model needs, with what
		/// the boxes don't show (keyboard and preset assignments) taken over from the old one.
		/// </summary>
		private SlpScaleDef ReadInput(SlpScaleDef oldScale)
		{
			SlpScaleModel nModel = SelectedModel;
			SlpScaleDef scale;
			if (nModel == SlpScaleModel.Iz7000)
			{
				SlpIz7000ScaleDef iz = new SlpIz7000ScaleDef();
				iz.m_sHostName = this.textHostName.Text.Trim();
				iz.m_nMachineNo = this.numTextMachineNo.LimitCheck(this.numTextMachineNo.NumValue);
				iz.m_ScaleSpecification = (this.comboSpecification.SelectedIndex == 1) ? ScaleSpecification.CHECKWEIGH : ScaleSpecification.INDIVALUAL;
				iz.m_sUserName = this.textUserName.Text.Trim();
				iz.m_sPassword = this.textPassword.Text;
				scale = iz;
			}
			else if (SlpUtils.IsNet4Scale(nModel))
			{
				SlpNet4ScaleDef net4 = new SlpNet4ScaleDef();
				net4.m_nDept = this.numTextDept.LimitCheck(this.numTextDept.NumValue);
				scale = net4;
			}
			else
			{
				scale = new SlpScaleDef();
			}
			if (oldScale != null)
			{
				scale.m_nKeyboardId = oldScale.m_nKeyboardId;
				scale.nKeyboardType = oldScale.nKeyboardType;
				scale.m_nMemoPresetId = oldScale.m_nMemoPresetId;
				scale.m_nIndexPresetId = oldScale.m_nIndexPresetId;
				scale.m_nCategoryPresetId = oldScale.m_nCategoryPresetId;
			}
			scale.m_nId = this.numTextId.NumValue;
			scale.m_sName = this.textName.Text.Trim();
			scale.m_nModel = nModel;
			int nGroupIdx = this.comboGroup.SelectedIndex - 1;
			scale.m_nScaleGroupNo = (nGroupIdx >= 0) ? ((SlpScaleGroupDef)m_Scales.m_aScaleGroupDefs[nGroupIdx]).m_nId : 0;
			scale.m_bUNI_3 = (nModel == SlpScaleModel.UNI7) && this.checkUni3.Checked;
			scale.m_bSelfService = this.checkSelfService.Checked;
			return scale;
		}

		/// <summary>Adds a scale made of the boxes; the list stays in number order.</summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (!CheckInput(null))
			{
				return;
			}
			SlpScaleDef scale = ReadInput(null);
			int nPos = 0;
			while (nPos < m_Scales.m_aScaleDefs.Count && ((SlpScaleDef)m_Scales.m_aScaleDefs[nPos]).m_nId < scale.m_nId)
			{
				nPos++;
			}
			m_Scales.m_aScaleDefs.Insert(nPos, scale);
			AssignToDb(scale.m_nId, scale.m_nId, this.comboDb.SelectedIndex - 1);
			m_bIsModified = true;
			RefreshList(nPos);
		}

		/// <summary>Replaces the selected scale by the one the boxes describe.</summary>
		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			SlpScaleDef oldScale = SelectedScale;
			if (oldScale == null || !CheckInput(oldScale))
			{
				return;
			}
			SlpScaleDef scale = ReadInput(oldScale);
			int nPos = m_Scales.m_aScaleDefs.IndexOf(oldScale);
			m_Scales.m_aScaleDefs[nPos] = scale;
			AssignToDb(oldScale.m_nId, scale.m_nId, this.comboDb.SelectedIndex - 1);
			m_bIsModified = true;
			RefreshList(nPos);
		}

		/// <summary>Deletes the selected scale and takes it out of the databases' scale lists.</summary>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			SlpScaleDef scale = SelectedScale;
			if (scale == null)
			{
				return;
			}
			if (MessageBox.Show(this, ResourceManage.GetString("MsgAskDelSetupItem"), this.Text,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			int nPos = m_Scales.m_aScaleDefs.IndexOf(scale);
			m_Scales.m_aScaleDefs.RemoveAt(nPos);
			AssignToDb(scale.m_nId, scale.m_nId, -1);
			m_bIsModified = true;
			RefreshList(Math.Min(nPos, m_Scales.m_aScaleDefs.Count - 1));
		}
	}
}
