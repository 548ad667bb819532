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
	/// Lists a list of fields (m_aFields, SlpField) with whether each is in use and printed. In
	/// the Select mode it picks one: Select (or a double click) keeps its row in
	/// selectionList.m_nSelectionIdx and closes with OK, for instance to choose the field a price
	/// zone adds. In the Edit mode (the default) a field is edited through EditGeneralFieldDef on
	/// a copy that is copied back on OK, and m_bIsModified tells the caller the list changed, for
	/// instance the fields of a production report. The setup type given to the constructor names
	/// the fields' setup (the caption).
	/// </summary>
	public class SelectFieldSetup : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The fields listed (SlpField); set by the caller before ShowDialog</summary>
		public ArrayList m_aFields;

		/// <summary>True when a field was changed</summary>
		public bool m_bIsModified = false;

		/// <summary>The list; m_nSelectionIdx holds the row chosen</summary>
		public SelectionListControl selectionList;

		private readonly SlpSetupType m_nSetupType;

		/// <summary>
		/// The dialog for the fields of a setup.
		/// </summary>
		/// <param name="nSetupType">The setup the fields belong to</param>
		public SelectFieldSetup(SlpSetupType nSetupType)
		{
			m_nSetupType = nSetupType;
			InitializeComponent();
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(60, ResourceManage.GetString("Name")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(18, ResourceManage.GetString("Enable")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(18, ResourceManage.GetString("Print")));
			selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
			selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
			selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
			selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(DoClose);
		}

		/// <summary>Which buttons the list offers: Select to pick a field, Edit to change them</summary>
		public SelectionListMode m_nSelectMode
		{
			get { return selectionList.m_nSelectMode; }
			set { selectionList.m_nSelectMode = value; }
		}

		private void InitializeComponent()
		{
			this.selectionList = new SelectionListControl();
			this.SuspendLayout();
			this.selectionList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.selectionList.BackColor = Color.WhiteSmoke;
			this.selectionList.AllowChangeRecord = false;
			this.selectionList.m_nSelectMode = SelectionListMode.Edit;
			this.selectionList.Location = new Point(4, 4);
			this.selectionList.Size = new Size(458, 420);
			this.selectionList.TabIndex = 0;
			this.ClientSize = new Size(466, 428);
			this.Controls.Add(this.selectionList);
			this.Font = new Font("Tahoma", 9F);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.SelectFieldSetup_Load);
			this.FormClosed += new FormClosedEventHandler(this.SelectFieldSetup_FormClosed);
			this.ResumeLayout(false);
		}

		private void SelectFieldSetup_Load(object sender, EventArgs e)
		{
			if (m_aFields == null)
			{
				m_aFields = new ArrayList();
			}
			this.Text = SlpUtils.GetSlpSetupTypeName(m_nSetupType);
			selectionList.m_SlpClient = m_SlpClient;
			// Nothing is chosen until Select is pressed.
			selectionList.RefreshItems();
			selectionList.m_nSelectionIdx = -1;
		}

		private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			if (nIdx >= m_aFields.Count)
			{
				return false;
			}
			SlpField field = (SlpField)m_aFields[nIdx];
			aStrings[0] = field.m_sName;
			aStrings[1] = SlpUtils.GetYesNoString(field.m_bIsEnabled);
			aStrings[2] = SlpUtils.GetYesNoString(field.m_bIsPrint);
			listViewItemTag = field;
			return true;
		}

		/// <summary>The field is edited on a copy, which is copied back on OK.</summary>
		private bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx >= m_aFields.Count)
			{
				return false;
			}
			SlpField field = (SlpField)m_aFields[nIdx];
			using (EditGeneralFieldDef dlg = new EditGeneralFieldDef())
			{
				dlg.m_FieldDef = new SlpField(field);
				if (dlg.ShowDialog(this) != DialogResult.OK)
				{
					return false;
				}
				field.Copy(dlg.m_FieldDef);
			}
			bIsNew = false;
			m_bIsModified = true;
			return true;
		}

		/// <summary>The row chosen stays in selectionList.m_nSelectionIdx.</summary>
		private void DoSelect()
		{
			this.DialogResult = DialogResult.OK;
		}

		private void DoClose()
		{
			Close();
		}

		/// <summary>Closing without Select chooses nothing.</summary>
		private void SelectFieldSetup_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (m_nSelectMode == SelectionListMode.Select && this.DialogResult != DialogResult.OK)
			{
				selectionList.m_nSelectionIdx = -1;
			}
		}
	}
}
