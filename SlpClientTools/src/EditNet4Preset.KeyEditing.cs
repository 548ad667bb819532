/*
 * Handles the editing actions of a preset keyboard form that keeps keys for several locations
 * (Main, Right, Lower, Function, Subtotal, Operator and three self-service ones): deleting pages,
 * renaming groups and pages, rebuilding a location's key controls for one group and page, editing,
 * selecting and deleting keys, and saving. Key data lives as rows of m_datatablePresetKey, and
 * deletions mark rows with DataRow.Delete instead of dropping them from the lists that are
 * searched. m_nSelectLocation picks which location's lists a handler works on, and m_KeyRows holds
 * the rows of the page last loaded by RefreshSinglePanel2. pnl_Click must run before
 * buttonEdit_Click or a single DeleteKey, since both read the selection it records. Every change
 * sets m_bModified, and buttonSave_Click clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	public partial class EditNet4Preset:FormEx
	{
    #region 页删除

		/// <summary>
		/// Deletes the selected page of the focused group in the current location. It marks the
		/// page's key rows deleted, drops the page from the location's page-id and page-name lists,
		/// and removes it from the list box. Nothing happens when no page is selected, when only
		/// one page is listed, or when the user declines the confirmation.
		/// </summary>
		private void buttonPageDelete_Click(object sender, EventArgs e)
		{
			// 没选择
			int index = this.listBoxPage.SelectedIndex;
			// A page is never deleted while it is the only item, so at least one page always stays
			// listed.
			if(index == -1 || this.listBoxPage.Items.Count == 1)
				return;
			// 确认框
			if (MessageBox.Show(this, ResourceManage.GetString("MsgIsDelSelectedItem"), SlpApp.theApp.sSoftName, 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}

			// These defaults are replaced by the switch below with the selected location's lists
			// and its selected group and page numbers.
			int nSelectGrpNo = 1;
			int nSelectPageNo = 1;
			ArrayList nPageIdList = null;
			ArrayList aPagenameList = null;

			// Each location keeps its own page-id list, page-name list and selected group and page
			// numbers. The page lists are lists of per-group lists, indexed later by the row of
			// the focused item in listViewGroup.
			switch (m_nSelectLocation)
			{
				case Net4PresetLocNo.Main:		
					nPageIdList = m_aPageIdList_Main;
					aPagenameList = m_aPageNames_Main;
					nSelectGrpNo = this.m_nSelectGroup_Main;
					nSelectPageNo = this.m_nSelectPage_Main;
					break;
				case Net4PresetLocNo.Right:		
					nPageIdList = m_aPageIdList_Right;
					aPagenameList = m_aPageNames_Right;
					nSelectGrpNo = this.m_nSelectGroup_Right;
					nSelectPageNo = this.m_nSelectPage_Right;
					break;
				case Net4PresetLocNo.Lower:		
					nPageIdList = m_aPageIdList_Lower;
					aPagenameList = m_aPageNames_Lower;
					nSelectGrpNo = this.m_nSelectGroup_Lower;
					nSelectPageNo = this.m_nSelectPage_Lower;
					break;
				case Net4PresetLocNo.Function:	
					nPageIdList = m_aPageIdList_Function;
					aPagenameList = m_aPageNames_Function;
					nSelectGrpNo = this.m_nSelectGroup_Function;
					nSelectPageNo = this.m_nSelectPage_Function;
					break;
				case Net4PresetLocNo.Subtotal:	
					nPageIdList = m_aPageIdList_SubTotal;
					aPagenameList = m_aPageNames_SubTotal;
					nSelectGrpNo = this.m_nSelectGroup_SubTotal;
					nSelectPageNo = this.m_nSelectPage_SubTotal;
					break;
				case Net4PresetLocNo.Operator:	
					nPageIdList = m_aPageIdList_Operator;
					aPagenameList = m_aPageNames_Operator;
					nSelectGrpNo = this.m_nSelectGroup_Operator;
					nSelectPageNo = this.m_nSelectPage_Operator;
					break;
				case Net4PresetLocNo.Selfservice:
					nPageIdList = m_aPageIdList_SelfService;
					aPagenameList = m_aPageNames_SelfService;
					nSelectGrpNo = this.m_nSelectGroup_SelfService;
					nSelectPageNo = this.m_nSelectPage_SelfService;
					break;
				case Net4PresetLocNo.SelfservicePlu:
					nPageIdList = m_aPageIdList_SelfServicePlu;
					aPagenameList = m_aPageNames_SelfServicePlu;
					nSelectGrpNo = this.m_nSelectGroup_SelfServicePlu;
					nSelectPageNo = this.m_nSelectPage_SelfServicePlu;
					break;
				case Net4PresetLocNo.SelfserviceSearch:
					nPageIdList = m_aPageIdList_SelfServiceSearch;
					aPagenameList = m_aPageNames_SelfServiceSeach;
					nSelectGrpNo = this.m_nSelectGroup_SelfServiceSearch;
					nSelectPageNo = this.m_nSelectPage_SelfServiceSearch;
					break;
			}

			// 删除DataRow
			foreach (DataRow dr in m_KeyRows)
			{
				// m_KeyRows holds the rows of the page currently shown, so those are marked
				// deleted first. Rows deleted this way report RowState Deleted, which the scan
				// below skips.
				dr.Delete();
			}
			
			// 删除该页中的数据
			foreach (DataRow dr in m_datatablePresetKey.Rows)
			{
				// Rows already deleted, including those just deleted above, are skipped before any
				// column is read.
				if (dr.RowState != DataRowState.Deleted)
				{
					int nKeyGroupNo = m_tablePresetKey.GetNumericValue(dr, 3);
					int nKeyPageNo = m_tablePresetKey.GetNumericValue(dr, 4);
					int nKeyLocation = m_tablePresetKey.GetNumericValue(dr, 2);
					// This second pass catches rows of the same page that are not in m_KeyRows.
					// Columns 2, 3 and 4 are compared with the location, group and page. For
					// example, with group 2 and page 3 selected, a row whose column 3 is 2, column
					// 4 is 3 and column 2 equals (int)m_nSelectLocation is deleted.
					if (nKeyGroupNo == nSelectGrpNo &&
						nKeyPageNo == nSelectPageNo &&
						nKeyLocation == (int)m_nSelectLocation)
					{
						dr.Delete();
					}
				}
			}
			((ArrayList)nPageIdList[listViewGroup.FocusedItem.Index]).RemoveAt(index);
			((ArrayList)aPagenameList[listViewGroup.FocusedItem.Index]).RemoveAt(index);
			// The selection then moves to the previous page, or stays at index 0 when the first
			// page was removed. For example, deleting index 2 of four pages selects index 1.
			this.listBoxPage.Items.RemoveAt(index);
			if (index == 0)
				this.listBoxPage.SelectedIndex = 0;
			else
				this.listBoxPage.SelectedIndex = index - 1;

			// Matches the guard at the top: the delete button is enabled only while more than one
			// page remains.
			if (listBoxPage.Items.Count > 1)
				buttonPageDelete.Enabled = true;
			else
				buttonPageDelete.Enabled = false;

			// Marks unsaved changes; buttonSave_Click clears this flag.
			m_bModified = true;
		}


		#endregion

    #region 组、页名称

		/// <summary>
		/// Opens the name dialog in group mode (m_nType 0) for the focused group, passing its name,
		/// its number and the location's group-name dictionary. On OK the new name goes to the list
		/// view, to the dictionary entry for the selected group, and to column 28 of every
		/// undeleted row of that group in this location.
		/// </summary>
		private void listViewGroup_DoubleClick(object sender, EventArgs e)
		{
			int nSelNo = listViewGroup.FocusedItem.Index;
			if(nSelNo == -1)
				return;
			// 启动编辑界面
			using (EditNet4GroupPageName dlg = new EditNet4GroupPageName())
			{
				dlg.m_nType = 0;
				// 组名
				dlg.m_sName = listViewGroup.FocusedItem.SubItems[1].Text;
				// 组号
				dlg.m_nGroupNo =int.Parse(listViewGroup.FocusedItem.SubItems[0].Text);
				dlg.m_bIsNewFlag = false;
				int nSelect = 1;
				SortedDictionary<int,string> dicGroup=null;
				switch (m_nSelectLocation)
				{
					case Net4PresetLocNo.Main:		
						nSelect = this.m_nSelectGroup_Main;
						dicGroup = this.m_dicGroup_Main;
						break;
					case Net4PresetLocNo.Right:		
						nSelect = this.m_nSelectGroup_Right;
						dicGroup = this.m_dicGroup_Right;
						break;
					case Net4PresetLocNo.Lower:		
						nSelect = this.m_nSelectGroup_Lower;
						dicGroup = this.m_dicGroup_Lower;
						break;
					case Net4PresetLocNo.Function:	
						nSelect = this.m_nSelectGroup_Function;
						dicGroup = this.m_dicGroup_Function;
						break;
					case Net4PresetLocNo.Subtotal:	
						nSelect = this.m_nSelectGroup_SubTotal;
						dicGroup = this.m_dicGroup_SubTotal;
						break;
					case Net4PresetLocNo.Operator:	
						nSelect = this.m_nSelectGroup_Operator;
						dicGroup = this.m_dicGroup_Operator;
						break;
					case Net4PresetLocNo.Selfservice:	
						nSelect = this.m_nSelectGroup_SelfService;
						dicGroup = this.m_dicGroup_SelfService;
						break;
					case Net4PresetLocNo.SelfservicePlu:	
						nSelect = this.m_nSelectGroup_SelfServicePlu;
						dicGroup = this.m_dicGroup_SelfServicePlu;
						break;
					case Net4PresetLocNo.SelfserviceSearch:	
						nSelect = this.m_nSelectGroup_SelfServiceSearch;
						dicGroup = this.m_dicGroup_SelfServiceSearch;
						break;
				}
				dlg.m_dicGroup = dicGroup;
				if (dlg.ShowDialog() == DialogResult.OK)
				{   
					listViewGroup.Items[nSelNo].SubItems[1].Text = dlg.m_sName;
					// The dictionary is keyed by the group number chosen in the switch, not by
					// nSelNo, which is only the list view row.
					dicGroup[nSelect] = dlg.m_sName;
					foreach (DataRow dr in m_datatablePresetKey.Rows)
					{
						if (dr.RowState != DataRowState.Deleted)
						{
							int nKeyGroupNo = m_tablePresetKey.GetNumericValue(dr, 3);
							int nKeyLocation = m_tablePresetKey.GetNumericValue(dr, 2);
							if (nKeyGroupNo == nSelect && nKeyLocation == (int)m_nSelectLocation)
							{
								// Each key row carries its group name in column 28, so a rename
								// rewrites it on every page of that group, scanning the whole
								// table rather than m_KeyRows.
								m_tablePresetKey.SetValue(dr, 28, dlg.m_sName);
							}
						}
					}
					m_bModified = true;
				}
			}
		}

		/// <summary>
		/// Opens the name dialog in page mode (m_nType 1) with the selected page's text. On OK the
		/// new name replaces the list box item and the entry at [focused group][page index] in the
		/// location's page-name lists. It is also written to column 29 of the undeleted rows in
		/// m_KeyRows.
		/// </summary>
		private void listBoxPage_DoubleClick(object sender, EventArgs e)
		{
			// 没选择
			int selIndex=listBoxPage.SelectedIndex;
			if(selIndex==-1)
				return;
			// 启动编辑界面
			using (EditNet4GroupPageName dlg = new EditNet4GroupPageName())
			{
				dlg.m_nType = 1;
				// 页名
				dlg.m_sName = listBoxPage.SelectedItem.ToString();
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					int n2;
					ArrayList nameListList = null;
					switch (m_nSelectLocation)
					{
						case Net4PresetLocNo.Main:		
							nameListList = m_aPageNames_Main;
							break;
						case Net4PresetLocNo.Right:		
							nameListList = m_aPageNames_Right;
							break;
						case Net4PresetLocNo.Lower:		
							nameListList = m_aPageNames_Lower;
							break;
						case Net4PresetLocNo.Function:	
							nameListList = m_aPageNames_Function;
							break;
						case Net4PresetLocNo.Subtotal:	
							nameListList = m_aPageNames_SubTotal;
							break;
						case Net4PresetLocNo.Operator:	
							nameListList = m_aPageNames_Operator;
							break;
						case Net4PresetLocNo.Selfservice:	
							nameListList = m_aPageNames_SelfService;
							break;
						case Net4PresetLocNo.SelfservicePlu:	
							nameListList = m_aPageNames_SelfServicePlu;
							break;
						case Net4PresetLocNo.SelfserviceSearch:	
							nameListList = m_aPageNames_SelfServiceSeach;
							break;
						default:
							break;
					}
					this.listBoxPage.Items[selIndex] = dlg.m_sName;
					// nameListList is a list of per-group name lists: the focused group row picks
					// the inner list and selIndex picks the page within it.
					n2 = listViewGroup.FocusedItem.Index;
					((ArrayList)nameListList[n2])[selIndex] = dlg.m_sName;
					foreach (DataRow dr in m_KeyRows)
					{
						if (dr.RowState != DataRowState.Deleted)
						{
							// Only rows in m_KeyRows, the page last loaded by RefreshSinglePanel2,
							// receive the new page name, unlike the group rename, which scans the
							// whole table.
							m_tablePresetKey.SetValue(dr, 29, dlg.m_sName);
						}
					}
					m_bModified = true;
				}
			}
		}
		#endregion

    #region 键盘区刷新
		/// <summary>
		/// 刷新所有预设项
		/// </summary>
		private void RefreshAllPanel()
		{
			// 清除控件
			ClearControls();
			
			// 刷新预设项区域
			ShowAreaPanel();

			// 刷新所有预设项
			ShowPresetKey();
		}
		
		/// <summary>
		///  刷新单板子预设项
		/// </summary>
		/// <param name="keyList">预设项列表,键盘已存在的控件</param>
		/// <param name="ctrllist">预设项控件列表</param>
		/// <param name="pnls">预设区域</param>
		/// <param name="bCanMove">是否刷新大小</param>
		private void RefreshSinglePanel(ArrayList keyList, ArrayList ctrllist,Net4PresetLocationPanel pnls,bool bCanMove)
		{
			// Any exception from clearing or rebuilding is logged and swallowed, so the form stays
			// open with whatever controls exist at that point.
			try
			{
				// 清除键盘原有的控件列表
				for (int i = ctrllist.Count - 1; i >= 0; i--)
				{
					// The list is walked from the end so each removal leaves the indexes still to
					// visit valid. Each removed control then has DeleteControls called.
					Net4PresetKeyControl ctrl = (Net4PresetKeyControl)ctrllist[i];
					
					ctrllist.Remove(ctrl);
					
					ctrl.DeleteControls();
				}
				// Unlike RefreshSinglePanel2, keyList is passed as given and is not reloaded from
				// the table first.
				RefreshPanel(keyList, pnls, pnls.m_nGridW, pnls.m_nGridH, ctrllist, bCanMove);

			}
			catch (Exception e)
			{
				SlpClient.m_EventLog.LogException(e);
			}
		}

		/// <summary>
		///  刷新单板子预设项
		/// </summary>
		/// <param name="keyList">预设项列表,键盘已存在的控件</param>
		/// <param name="ctrllist">预设项控件列表</param>
		/// <param name="pnls">预设区域</param>
		/// <param name="ngroupNo">组号</param>
		/// <param name="npageNo">页号</param>
		/// <param name="bCanMove">是否刷新大小</param>
		private void RefreshSinglePanel2(ArrayList keyList,ArrayList ctrllist,Net4PresetLocationPanel pnls, int ngroupNo, int npageNo,bool bCanMove)
		{
			// The preset-key table and the DataTable for record m_nRecNo are fetched only on first
			// use. Later calls reuse m_datatablePresetKey, so row changes made earlier stay
			// visible across refreshes.
			if (m_tablePresetKey == null)
			{
				m_tablePresetKey = m_SlpClient.GetTable(SlpDataTableId.dn_scpreset_key);
				m_tablePresetKey.Get(m_nRecNo, out m_datatablePresetKey);
			}
			
			// 清除保存的所有预设项
			m_KeyRows.Clear();
			// Both lists are refilled with only the shown page's rows. m_KeyRows is what page
			// delete and page rename act on afterwards.
			keyList.Clear();

            // 清除已存在的控件
			for (int i = ctrllist.Count - 1; i >= 0; i--)
			{
				// As in RefreshSinglePanel, controls are removed from the end backward and each
				// has DeleteControls called.
				Net4PresetKeyControl ctrl = (Net4PresetKeyControl)ctrllist[i];
				
				ctrllist.Remove(ctrl);
				
				ctrl.DeleteControls();
			}

			// 取得对应组和页的预设项列表
			foreach (DataRow dr in m_datatablePresetKey.Select(
				"KeyLocation=" + ((int)m_nSelectLocation).ToString() +
				" and GroupNo = " + ngroupNo.ToString() + 
				" and PageNo = " + npageNo.ToString(), "GroupNo,PageNo,KeyId"))
			{
				// The filter above matches KeyLocation, GroupNo and PageNo; for group 2 and page 3
				// it reads "KeyLocation=<location> and GroupNo = 2 and PageNo = 3", ordered by
				// GroupNo, PageNo, KeyId. This check keeps deleted rows out of both lists.
				if (dr.RowState != DataRowState.Deleted)
				{
					m_KeyRows.Add(dr);
					keyList.Add(dr);
				}
			}
			// 将键按行、列加以排序
			m_KeyRows.Sort(new DbRowComparer2Col(m_tablePresetKey));
			keyList.Sort(new DbRowComparer2(m_tablePresetKey));

			// The selection is reset because its controls were just destroyed. Until pnl_Click
			// runs again, buttonEdit_Click and a single DeleteKey return early because m_SelectRow
			// is null.
			m_nSelectKeyNo = 0;
			m_SelectCtrl = null;
			m_SelectKeyId = 0;
			m_SelectRow = null;

			RefreshPanel(keyList, pnls, pnls.m_nGridW, pnls.m_nGridH,ctrllist, bCanMove);
		}
		#endregion

    #region 预设项编辑
        /// <summary>
		/// 编辑预设项
		/// </summary>
		/// <param name="sender">触发事件的对象</param>
		/// <param name="e">事件参数</param>
		private void pnl_DoubleClick(object sender, EventArgs e)
		{
			// A key panel with no DataRow is ignored. The dialog receives the row, the table, the
			// parent's client size, the dot grid size, the selected key number and control, and
			// flags taken from m_nKeyboardType: 2 sets m_bIsUni9, 3 sets m_bIsUni8, 4 through 11
			// set m_bIsUni10, 12 sets m_bIsWmMicro, and any other value sets none.
			DataRow row = ((Net4PresetKeyPanel)sender).m_DataRow;
			if (row == null)
				return;

			using (EditNet4PresetKey dlg = new EditNet4PresetKey())
			{
				dlg.m_slpClient = m_SlpClient;
				dlg.m_CurrentRow = row;
				dlg.m_tablePresetKey = this.m_tablePresetKey;
				dlg.m_nLocationWidth = ((Net4PresetKeyPanel)sender).Parent.ClientSize.Width;
                dlg.m_nLocationHeight = ((Net4PresetKeyPanel)sender).Parent.ClientSize.Height;
				dlg.m_nPresetKeyNo = m_nSelectKeyNo;
				dlg.m_SelectCtrl = this.m_SelectCtrl;
                dlg.m_bIsUni9 = (m_nKeyboardType == 2);
                dlg.m_bIsUni8 = (m_nKeyboardType == 3);
                dlg.m_bIsUni10 = (m_nKeyboardType >= 4 && m_nKeyboardType <= 11);
                dlg.m_bIsWmMicro = (m_nKeyboardType == 12);

                dlg.m_nDotGridWidth = ((Net4PresetKeyPanel)sender).m_nDotWidth;
                dlg.m_nDotGridHeight = ((Net4PresetKeyPanel)sender).m_nDotHeight;
              dlg.m_bIsAutoLayoutFlag = checkBoxAutoLayout.Checked;
              if (dlg.ShowDialog() == DialogResult.OK)
				{
					// 刷新预设项
					if (dlg.m_bNeedRefImg)
					{
						// Image data is reloaded before RefreshKey redraws the key, so the redraw
						// uses any images the dialog changed.
						InitImgData();
					}
					RefreshKey(row, (Net4PresetKeyPanel)sender);
                    // For the m_bIsUni10 keyboard types, a key of type CONST_BACKGROUND_KEYTYPE
                    // goes to the back of the z-order so the other keys are drawn over it. The
                    // control moved is m_SelectCtrl, the last clicked key.
                    if (dlg.m_bIsUni10 && dlg.m_SelectCtrl.m_nKeyType == CONST_BACKGROUND_KEYTYPE)
                    {
                        m_SelectCtrl.SendToBack();
                    }
					m_bModified = true;
				}
			}
		}

		/// <summary>
		///  响应预设项左键按下菜单
		/// </summary>
		/// <param name="sender">触发事件的对象</param>
		/// <param name="e">事件参数</param>
		private void pnl_MouseDown(object sender, MouseEventArgs e)
		{
			// The copy/cut menu is attached only to the currently selected key; a press on any
			// other key clears that key's menu, so it shows none.
			if (this.m_SelectCtrl != (Net4PresetKeyPanel)sender)
			{
				((Net4PresetKeyPanel)sender).ContextMenuStrip = null;
				return;
			}
			((Net4PresetKeyPanel)sender).ContextMenuStrip = MenuCopyCut;

		}

		/// <summary>
		/// Marks the form modified when the mouse is released over the selected key and its row's
		/// state is Modified; rows in any other state, Added included, leave the flag unchanged
		/// here.
		/// </summary>
		private void pnl_MouseUp(object sender, MouseEventArgs e)
		{
			if(this.m_SelectCtrl == (Net4PresetKeyPanel)sender &&
				((Net4PresetKeyPanel)sender).m_DataRow.RowState == DataRowState.Modified)
				m_bModified = true;
		}

		/// <summary>
		///  预设项面板单击事件
		/// </summary>
		/// <param name="sender">触发事件的对象</param>
		/// <param name="e">事件参数</param>
		private void pnl_Click(object sender, EventArgs e)
		{
			// Records this key's row, parent panel number, key id, key number and control as the
			// current selection, which buttonEdit_Click, DeleteKey and pnl_MouseDown read.
			// ShowShadow is then called to mark it.
			m_SelectRow = ((Net4PresetKeyPanel)sender).m_DataRow;
			m_SelectParentPnl = ((Net4PresetKeyPanel)sender).m_nParentPanel;
			m_SelectKeyId = ((Net4PresetKeyPanel)sender).m_nKeyId;
			
			m_nSelectKeyNo = ((Net4PresetKeyPanel)sender).m_nKeyNo;
			m_SelectCtrl = (Net4PresetKeyPanel)sender;

			ShowShadow();
		}

		/// <summary>
		/// A resize records the same selection fields as a click, so the resized key becomes the
		/// selection, and it marks the form modified. ShowShadow is not called here.
		/// </summary>
		private void pnl_SizeChanged(object sender, EventArgs e)
		{
			m_SelectRow = ((Net4PresetKeyPanel)sender).m_DataRow;
			m_SelectParentPnl = ((Net4PresetKeyPanel)sender).m_nParentPanel;
			m_SelectKeyId = ((Net4PresetKeyPanel)sender).m_nKeyId;
			
			m_nSelectKeyNo = ((Net4PresetKeyPanel)sender).m_nKeyNo;
			m_SelectCtrl = (Net4PresetKeyPanel)sender;
			m_bModified = true;
		}
		/// <summary>
		///  编辑预设项事件
		/// </summary>
		/// <param name="sender">触发事件的对象</param>
		/// <param name="e">事件参数</param>
		private void buttonEdit_Click(object sender, EventArgs e)
		{
			// Needs a key chosen by pnl_Click, with m_SelectRow set and a positive
			// m_SelectParentPnl. The dialog is set up as in pnl_DoubleClick, except the sizes come
			// from m_SelectCtrl rather than the sender.
			if (this.m_SelectRow == null || this.m_SelectParentPnl <= 0)
				return;

			using (EditNet4PresetKey dlg = new EditNet4PresetKey())
			{
				dlg.m_slpClient = m_SlpClient;
				dlg.m_CurrentRow = this.m_SelectRow;
				dlg.m_tablePresetKey = m_tablePresetKey;
				dlg.m_nPresetKeyNo = m_nSelectKeyNo;
				dlg.m_nDotGridWidth = m_SelectCtrl.m_nDotWidth;
				dlg.m_nDotGridHeight = m_SelectCtrl.m_nDotHeight;
				dlg.m_SelectCtrl = this.m_SelectCtrl;
				dlg.m_nLocationWidth = m_SelectCtrl.Parent.ClientSize.Width;
				dlg.m_nLocationHeight = m_SelectCtrl.Parent.ClientSize.Height;
				dlg.m_bIsUni9 = (m_nKeyboardType == 2);
				dlg.m_bIsUni8 = (m_nKeyboardType == 3);
                dlg.m_bIsUni10 = (m_nKeyboardType >= 4 && m_nKeyboardType <= 11);
                dlg.m_bIsWmMicro = (m_nKeyboardType == 12);
				dlg.m_bIsAutoLayoutFlag = checkBoxAutoLayout.Checked;

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					if (dlg.m_bNeedRefImg)
					{
						InitImgData();
					}
					// 刷新预设项
					RefreshKey(m_SelectRow, m_SelectCtrl);
					if (dlg.m_bIsUni10
						&& dlg.m_SelectCtrl.m_nKeyType == CONST_BACKGROUND_KEYTYPE)
					{
						m_SelectCtrl.SendToBack();
					}
					m_bModified = true;
				}
			}			
		}



		/// <summary>
		///  删除预设项事件
		/// </summary>
		/// <param name="sender">触发事件的对象</param>
		/// <param name="e">事件参数</param>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			// The selected row and parent panel are cleared so edit and single delete stay
			// inactive until the next click. m_SelectCtrl and m_SelectKeyId keep their old values.
			DeleteKey(false);
			m_SelectRow = null;
			m_SelectParentPnl = 0;
			m_bModified = true;
		}

		/// <summary>
		/// Same as buttonDelete_Click, but every key of each active location is cleared.
		/// </summary>
		private void buttonDeleteAll_Click(object sender, System.EventArgs e)
		{
			this.DeleteKey(true);
			m_SelectRow = null;
			m_SelectParentPnl = 0;
			m_bModified = true;
		}
		
		/// <summary>
		///  删除预设项
		/// </summary>
		/// <param name="isAll">是否删除全部</param>
		private void DeleteKey(bool isAll)
		{
			// With isAll true, each location whose active flag is set loses all its keys, and
			// several flags may be set at once. With isAll false, only the first control found
			// with key id m_SelectKeyId is removed.
			if (isAll)
			{
				int i;
				if (m_bMainActive)
				{
					// All rows are marked deleted before the control loop, because that loop
					// removes entries from arraylistMainKey, and changing an ArrayList during its
					// own foreach throws.
					foreach (DataRow dr in arraylistMainKey)
					{
						dr.Delete();
					}

					// Each control's row is also taken out of m_KeyRows and the key list. Walking
					// from the end keeps the index valid while controls are removed.
					for (i = arraylistMainKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistMainKeyCtrl[i];
						m_KeyRows.Remove(ctrl.m_DataRowKey);
						arraylistMainKey.Remove(ctrl.m_DataRowKey);
						arraylistMainKeyCtrl.Remove(ctrl);
						ctrl.DeleteControls();
					}
				}
				if (m_bRightActive)
				{
					foreach (DataRow dr in arraylistRightKey)
					{
						dr.Delete();
					}

					for (i = arraylistRightKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistRightKeyCtrl[i];
						m_KeyRows.Remove(ctrl.m_DataRowKey);
						arraylistRightKey.Remove(ctrl.m_DataRowKey);
						arraylistRightKeyCtrl.Remove(ctrl);
						ctrl.DeleteControls();
					}
				}
				if (m_bLowerActive)
				{
					foreach (DataRow dr in arraylistLowerKey)
					{
						dr.Delete();
					}

					for (i = arraylistLowerKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistLowerKeyCtrl[i];
						m_KeyRows.Remove(ctrl.m_DataRowKey);
						arraylistLowerKey.Remove(ctrl.m_DataRowKey);
						arraylistLowerKeyCtrl.Remove(ctrl);
						ctrl.DeleteControls();
					}
				}
				if (m_bFunctionActive)
				{
					foreach (DataRow dr in arraylistFunctionKey)
					{
						dr.Delete();
					}

					for (i = arraylistFunctionKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistFunctionKeyCtrl[i];
						m_KeyRows.Remove(ctrl.m_DataRowKey);
						arraylistFunctionKey.Remove(ctrl.m_DataRowKey);
						arraylistFunctionKeyCtrl.Remove(ctrl);
						ctrl.DeleteControls();
					}
				}
				if (m_bSubTotalActive)
				{
					foreach (DataRow dr in arraylistSubtotalKey)
					{
						dr.Delete();
					}

					for (i = arraylistSubtotalKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistSubtotalKeyCtrl[i];
						m_KeyRows.Remove(ctrl.m_DataRowKey);
						arraylistSubtotalKey.Remove(ctrl.m_DataRowKey);
						arraylistSubtotalKeyCtrl.Remove(ctrl);
						ctrl.DeleteControls();
					}
				}
				if (m_bOperatorActive)
				{
					foreach (DataRow dr in arraylistOperatorKey)
					{
						dr.Delete();
					}

					for (i = arraylistOperatorKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistOperatorKeyCtrl[i];
						m_KeyRows.Remove(ctrl.m_DataRowKey);
						arraylistOperatorKey.Remove(ctrl.m_DataRowKey);
						arraylistOperatorKeyCtrl.Remove(ctrl);
						ctrl.DeleteControls();
					}
				}
				if (m_bSelfServiceActive)
				{
					foreach (DataRow dr in arraylistSelfserviceKey)
					{
						dr.Delete();
					}

					for (i = arraylistSelfserviceKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistSelfserviceKeyCtrl[i];
						m_KeyRows.Remove(ctrl.m_DataRowKey);
						arraylistSelfserviceKey.Remove(ctrl.m_DataRowKey);
						arraylistSelfserviceKeyCtrl.Remove(ctrl);
						ctrl.DeleteControls();
					}
				}
				if (m_bSelfServicePluActive)
				{
					foreach (DataRow dr in arraylistSelfservicePluKey)
					{
						dr.Delete();
					}

					for (i = arraylistSelfservicePluKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistSelfservicePluKeyCtrl[i];
						m_KeyRows.Remove(ctrl.m_DataRowKey);
						arraylistSelfservicePluKey.Remove(ctrl.m_DataRowKey);
						arraylistSelfservicePluKeyCtrl.Remove(ctrl);
						ctrl.DeleteControls();
					}
				}
				if (m_bSelfServiceSearchActive)
				{
					foreach (DataRow dr in arraylistSelfserviceSearchKey)
					{
						dr.Delete();
					}

					for (i = arraylistSelfserviceSearchKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistSelfserviceSearchKeyCtrl[i];
						m_KeyRows.Remove(ctrl.m_DataRowKey);
						arraylistSelfserviceSearchKey.Remove(ctrl.m_DataRowKey);
						arraylistSelfserviceSearchKeyCtrl.Remove(ctrl);
						ctrl.DeleteControls();
					}
				}
			}
			else
			{
				// A single delete needs a clicked key with a positive parent panel and key id.
				// Otherwise nothing is removed, though the caller still sets m_bModified.
				if (this.m_SelectRow == null ||  this.m_SelectParentPnl <= 0 || this.m_SelectKeyId <= 0)
					return;

				int i;
				if (m_bMainActive)
				{
					// Each active location's controls are searched from the end for the selected
					// key id. On a match, the row leaves both lists, is marked deleted, and its
					// control is removed and destroyed. The method then returns at once, so the
					// Sort calls and the remaining locations are skipped.
					for (i = arraylistMainKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistMainKeyCtrl[i];
						if (ctrl.m_nKeyId == m_SelectKeyId)
						{
							arraylistMainKey.Remove(ctrl.m_DataRowKey);
							m_KeyRows.Remove(ctrl.m_DataRowKey);
							ctrl.m_DataRowKey.Delete();
							arraylistMainKeyCtrl.Remove(ctrl);
							ctrl.DeleteControls();
							return;
						}
					}
					// Reached only when this location had no matching control; the search then
					// moves on to the next active location.
					arraylistMainKey.Sort(new DbRowComparer2(m_tablePresetKey));
				}
				if (m_bRightActive)
				{
					for (i = arraylistRightKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistRightKeyCtrl[i];
						if (ctrl.m_nKeyId == m_SelectKeyId)
						{
							arraylistRightKey.Remove(ctrl.m_DataRowKey);
							m_KeyRows.Remove(ctrl.m_DataRowKey);
							ctrl.m_DataRowKey.Delete();
							arraylistRightKeyCtrl.Remove(ctrl);
							ctrl.DeleteControls();
							return;
						}
					}
					arraylistRightKey.Sort(new DbRowComparer2(m_tablePresetKey));
				}
				if (m_bLowerActive)
				{
					for (i = arraylistLowerKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistLowerKeyCtrl[i];
						if (ctrl.m_nKeyId == m_SelectKeyId)
						{
							arraylistLowerKey.Remove(ctrl.m_DataRowKey);
							m_KeyRows.Remove(ctrl.m_DataRowKey);
							ctrl.m_DataRowKey.Delete();
							arraylistLowerKeyCtrl.Remove(ctrl);
							ctrl.DeleteControls();
							return;
						}
					}

					arraylistLowerKey.Sort(new DbRowComparer2(m_tablePresetKey));
				}
				if (m_bFunctionActive)
				{
					for (i = arraylistFunctionKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistFunctionKeyCtrl[i];
						if (ctrl.m_nKeyId == m_SelectKeyId)
						{
							arraylistFunctionKey.Remove(ctrl.m_DataRowKey);
							m_KeyRows.Remove(ctrl.m_DataRowKey);
							ctrl.m_DataRowKey.Delete();
							arraylistFunctionKeyCtrl.Remove(ctrl);
							ctrl.DeleteControls();
							return;
						}
					}
					arraylistFunctionKey.Sort(new DbRowComparer2(m_tablePresetKey));
				}
				if (m_bSubTotalActive)
				{
					for (i = arraylistSubtotalKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistSubtotalKeyCtrl[i];
						if (ctrl.m_nKeyId == m_SelectKeyId)
						{
							arraylistSubtotalKey.Remove(ctrl.m_DataRowKey);
							m_KeyRows.Remove(ctrl.m_DataRowKey);
							ctrl.m_DataRowKey.Delete();
							arraylistSubtotalKeyCtrl.Remove(ctrl);
							ctrl.DeleteControls();
							return;
						}
					}
					arraylistSubtotalKey.Sort(new DbRowComparer2(m_tablePresetKey));
				}
				if (m_bOperatorActive)
				{
					for (i = arraylistOperatorKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistOperatorKeyCtrl[i];
						if (ctrl.m_nKeyId == m_SelectKeyId)
						{
							arraylistOperatorKey.Remove(ctrl.m_DataRowKey);
							m_KeyRows.Remove(ctrl.m_DataRowKey);
							ctrl.m_DataRowKey.Delete();
							arraylistOperatorKeyCtrl.Remove(ctrl);
							ctrl.DeleteControls();
							return;
						}
					}
					arraylistOperatorKey.Sort(new DbRowComparer2(m_tablePresetKey));
				}
				if (m_bSelfServiceActive)
				{
					for (i = arraylistSelfserviceKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistSelfserviceKeyCtrl[i];
						if (ctrl.m_nKeyId == m_SelectKeyId)
						{
							arraylistSelfserviceKey.Remove(ctrl.m_DataRowKey);
							m_KeyRows.Remove(ctrl.m_DataRowKey);
							ctrl.m_DataRowKey.Delete();
							arraylistSelfserviceKeyCtrl.Remove(ctrl);
							ctrl.DeleteControls();
							return;
						}
					}
					arraylistSelfserviceKey.Sort(new DbRowComparer2(m_tablePresetKey));
				}
				if (m_bSelfServicePluActive)
				{
					for (i = arraylistSelfservicePluKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistSelfservicePluKeyCtrl[i];
						if (ctrl.m_nKeyId == m_SelectKeyId)
						{
							arraylistSelfservicePluKey.Remove(ctrl.m_DataRowKey);
							m_KeyRows.Remove(ctrl.m_DataRowKey);
							ctrl.m_DataRowKey.Delete();
							arraylistSelfservicePluKeyCtrl.Remove(ctrl);
							ctrl.DeleteControls();
							return;
						}
					}
					arraylistSelfservicePluKey.Sort(new DbRowComparer2(m_tablePresetKey));
				}
				if (m_bSelfServiceSearchActive)
				{
					for (i = arraylistSelfserviceSearchKeyCtrl.Count - 1; i >= 0; i--)
					{
						Net4PresetKeyControl ctrl = (Net4PresetKeyControl)arraylistSelfserviceSearchKeyCtrl[i];
						if (ctrl.m_nKeyId == m_SelectKeyId)
						{
							arraylistSelfserviceSearchKey.Remove(ctrl.m_DataRowKey);
							m_KeyRows.Remove(ctrl.m_DataRowKey);
							ctrl.m_DataRowKey.Delete();
							arraylistSelfserviceSearchKeyCtrl.Remove(ctrl);
							ctrl.DeleteControls();
							return;
						}
					}
					arraylistSelfserviceSearchKey.Sort(new DbRowComparer2(m_tablePresetKey));
				}
				// Runs only when no active location held the selected key. Here m_KeyRows is
				// sorted with DbRowComparer2, while RefreshSinglePanel2 sorts it with
				// DbRowComparer2Col.
				m_KeyRows.Sort(new DbRowComparer2(m_tablePresetKey));
			}
		}
		#endregion

    #region 保存

		/// <summary>
		/// Stores the preset name, calls SaveIsAutoLayout, sets m_bSaved and clears m_bModified,
		/// the flag every edit handler in this form sets.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			// Trim removes leading and trailing spaces before the name goes into column 1 of the
			// preset row, so "  A  " is stored as "A".
			m_tablePreset.SetValue(m_rowPreset, 1,  this.textBoxName.Text.Trim());
      SaveIsAutoLayout();
      m_bSaved = true;
			m_bModified = false;
		}
		#endregion
	}
}
