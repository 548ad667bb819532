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
	/// and the account its driver logs on with, a NET scale its department, and a scale of another
	/// model reached over the network (a stream scale) its address. When the caller
	/// gives m_DbSettings (department databases), each scale is also assigned to one database
	/// (the scale lists of the database definitions).
	/// The caller sets m_Scales (and m_DbSettings or null), locked copies, before ShowDialog;
	/// every change is made in them at once and sets m_bIsModified, which tells the caller to put
	/// them back. Scales added go to their place in number order; a scale changed is replaced by
	/// the definition the boxes describe.
	/// </summary>
	public class SelectScaleSetup : SetupListFormBase
	{
		/// <summary>The scale settings edited (set by the caller before ShowDialog)</summary>
		public SlpScaleSettings m_Scales;

		/// <summary>The database settings whose scale lists are edited too; null when not used</summary>
		public SlpDbSettings m_DbSettings;

		/// <summary>The models offered, in the order of the model combo's items</summary>
		private readonly ArrayList m_aModels = new ArrayList();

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
		private ButtonEx buttonClose;

		public SelectScaleSetup()
			: base(true)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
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
			this.buttonClose = new ButtonEx();
			this.SuspendLayout();

			InitList(12, 12, 420, 450, 0);
			this.listItems.Columns.Add(ResourceManage.GetString("No."), 50, HorizontalAlignment.Right);
			this.listItems.Columns.Add(ResourceManage.GetString("Name"), 130, HorizontalAlignment.Left);
			this.listItems.Columns.Add(ResourceManage.GetString("Model"), 120, HorizontalAlignment.Left);
			this.listItems.Columns.Add(ResourceManage.GetString("Address"), 110, HorizontalAlignment.Left);

			SetRowLayout(450, 12, 130, 585, 1);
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

			InitEditButtons(450, 372, 20);
			InitButton(this.buttonClose, "&Close", ButtonEx.ButtonTypes.Close, 698, 432, 23);
			this.buttonClose.DialogResult = DialogResult.Cancel;

			InitDialog(772, 474, this.buttonClose, "Scale Setup");
			this.Load += new EventHandler(this.SelectScaleSetup_Load);
			this.ResumeLayout(false);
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

		protected override IList Items
		{
			get { return m_Scales.m_aScaleDefs; }
		}

		protected override int NumberOf(object item)
		{
			return ((SlpScaleDef)item).m_nId;
		}

		protected override string[] RowTexts(object item)
		{
			SlpScaleDef scale = (SlpScaleDef)item;
			SlpStreamScaleDef stream = scale as SlpStreamScaleDef;
			return new string[] { scale.m_nId.ToString(), scale.m_sName,
				SlpUtils.GetScaleModelName2(scale), (stream != null) ? stream.m_sHostName : string.Empty };
		}

		/// <summary>Fills the boxes from the selected scale (a new scale's values when none).</summary>
		protected override void ShowEntry(object item)
		{
			SlpScaleDef scale = (SlpScaleDef)item;
			if (scale == null)
			{
				scale = new SlpScaleDef();
				scale.m_nId = NextFreeNumber();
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
			this.checkUni3.Enabled = nModel == SlpScaleModel.UNI7 || nModel == SlpScaleModel.UT_V4500;
			this.numTextDept.Enabled = SlpUtils.IsNet4Scale(nModel);
			this.textHostName.Enabled = !SlpUtils.IsNet4Scale(nModel);
			this.numTextMachineNo.Enabled = bIz;
			this.comboSpecification.Enabled = bIz;
			this.textUserName.Enabled = bIz;
			this.textPassword.Enabled = bIz;
		}

		private void comboModel_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshModelFields();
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
		protected override bool CheckInput(object scaleChanged)
		{
			int nId = this.numTextId.NumValue;
			if (nId < this.numTextId.m_nMinValue || nId > this.numTextId.m_nMaxValue)
			{
				return Refuse("MsgNumberAlreadyUsed", this.numTextId);
			}
			if (!CheckNumberAndName(scaleChanged, this.numTextId, this.textName))
			{
				return false;
			}
			if (SelectedModel == SlpScaleModel.Iz7000 && this.textHostName.Text.Trim().Length == 0)
			{
				return Refuse("MsgEnterAddress", this.textHostName);
			}
			return true;
		}

		/// <summary>
		/// The definition the boxes describe: the kind of definition the model needs, with what
		/// the boxes don't show (keyboard and preset assignments) taken over from the old one.
		/// </summary>
		protected override object ReadInput(object oldItem)
		{
			SlpScaleDef oldScale = (SlpScaleDef)oldItem;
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
			else if (this.textHostName.Text.Trim().Length > 0)
			{
				SlpStreamScaleDef stream = new SlpStreamScaleDef();
				stream.m_sHostName = this.textHostName.Text.Trim();
				scale = stream;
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
			scale.m_bUNI_3 = (nModel == SlpScaleModel.UNI7 || nModel == SlpScaleModel.UT_V4500) && this.checkUni3.Checked;
			scale.m_bSelfService = this.checkSelfService.Checked;
			return scale;
		}

		/// <summary>A scale added joins the database chosen.</summary>
		protected override void OnAdded(object item)
		{
			AssignToDb(NumberOf(item), NumberOf(item), this.comboDb.SelectedIndex - 1);
		}

		/// <summary>A scale changed (replaced by the one the boxes describe) joins the database chosen.</summary>
		protected override void OnChanged(object item, int nOldNumber)
		{
			AssignToDb(nOldNumber, NumberOf(item), this.comboDb.SelectedIndex - 1);
		}

		/// <summary>A scale deleted leaves the databases' scale lists.</summary>
		protected override void OnDeleted(object item)
		{
			AssignToDb(NumberOf(item), NumberOf(item), -1);
		}
	}
}
