using System;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The PLU text import layouts: lists the layouts of m_PluImportSettingList (number, name,
	/// delimiter) and adds, edits and deletes them; a layout is edited in SetupPluImport. Layout n
	/// keeps the positions of the PLU fields in slot n-1 of each field's import lists, so a layout
	/// is edited together with m_aPluFields, both on copies that replace the originals on OK; a
	/// deleted layout's slot is cleared. Layouts are numbered 1 to SlpField.MAX_IMPORT_LAYOUTS.
	/// The caller sets both (locked copies) before ShowDialog and, when m_bIsModified is set,
	/// puts back m_PluImportSettingList and m_aPluFields.
	/// </summary>
	public class SelectPluImportSetup : SelectionListFormBase
	{
		/// <summary>The import layouts (SlpSetupPluImport)</summary>
		public SlpSetupPluImportList m_PluImportSettingList;

		/// <summary>The PLU fields, with each layout's field positions</summary>
		public SlpFieldList m_aPluFields;

		/// <summary>True when a layout was added, changed or deleted</summary>
		public bool m_bIsModified = false;

		public SelectPluImportSetup()
			: base(4, 478, 360, SelectionListMode.AddEditDelete)
		{
			AddColumn(15, "No.");
			AddColumn(60, "Name");
			AddColumn(22, "Delimiter");
			selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
			selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
			this.Text = ResourceManage.GetString("PLU Text Import Setup");
			this.Load += new EventHandler(this.SelectPluImportSetup_Load);
		}

		private void SelectPluImportSetup_Load(object sender, EventArgs e)
		{
			if (m_PluImportSettingList == null)
			{
				m_PluImportSettingList = new SlpSetupPluImportList();
			}
			if (m_aPluFields == null)
			{
				m_aPluFields = new SlpFieldList();
			}
			ShowItems();
		}

		private SlpArrayList Layouts
		{
			get { return m_PluImportSettingList.m_aPluImports; }
		}

		protected override bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			if (nIdx >= Layouts.Count)
			{
				return false;
			}
			SlpSetupPluImport layout = (SlpSetupPluImport)Layouts[nIdx];
			aStrings[0] = layout.m_nNo.ToString();
			aStrings[1] = layout.m_sName;
			// As the layout editor shows it: m_bFixLocation is its "Unfixed Location" (separated data)
			aStrings[2] = !layout.m_bFixLocation ? ResourceManage.GetString("Fixed Location")
				: (layout.m_sDataSplit == "\t") ? ResourceManage.GetString("Tab") : layout.m_sDataSplit;
			listViewItemTag = layout;
			return true;
		}

		/// <summary>The lowest layout number not in use; 0 when all are.</summary>
		private int NextFreeNo()
		{
			for (int nNo = 1; nNo <= SlpField.MAX_IMPORT_LAYOUTS; nNo++)
			{
				bool bUsed = false;
				foreach (SlpSetupPluImport layout in Layouts)
				{
					if (layout.m_nNo == nNo)
					{
						bUsed = true;
						break;
					}
				}
				if (!bUsed)
				{
					return nNo;
				}
			}
			return 0;
		}

		/// <summary>
		/// Edits a layout and the fields in SetupPluImport, both copies; on OK they replace the
		/// originals (the layout at nIdx, or a new one when nIdx is past the end).
		/// </summary>
		private bool EditLayout(SlpSetupPluImport layout, int nIdx)
		{
			using (SetupPluImport dlg = new SetupPluImport())
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_SetupPluImport = SlpSetupArchive.DeepCopy(layout);
				dlg.m_aPluFields = SlpSetupArchive.DeepCopy(m_aPluFields);
				if (dlg.ShowDialog(this) != DialogResult.OK)
				{
					return false;
				}
				if (nIdx < Layouts.Count)
				{
					Layouts[nIdx] = dlg.m_SetupPluImport;
				}
				else
				{
					Layouts.Add(dlg.m_SetupPluImport);
				}
				m_aPluFields = dlg.m_aPluFields;
			}
			m_bIsModified = true;
			return true;
		}

		private bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			int nNo = NextFreeNo();
			if (nNo == 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgNoMoreImportLayouts"), this.Text);
				return false;
			}
			SlpSetupPluImport layout = new SlpSetupPluImport();
			layout.m_nNo = nNo;
			layout.m_sName = ResourceManage.GetString("Import") + " " + nNo.ToString();
			if (!EditLayout(layout, Layouts.Count))
			{
				return false;
			}
			nIdx = Layouts.Count - 1;
			bIsNew = true;
			return true;
		}

		protected override bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx >= Layouts.Count)
			{
				return false;
			}
			bIsNew = false;
			return EditLayout((SlpSetupPluImport)Layouts[nIdx], nIdx);
		}

		/// <summary>Deletes the layout and clears its slot in the fields' import positions.</summary>
		private bool DoDelete(int nIdx)
		{
			if (nIdx < 0 || nIdx >= Layouts.Count)
			{
				return false;
			}
			if (MessageBox.Show(this, ResourceManage.GetString("MsgAskDelSetupItem"), this.Text,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return false;
			}
			int nSlot = ((SlpSetupPluImport)Layouts[nIdx]).m_nNo - 1;
			Layouts.RemoveAt(nIdx);
			if (nSlot >= 0 && nSlot < SlpField.MAX_IMPORT_LAYOUTS)
			{
				foreach (SlpField field in m_aPluFields.m_aFields)
				{
					field.m_nImportSeqNoList[nSlot] = 0;
					field.m_nImportFromList[nSlot] = 0;
					field.m_nImportToList[nSlot] = 0;
				}
			}
			m_bIsModified = true;
			return true;
		}
	}
}
