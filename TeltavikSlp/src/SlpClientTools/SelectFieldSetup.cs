using System;
using System.Collections;
using System.Windows.Forms;
using Teltavik.Slp.Setup;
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
	public class SelectFieldSetup : SelectionListFormBase
	{
		/// <summary>The fields listed (SlpField); set by the caller before ShowDialog</summary>
		public ArrayList m_aFields;

		/// <summary>True when a field was changed</summary>
		public bool m_bIsModified = false;

		private readonly SlpSetupType m_nSetupType;

		/// <summary>
		/// The dialog for the fields of a setup.
		/// </summary>
		/// <param name="nSetupType">The setup the fields belong to</param>
		public SelectFieldSetup(SlpSetupType nSetupType)
			: base(4, 458, 420, SelectionListMode.Edit)
		{
			m_nSetupType = nSetupType;
			AddColumn(60, "Name");
			AddColumn(18, "Enable");
			AddColumn(18, "Print");
			selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
			this.Load += new EventHandler(this.SelectFieldSetup_Load);
			this.FormClosed += new FormClosedEventHandler(this.SelectFieldSetup_FormClosed);
		}

		/// <summary>Which buttons the list offers: Select to pick a field, Edit to change them</summary>
		public SelectionListMode m_nSelectMode
		{
			get { return selectionList.m_nSelectMode; }
			set { selectionList.m_nSelectMode = value; }
		}

		private void SelectFieldSetup_Load(object sender, EventArgs e)
		{
			if (m_aFields == null)
			{
				m_aFields = new ArrayList();
			}
			this.Text = SlpUtils.GetSlpSetupTypeName(m_nSetupType);
			// Nothing is chosen until Select is pressed.
			ShowItems();
			selectionList.m_nSelectionIdx = -1;
		}

		protected override bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return GetFieldData(m_aFields, true, nIdx, ref aStrings, ref listViewItemTag);
		}

		/// <summary>The field is edited on a copy, which is copied back on OK.</summary>
		protected override bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (!EditField(m_aFields, nIdx))
			{
				return false;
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
