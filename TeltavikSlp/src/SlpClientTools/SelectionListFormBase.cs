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
	/// What the setup dialogs made of a SelectionListControl share (the field lists, the label
	/// format and scale configuration setups, the PLU import layouts): the list filling the form,
	/// its columns, its rows (GetItemData) and its Edit (DoEdit); Cancel closes the form. A
	/// dialog that adds, deletes or selects sets those delegates itself. Also the rows of a field
	/// list and the editing of a field, which the field dialogs share.
	/// </summary>
	public abstract class SelectionListFormBase : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The list; m_nSelectionIdx holds the row chosen</summary>
		public SelectionListControl selectionList;

		/// <param name="nTop">Top of the list (what the form shows above it is its own)</param>
		/// <param name="nWidth">Width of the list</param>
		/// <param name="nHeight">Height of the list</param>
		/// <param name="nSelectMode">The buttons the list offers</param>
		protected SelectionListFormBase(int nTop, int nWidth, int nHeight, SelectionListMode nSelectMode)
		{
			InitializeComponent(nTop, nWidth, nHeight, nSelectMode);
			selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
			selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
			selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(DoClose);
		}

		private void InitializeComponent(int nTop, int nWidth, int nHeight, SelectionListMode nSelectMode)
		{
			this.selectionList = new SelectionListControl();
			this.SuspendLayout();
			this.selectionList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.selectionList.BackColor = Color.WhiteSmoke;
			this.selectionList.AllowChangeRecord = false;
			this.selectionList.m_nSelectMode = nSelectMode;
			this.selectionList.Location = new Point(4, nTop);
			this.selectionList.Size = new Size(nWidth, nHeight);
			this.selectionList.TabIndex = 0;
			this.ClientSize = new Size(nWidth + 8, nTop + nHeight + 4);
			this.Controls.Add(this.selectionList);
			this.Font = new Font("Tahoma", 9F);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		/// <summary>Adds a column of nWidth (percent of the list) titled by the string key.</summary>
		protected void AddColumn(int nWidth, string sTitle)
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(nWidth, ResourceManage.GetString(sTitle)));
		}

		/// <summary>Lists the rows, with the client the caller set.</summary>
		protected void ShowItems()
		{
			selectionList.m_SlpClient = m_SlpClient;
			selectionList.RefreshItems();
		}

		/// <summary>The texts and the tag of row nIdx; false past the last row.</summary>
		protected abstract bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag);

		/// <summary>Edits row nIdx; true when it changed.</summary>
		protected abstract bool DoEdit(ref int nIdx, ref bool bIsNew);

		private void DoClose()
		{
			Close();
		}

		/// <summary>
		/// The row of field nIdx of aFields (SlpField): its name, whether it is in use and whether
		/// it is printed (bIsPrintList) or shown and editable; false past the last field.
		/// </summary>
		protected static bool GetFieldData(IList aFields, bool bIsPrintList, int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			if (nIdx >= aFields.Count)
			{
				return false;
			}
			SlpField field = (SlpField)aFields[nIdx];
			aStrings[0] = field.m_sName;
			aStrings[1] = SlpUtils.GetYesNoString(field.m_bIsEnabled);
			if (bIsPrintList)
			{
				aStrings[2] = SlpUtils.GetYesNoString(field.m_bIsPrint);
			}
			else
			{
				aStrings[2] = SlpUtils.GetYesNoString(field.m_bIsDisplay);
				aStrings[3] = SlpUtils.GetYesNoString(field.m_bIsEdit);
			}
			listViewItemTag = field;
			return true;
		}

		/// <summary>
		/// Edits field nIdx of aFields (SlpField) in EditGeneralFieldDef on a copy, which is copied
		/// back on OK; false when there is no such field or the edit was cancelled.
		/// </summary>
		protected bool EditField(IList aFields, int nIdx)
		{
			if (nIdx < 0 || nIdx >= aFields.Count)
			{
				return false;
			}
			SlpField field = (SlpField)aFields[nIdx];
			using (EditGeneralFieldDef dlg = new EditGeneralFieldDef())
			{
				dlg.m_FieldDef = new SlpField(field);
				if (dlg.ShowDialog(this) != DialogResult.OK)
				{
					return false;
				}
				field.Copy(dlg.m_FieldDef);
			}
			return true;
		}
	}
}
