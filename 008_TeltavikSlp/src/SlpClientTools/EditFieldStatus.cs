using System;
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
	/// The fields of one field setup (PLU, store, item, ... fields: m_nSetupType): lists each
	/// field with whether it is in use, shown and editable, and edits a field through
	/// EditGeneralFieldDef. The caller gives the field list of its locked setup object in
	/// m_aFields; the fields are changed in that list (a field is edited on a copy and copied back
	/// on OK) and m_bIsModified tells the caller to put the object back.
	/// </summary>
	public class EditFieldStatus : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The fields edited (SlpField), the list of the caller's setup object</summary>
		public SlpArrayList m_aFields;

		/// <summary>The setup the fields belong to (names the dialog)</summary>
		public SlpSetupType m_nSetupType;

		/// <summary>True when a field was changed</summary>
		public bool m_bIsModified = false;

		private SelectionListControl selectionList;

		public EditFieldStatus()
		{
			InitializeComponent();
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(46, ResourceManage.GetString("Name")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(17, ResourceManage.GetString("Enable")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(17, ResourceManage.GetString("Display")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(17, ResourceManage.GetString("Edit")));
			selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
			selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
			selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(DoClose);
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
			this.selectionList.Size = new Size(528, 420);
			this.selectionList.TabIndex = 0;
			this.ClientSize = new Size(536, 428);
			this.Controls.Add(this.selectionList);
			this.Font = new Font("Tahoma", 9F);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.EditFieldStatus_Load);
			this.ResumeLayout(false);
		}

		private void EditFieldStatus_Load(object sender, EventArgs e)
		{
			if (m_aFields == null)
			{
				m_aFields = new SlpArrayList();
			}
			this.Text = SlpUtils.GetSlpSetupTypeName(m_nSetupType);
			selectionList.m_SlpClient = m_SlpClient;
			selectionList.RefreshItems();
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
			aStrings[2] = SlpUtils.GetYesNoString(field.m_bIsDisplay);
			aStrings[3] = SlpUtils.GetYesNoString(field.m_bIsEdit);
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

		private void DoClose()
		{
			Close();
		}
	}
}
