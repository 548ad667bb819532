using System;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The fields of one field setup (PLU, store, item, ... fields: m_nSetupType): lists each
	/// field with whether it is in use, shown and editable, and edits a field through
	/// EditGeneralFieldDef. The caller gives the field list of its locked setup object in
	/// m_aFields; the fields are changed in that list (a field is edited on a copy and copied back
	/// on OK) and m_bIsModified tells the caller to put the object back.
	/// </summary>
	public class EditFieldStatus : SelectionListFormBase
	{
		/// <summary>The fields edited (SlpField), the list of the caller's setup object</summary>
		public SlpArrayList m_aFields;

		/// <summary>The setup the fields belong to (names the dialog)</summary>
		public SlpSetupType m_nSetupType;

		/// <summary>True when a field was changed</summary>
		public bool m_bIsModified = false;

		public EditFieldStatus()
			: base(4, 528, 420, SelectionListMode.Edit)
		{
			AddColumn(46, "Name");
			AddColumn(17, "Enable");
			AddColumn(17, "Display");
			AddColumn(17, "Edit");
			this.Load += new EventHandler(this.EditFieldStatus_Load);
		}

		private void EditFieldStatus_Load(object sender, EventArgs e)
		{
			if (m_aFields == null)
			{
				m_aFields = new SlpArrayList();
			}
			this.Text = SlpUtils.GetSlpSetupTypeName(m_nSetupType);
			ShowItems();
		}

		protected override bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return GetFieldData(m_aFields, false, nIdx, ref aStrings, ref listViewItemTag);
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
	}
}
