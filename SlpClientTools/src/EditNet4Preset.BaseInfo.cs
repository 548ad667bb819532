/*
 * Builds the preset-key group and page structure for each keyboard location and lays out the
 * location panels of the preset editor form. ShowBaseinfo shows or hides the five
 * grouping-location buttons by keyboard type and fills the preset name box. It then calls
 * GetGroupPage, which rebuilds nine parallel sets of state from the preset key table and picks
 * each location's initial group and page. Each set holds a group-name dictionary, a list of
 * page-number lists and a list of page-name lists. ShowAreaPanel positions and sizes each location
 * panel from its config row, copies its grid spacing, and sizes a hidden overlay whose active flag
 * also enables the matching location button. Both methods branch on m_nKeyboardType, and the range
 * 2 to 11 decides whether the grouping locations take part at all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	public partial class EditNet4Preset : FormEx
	{
		// 기능그룹명 및 페이지 명.
		private void GetGroupPage(){
			// GROUP/PAGE명 얻기.
			listViewGroup.Items.Clear();
			listBoxPage.Items.Clear();
			// Every location's three collections are emptied before refilling, because the code
			// below only adds to them: the group dictionary would throw on a repeated group
			// number, and the lists would grow on each call. The selected group and page fields
			// are not reset here.
			m_dicGroup_Main.Clear();	// 그룹명.
			m_aPageIdList_Main.Clear();	// 그룹에 속한 페이지ID 목록.
			m_aPageNames_Main.Clear();	// 페이지명 목록.
			m_dicGroup_Right.Clear();	// 그룹명.
			m_aPageIdList_Right.Clear();	// 그룹에 속한 페이지ID 목록.
			m_aPageNames_Right.Clear();	// 페이지명 목록.
			m_dicGroup_Lower.Clear();	// 그룹명.
			m_aPageIdList_Lower.Clear();	// 그룹에 속한 페이지ID 목록.
			m_aPageNames_Lower.Clear();	// 페이지명 목록.
			m_dicGroup_Function.Clear();	// 그룹명.
			m_aPageIdList_Function.Clear();	// 그룹에 속한 페이지ID 목록.
			m_aPageNames_Function.Clear();	// 페이지명 목록.
			m_dicGroup_SubTotal.Clear();		// 그룹명.
			m_aPageIdList_SubTotal.Clear();		// 그룹에 속한 페이지ID 목록.
			m_aPageNames_SubTotal.Clear();		// 페이지명 목록.
			m_dicGroup_Operator.Clear();			// 그룹명.
			m_aPageIdList_Operator.Clear();		// 그룹에 속한 페이지ID 목록.
			m_aPageNames_Operator.Clear();		// 페이지명 목록.
			m_dicGroup_SelfService.Clear();		// 그룹명.
			m_aPageIdList_SelfService.Clear();		// 그룹에 속한 페이지ID 목록.
			m_aPageNames_SelfService.Clear();		// 페이지명 목록.
			m_dicGroup_SelfServicePlu.Clear();		// 그룹명.
			m_aPageIdList_SelfServicePlu.Clear();		// 그룹에 속한 페이지ID 목록.
			m_aPageNames_SelfServicePlu.Clear();		// 페이지명 목록.
			m_dicGroup_SelfServiceSearch.Clear();		// 그룹명.
			m_aPageIdList_SelfServiceSearch.Clear();		// 그룹에 속한 페이지ID 목록.
			m_aPageNames_SelfServiceSeach.Clear();		// 페이지명 목록.

			// With a non-empty key table, each location is built from its own rows. Otherwise the
			// else branch gives all nine locations one default group and page.
			if( m_datatablePresetKey != null && m_datatablePresetKey.Rows.Count > 0 ){
				int nGroupNo;
				int nPageNo;
				bool bFlg;
				// Enum.GetValues returns the values sorted by their underlying numbers, so
				// locations are processed in that order until the end marker.
				foreach(Net4PresetLocNo nKind in Enum.GetValues(typeof(Net4PresetLocNo))){
					// Reaching the end marker leaves the whole method, not just the loop, so any
					// enum value sorted after it is never loaded.
					if(nKind == Net4PresetLocNo.Net4PresetLocNo_End){
						return;
					}
					// These locals alias the location's member collections, so adding to them
					// fills the fields directly.
					SortedDictionary<int, string> dicGroup = null;	// 그룹명.
					ArrayList aPageIdList = null;	// 그룹에 속한 페이지ID 목록.
					ArrayList aPageNames = null;	// 페이지명 목록.
					switch(nKind){
						case Net4PresetLocNo.Main:
							dicGroup = m_dicGroup_Main;
							aPageIdList = m_aPageIdList_Main;
							aPageNames = m_aPageNames_Main;
							break;
						case Net4PresetLocNo.Right:
							dicGroup = m_dicGroup_Right;
							aPageIdList = m_aPageIdList_Right;
							aPageNames = m_aPageNames_Right;
							break;
						case Net4PresetLocNo.Lower:
							dicGroup = m_dicGroup_Lower;
							aPageIdList = m_aPageIdList_Lower;
							aPageNames = m_aPageNames_Lower;
							break;
						case Net4PresetLocNo.Function:
							dicGroup = m_dicGroup_Function;
							aPageIdList = m_aPageIdList_Function;
							aPageNames = m_aPageNames_Function;
							break;
						case Net4PresetLocNo.Subtotal:
							dicGroup = m_dicGroup_SubTotal;
							aPageIdList = m_aPageIdList_SubTotal;
							aPageNames = m_aPageNames_SubTotal;
							break;
						case Net4PresetLocNo.Operator:
							dicGroup = m_dicGroup_Operator;
							aPageIdList = m_aPageIdList_Operator;
							aPageNames = m_aPageNames_Operator;
							break;
						case Net4PresetLocNo.Selfservice:
							dicGroup = m_dicGroup_SelfService;
							aPageIdList = m_aPageIdList_SelfService;
							aPageNames = m_aPageNames_SelfService;
							break;
						case Net4PresetLocNo.SelfservicePlu:
							dicGroup = m_dicGroup_SelfServicePlu;
							aPageIdList = m_aPageIdList_SelfServicePlu;
							aPageNames = m_aPageNames_SelfServicePlu;
							break;
						case Net4PresetLocNo.SelfserviceSearch:
							dicGroup = m_dicGroup_SelfServiceSearch;
							aPageIdList = m_aPageIdList_SelfServiceSearch;
							aPageNames = m_aPageNames_SelfServiceSeach;
							break;
					}
					// Rows are filtered by the numeric location code and sorted by group, then
					// page. This keeps each group's rows contiguous and each page's rows together,
					// and the grouping walk below depends on that order.
					DataRow[] rows = m_datatablePresetKey.Select(String.Format("KeyLocation = {0}", (int) nKind), "groupno, pageno");
					// Tracking restarts for each location. bFlg is true until the first row of
					// this location has been handled.
					nGroupNo = 1;
					nPageNo = 1;
					bFlg = true;

					// With no key rows, a location still gets one group and one page, so the
					// editor always has something to select.
					switch(rows.Length){
					case 0:
						dicGroup.Add(1, "Preset Key Group 1");
						// Each group owns one inner list of page numbers and a parallel inner list
						// of page names, at the same index in the two outer lists.
						ArrayList aPageNoT = new ArrayList();
						aPageNoT.Add(1);
						aPageIdList.Add(aPageNoT);
						ArrayList aPageT = new ArrayList();
						aPageT.Add("Preset Key Page 1");
						aPageNames.Add(aPageT);
						// The default group 1 and page 1 become this location's current selection.
						switch(nKind){
							case Net4PresetLocNo.Main:
								m_nSelectGroup_Main = 1;
								m_nSelectPage_Main = 1;
								break;
							case Net4PresetLocNo.Right:
								m_nSelectGroup_Right = 1;
								m_nSelectPage_Right = 1;
								break;
							case Net4PresetLocNo.Lower:
								m_nSelectGroup_Lower = 1;
								m_nSelectPage_Lower = 1;
								break;
							case Net4PresetLocNo.Function:
								m_nSelectGroup_Function = 1;
								m_nSelectPage_Function = 1;
								break;
							case Net4PresetLocNo.Subtotal:
								m_nSelectGroup_SubTotal = 1;
								m_nSelectPage_SubTotal = 1;
								break;
							case Net4PresetLocNo.Operator:
								m_nSelectGroup_Operator = 1;
								m_nSelectPage_Operator = 1;
								break;
							case Net4PresetLocNo.Selfservice:
								m_nSelectGroup_SelfService = 1;
								m_nSelectPage_SelfService = 1;
								break;
							case Net4PresetLocNo.SelfservicePlu:
								m_nSelectGroup_SelfServicePlu = 1;
								m_nSelectPage_SelfServicePlu = 1;
								break;
							case Net4PresetLocNo.SelfserviceSearch:
								m_nSelectGroup_SelfServiceSearch = 1;
								m_nSelectPage_SelfServiceSearch = 1;
								break;
						}
						break;
					default:
						// Consecutive rows with the same group and page are different keys on one
						// page and add nothing. A new page number appends to the current group's
						// inner lists, and a new group number starts new ones.
						foreach(DataRow row in rows){
							if(bFlg){
								bFlg = false;
								// Column 3 holds the group number and column 4 the page number.
								// Column 28 supplies the group name and column 29 the page name,
								// all through the table wrapper's positional getters.
								nGroupNo = m_tablePresetKey.GetNumericValue(row, 3);
								nPageNo = m_tablePresetKey.GetNumericValue(row, 4);
								// dicGroup is a SortedDictionary, so enumerating it yields group
								// numbers in ascending order regardless of insertion order.
								dicGroup.Add(nGroupNo, m_tablePresetKey.GetStringValue(row, 28));
								ArrayList aFirstPageNo = new ArrayList();
								aFirstPageNo.Add(nPageNo);
								aPageIdList.Add(aFirstPageNo);
								ArrayList aFirstPage = new ArrayList();
								aFirstPage.Add(m_tablePresetKey.GetStringValue(row, 29));
								aPageNames.Add(aFirstPage);
								// The first row is the lowest group and page after sorting, and it
								// becomes the initial selection for this location.
								switch(nKind){
									case Net4PresetLocNo.Main:
										m_nSelectGroup_Main = nGroupNo;
										m_nSelectPage_Main = nPageNo;
										break;
									case Net4PresetLocNo.Right:
										m_nSelectGroup_Right = nGroupNo;
										m_nSelectPage_Right = nPageNo;
										break;
									case Net4PresetLocNo.Lower:
										m_nSelectGroup_Lower = nGroupNo;
										m_nSelectPage_Lower = nPageNo;
										break;
									case Net4PresetLocNo.Function:
										m_nSelectGroup_Function = nGroupNo;
										m_nSelectPage_Function = nPageNo;
										break;
									case Net4PresetLocNo.Subtotal:
										m_nSelectGroup_SubTotal = nGroupNo;
										m_nSelectPage_SubTotal = nPageNo;
										break;
									case Net4PresetLocNo.Operator:
										m_nSelectGroup_Operator = nGroupNo;
										m_nSelectPage_Operator = nPageNo;
										break;
									case Net4PresetLocNo.Selfservice:
										m_nSelectGroup_SelfService = nGroupNo;
										m_nSelectPage_SelfService = nPageNo;
										break;
									case Net4PresetLocNo.SelfservicePlu:
										m_nSelectGroup_SelfServicePlu = nGroupNo;
										m_nSelectPage_SelfServicePlu = nPageNo;
										break;
									case Net4PresetLocNo.SelfserviceSearch:
										m_nSelectGroup_SelfServiceSearch = nGroupNo;
										m_nSelectPage_SelfServiceSearch = nPageNo;
										break;
								}
							}
							else{
								// 그룹이 다르면 새 그룹으로 등록.
								int nNewGroupNo = m_tablePresetKey.GetNumericValue(row, 3);
								// Example: rows with (group, page) of (1,1), (1,1), (1,2), (2,1)
								// give group keys {1, 2} and page ids [[1, 2], [1]]. Each page's
								// name comes from the first row of that page.
								int nNewPageNo = m_tablePresetKey.GetNumericValue(row, 4);
								// A changed group number adds a dictionary entry and a new pair of
								// inner lists at the end of both outer lists. Because a group's
								// rows are contiguous, a group number never returns after it
								// changes, so Add does not meet a duplicate key.
								if(nNewGroupNo != nGroupNo){
									dicGroup.Add(nNewGroupNo, m_tablePresetKey.GetStringValue(row, 28));
									ArrayList aNewPageNo = new ArrayList();
									aNewPageNo.Add(nNewPageNo);
									aPageIdList.Add(aNewPageNo);
									ArrayList aNewPage = new ArrayList();
									aNewPage.Add(m_tablePresetKey.GetStringValue(row, 29));
									aPageNames.Add(aNewPage);
									// Page tracking restarts at the new group's first page, so the
									// same page number in a later group is still recorded.
									nGroupNo = nNewGroupNo;
									nPageNo = nNewPageNo;
								}
								else{
									// Only the first row of each page contributes its page name.
									// Later rows with the same page number are skipped.
									if(nNewPageNo != nPageNo){
										((ArrayList)aPageIdList[aPageIdList.Count - 1]).Add(nNewPageNo);
										((ArrayList)aPageNames[aPageNames.Count - 1]).Add(m_tablePresetKey.GetStringValue(row, 29));
										nPageNo = nNewPageNo;
									}
								}
							}
						}
						break;
					}
				}
			}
			else{
				// データがない場合はデフォルト値を設定する。
				ArrayList arrayNameT = new ArrayList();
				// Without key data, every location gets a single group 1 and page 1 with default
				// names. Unlike the per-location empty case above, the selected group and page
				// fields are left untouched here.
				arrayNameT.Add("Preset Key Page 1");
				m_aPageNames_Main.Add(arrayNameT);
				m_dicGroup_Main.Add(1, "Preset Key Group 1");	// 그룹명.
				ArrayList arrayPageNoT = new ArrayList();
				arrayPageNoT.Add(1);
				m_aPageIdList_Main.Add(arrayPageNoT);
				ArrayList arrayNameT2 = new ArrayList();
				arrayNameT2.Add("Preset Key Page 1");
				m_aPageNames_Right.Add(arrayNameT2);
				m_dicGroup_Right.Add(1, "Preset Key Group 1");	// 그룹명.
				ArrayList arrayPageNoT2 = new ArrayList();
				arrayPageNoT2.Add(1);
				m_aPageIdList_Right.Add(arrayPageNoT2);
				ArrayList arrayNameT3 = new ArrayList();
				arrayNameT3.Add("Preset Key Page 1");
				m_aPageNames_Lower.Add(arrayNameT3);
				m_dicGroup_Lower.Add(1, "Preset Key Group 1");	// 그룹명.
				ArrayList arrayPageNoT3 = new ArrayList();
				arrayPageNoT3.Add(1);
				m_aPageIdList_Lower.Add(arrayPageNoT3);
				ArrayList arrayNameT4 = new ArrayList();
				arrayNameT4.Add("Preset Key Page 1");
				m_aPageNames_Function.Add(arrayNameT4);
				m_dicGroup_Function.Add(1, "Preset Key Group 1");	// 그룹명.
				ArrayList arrayPageNoT4 = new ArrayList();
				arrayPageNoT4.Add(1);
				m_aPageIdList_Function.Add(arrayPageNoT4);
				ArrayList arrayNameT5 = new ArrayList();
				arrayNameT5.Add("Preset Key Page 1");
				m_aPageNames_SubTotal.Add(arrayNameT5);
				m_dicGroup_SubTotal.Add(1, "Preset Key Group 1");	// 그룹명.
				ArrayList arrayPageNoT5 = new ArrayList();
				arrayPageNoT5.Add(1);
				m_aPageIdList_SubTotal.Add(arrayPageNoT5);
				ArrayList arrayNameT6 = new ArrayList();
				arrayNameT6.Add("Preset Key Page 1");
				m_aPageNames_Operator.Add(arrayNameT6);
				m_dicGroup_Operator.Add(1, "Preset Key Group 1");	// 그룹명.
				ArrayList arrayPageNoT6 = new ArrayList();
				arrayPageNoT6.Add(1);
				m_aPageIdList_Operator.Add(arrayPageNoT6);
				ArrayList arrayNameT7 = new ArrayList();
				arrayNameT7.Add("Preset Key Page 1");
				m_aPageNames_SelfService.Add(arrayNameT7);
				m_dicGroup_SelfService.Add(1, "Preset Key Group 1");	// 그룹명.
				ArrayList arrayPageNoT7 = new ArrayList();
				arrayPageNoT7.Add(1);
				m_aPageIdList_SelfService.Add(arrayPageNoT7);
				ArrayList arrayNameT8 = new ArrayList();
				arrayNameT8.Add("Preset Key Page 1");
				m_aPageNames_SelfServicePlu.Add(arrayNameT8);
				m_dicGroup_SelfServicePlu.Add(1, "Preset Key Group 1");	// 그룹명.
				ArrayList arrayPageNoT8 = new ArrayList();
				arrayPageNoT8.Add(1);
				m_aPageIdList_SelfServicePlu.Add(arrayPageNoT8);
				ArrayList arrayNameT9 = new ArrayList();
				arrayNameT9.Add("Preset Key Page 1");
				m_aPageNames_SelfServiceSeach.Add(arrayNameT9);
				m_dicGroup_SelfServiceSearch.Add(1, "Preset Key Group 1");	// 그룹명.
				ArrayList arrayPageNoT9 = new ArrayList();
				arrayPageNoT9.Add(1);
				m_aPageIdList_SelfServiceSearch.Add(arrayPageNoT9);
			}

		}

		// 기본정보 표시
		private void ShowBaseinfo()
		{
			// Keyboard types 2, 3 and 4 to 11 all show the five grouping-location buttons, and the
			// three branches set identical values. Every other type hides them.
			if ( 2 == m_nKeyboardType ) 
			{
				buttonSubTotal.Visible = true;	// Button Grouping 用.
				buttonOperator.Visible = true;	// Button Grouping 用.
				buttonSelfService.Visible = true;	// Button Grouping 用.
				buttonSelfServicePlu.Visible = true;	// Button Grouping 用.
				buttonSelfServiceSearch.Visible = true;	// Button Grouping 用.
			}
			else if ( 3 == m_nKeyboardType )
			{
				buttonSubTotal.Visible = true;		// Button Grouping 用.
				buttonOperator.Visible = true;	// Button Grouping 用.
				buttonSelfService.Visible = true;	// Button Grouping 用.
				buttonSelfServicePlu.Visible = true;	// Button Grouping 用.
				buttonSelfServiceSearch.Visible = true;	// Button Grouping 用.
			}
			else if ( (4 <= m_nKeyboardType)
				&& (11 >= m_nKeyboardType) )
			{
				buttonSubTotal.Visible = true;		// Button Grouping 用.
				buttonOperator.Visible = true;	// Button Grouping 用.
				buttonSelfService.Visible = true;	// Button Grouping 用.
				buttonSelfServicePlu.Visible = true;	// Button Grouping 用.
				buttonSelfServiceSearch.Visible = true;	// Button Grouping 用.
			}
			else 
			{
				buttonSubTotal.Visible = false;		// Button Grouping 用.
				buttonOperator.Visible = false;	// Button Grouping 用.
				buttonSelfService.Visible = false;	// Button Grouping 用.
				buttonSelfServicePlu.Visible = false;	// Button Grouping 用.
				buttonSelfServiceSearch.Visible = false;	// Button Grouping 用.
			}

			// For a new preset on keyboard types 4 to 11, the text "UNI-10" in the stored preset
			// name is replaced with a resource string looked up through m_Uni10NameDic by keyboard
			// type. In all other cases, column 1 of the preset row is shown as stored.
			if( (4 <= m_nKeyboardType)
				&& (11 >= m_nKeyboardType)
				&& m_bAddNew == true)
			{
				//UNI-10対応
				textBoxName.Text = m_tablePreset.GetStringValue( m_rowPreset, 1 ).Replace("UNI-10", ResourceManage.GetString(m_Uni10NameDic[m_nKeyboardType]));
			}
			else
			{
				textBoxName.Text = m_tablePreset.GetStringValue( m_rowPreset, 1 );
			}

			// GROUP/PAGE명 얻기.
			GetGroupPage();
		}

		// 영역 패널 표시
		private void ShowAreaPanel() {
			// The offsets stay zero unless m_bFirstPresetLocationFlg is set. When it is set, each
			// area's changePanelLocation call overwrites both offsets before they are used. The
			// flag does not change inside this method, so no area reuses an offset left by
			// another.
			int nLocationX = 0;
			int nLocationY = 0;
			// The second argument of changePanelLocation is the area code: 1 Main, 2 Right, 3
			// Lower, 4 Function, 5 to 8 for SubTotal through SelfServicePlu, and 10 for
			// SelfServiceSearch.
			Net4PresetLocationTable tablePresetLoc = new Net4PresetLocationTable();
			// Main 영역.
			if( m_rowConfigMain != null )
			{
				if(m_bFirstPresetLocationFlg){
					tablePresetLoc.changePanelLocation(m_nKeyboardType , 1 , out nLocationX, out nLocationY);
				}
				// Columns 3 and 4 give the position, shifted by the offset, and columns 5 and 6
				// give the size plus 2. Example: column 3 = 120 with an X offset of 20 puts the
				// panel at Left 100, and column 5 = 300 gives Width 302.
				panelMain.Left = m_tableConfig.GetNumericValue( m_rowConfigMain, 3 ) - nLocationX;
				panelMain.Top = m_tableConfig.GetNumericValue( m_rowConfigMain, 4 ) - nLocationY;
				panelMain.Width = m_tableConfig.GetNumericValue( m_rowConfigMain, 5 ) + 2;
				panelMain.Height = m_tableConfig.GetNumericValue( m_rowConfigMain, 6 ) + 2;
				// Columns 7 and 8 hold the grid spacing. It is kept in these fields and also
				// copied into the panel's own grid width and height before the repaint.
				m_nGridDotsMainW = m_tableConfig.GetNumericValue( m_rowConfigMain, 7 );
				m_nGridDotsMainH = m_tableConfig.GetNumericValue( m_rowConfigMain, 8 );
				panelMain.m_nGridW = m_nGridDotsMainW;
				panelMain.m_nGridH = m_nGridDotsMainH;
				panelMain.Visible = true;
				// Setting Parent places the panel inside panelArea, so the Left and Top values
				// above are relative to that container.
				panelMain.Parent = panelArea;
				// Refresh repaints the panel after its size and grid values have changed.
				panelMain.Refresh();
				// Column 9 equal to 1 marks the area active. The overlay flag and the area
				// button's Enabled state both follow it, so any other value disables the button.
				transPnlMain.m_bIsActive = (1 == m_tableConfig.GetNumericValue( m_rowConfigMain, 9 ));
				// The overlay copies the panel's size after the +2 widening and is placed at (0,
				// 0) in its parent.
				transPnlMain.Size = panelMain.Size;
				transPnlMain.Location = new System.Drawing.Point(0, 0);
				
				// The overlay ends every layout hidden and at the back of the z-order, whatever
				// its active flag says.
				transPnlMain.SendToBack();
				transPnlMain.Visible = false;
				buttonMain.Enabled = transPnlMain.m_bIsActive;
			}
			if( m_rowConfigRight != null )
			{
				if(m_bFirstPresetLocationFlg){
					tablePresetLoc.changePanelLocation(m_nKeyboardType , 2 , out nLocationX, out nLocationY);
				}
				panelRight.Left = m_tableConfig.GetNumericValue( m_rowConfigRight, 3 ) - nLocationX;
				panelRight.Top = m_tableConfig.GetNumericValue( m_rowConfigRight, 4 ) - nLocationY;
				panelRight.Width = m_tableConfig.GetNumericValue( m_rowConfigRight, 5 ) + 2;
				panelRight.Height = m_tableConfig.GetNumericValue( m_rowConfigRight, 6 ) + 2;
				m_nGridDotsRightW = m_tableConfig.GetNumericValue( m_rowConfigRight, 7 );
				m_nGridDotsRightH = m_tableConfig.GetNumericValue( m_rowConfigRight, 8 );
				panelRight.m_nGridW = m_nGridDotsRightW;
				panelRight.m_nGridH = m_nGridDotsRightH;
				panelRight.Visible = true;
				panelRight.Parent = panelArea;
				panelRight.Refresh();
				transPnlRight.Size = panelRight.Size;
				transPnlRight.Location = new System.Drawing.Point(0, 0);
				transPnlRight.SendToBack();
				transPnlRight.Visible = false;
				// Here the active flag is read after the overlay is hidden, unlike Main, but the
				// result is the same because nothing between those steps uses it.
				transPnlRight.m_bIsActive = (1 == m_tableConfig.GetNumericValue( m_rowConfigRight, 9 ));
				buttonRight.Enabled = transPnlRight.m_bIsActive;
			}
			if( m_rowConfigLower != null )
			{
				if(m_bFirstPresetLocationFlg){
					tablePresetLoc.changePanelLocation(m_nKeyboardType , 3 , out nLocationX, out nLocationY);
				}
				panelLower.Left = m_tableConfig.GetNumericValue( m_rowConfigLower, 3 ) - nLocationX;
				panelLower.Top = m_tableConfig.GetNumericValue( m_rowConfigLower, 4 ) - nLocationY;
				panelLower.Width = m_tableConfig.GetNumericValue( m_rowConfigLower, 5 ) + 2;
				panelLower.Height = m_tableConfig.GetNumericValue( m_rowConfigLower, 6 ) + 2;
				m_nGridDotsLowerW = m_tableConfig.GetNumericValue( m_rowConfigLower, 7 );
				m_nGridDotsLowerH = m_tableConfig.GetNumericValue( m_rowConfigLower, 8 );
				panelLower.m_nGridW = m_nGridDotsLowerW;
				panelLower.m_nGridH = m_nGridDotsLowerH;
				panelLower.Visible = true;
				panelLower.Parent = panelArea;
				panelLower.Refresh();
				transPnlLower.Size = panelLower.Size;
				transPnlLower.Location = new System.Drawing.Point(0, 0);
				transPnlLower.SendToBack();
				transPnlLower.Visible = false;
				transPnlLower.m_bIsActive = (1 == m_tableConfig.GetNumericValue( m_rowConfigLower, 9 ));
				buttonLower.Enabled = transPnlLower.m_bIsActive;
			}
			if( m_rowConfigFunction != null )
			{
				if(m_bFirstPresetLocationFlg){
					tablePresetLoc.changePanelLocation(m_nKeyboardType , 4 , out nLocationX, out nLocationY);
				}
				panelFunction.Left = m_tableConfig.GetNumericValue( m_rowConfigFunction, 3 ) - nLocationX;
				panelFunction.Top = m_tableConfig.GetNumericValue( m_rowConfigFunction, 4 ) - nLocationY;
				panelFunction.Width = m_tableConfig.GetNumericValue( m_rowConfigFunction, 5 ) + 2;
				panelFunction.Height = m_tableConfig.GetNumericValue( m_rowConfigFunction, 6 ) + 2;
				m_nGridDotsFunctionW = m_tableConfig.GetNumericValue( m_rowConfigFunction, 7 );
				m_nGridDotsFunctionH = m_tableConfig.GetNumericValue( m_rowConfigFunction, 8 );
				panelFunction.m_nGridW = m_nGridDotsFunctionW;
				panelFunction.m_nGridH = m_nGridDotsFunctionH;
				// Main, Right and Lower are always shown. Function and the grouping areas are
				// hidden when m_bFirst is set, and otherwise keep whatever visibility they already
				// had.
				panelFunction.Visible = m_bFirst ? false : panelFunction.Visible;
				panelFunction.Parent = panelArea;
				panelFunction.Refresh();
				transPnlFunction.Size = panelFunction.Size;
				transPnlFunction.Location = new System.Drawing.Point(0, 0);
				transPnlFunction.SendToBack();
				transPnlFunction.Visible = false;
				transPnlFunction.m_bIsActive = (1 == m_tableConfig.GetNumericValue( m_rowConfigFunction, 9 ));
				buttonFunction.Enabled = transPnlFunction.m_bIsActive;
			}
			// Button Grouping Tab 使用可否判断.
			if( (2 == m_nKeyboardType)
				|| (3 == m_nKeyboardType)
				|| ((4 <= m_nKeyboardType)
				&& (11 >= m_nKeyboardType))) {
				// The grouping areas are laid out only for keyboard types 2 to 11, the same range
				// for which ShowBaseinfo shows their buttons. Each area is skipped when its config
				// row is null, leaving its panel and button as they were.
				if( m_rowConfigSubTotal != null )
				{
					if(m_bFirstPresetLocationFlg){
						tablePresetLoc.changePanelLocation(m_nKeyboardType , 5 , out nLocationX, out nLocationY);
					}
					panelSubTotal.Left = m_tableConfig.GetNumericValue( m_rowConfigSubTotal, 3 ) - nLocationX;
					panelSubTotal.Top = m_tableConfig.GetNumericValue( m_rowConfigSubTotal, 4 ) - nLocationY;
					panelSubTotal.Width = m_tableConfig.GetNumericValue( m_rowConfigSubTotal, 5 ) + 2;
					panelSubTotal.Height = m_tableConfig.GetNumericValue( m_rowConfigSubTotal, 6 ) + 2;
					m_nGridDotsSubTotalW = m_tableConfig.GetNumericValue( m_rowConfigSubTotal, 7 );
					m_nGridDotsSubTotalH = m_tableConfig.GetNumericValue( m_rowConfigSubTotal, 8 );
					panelSubTotal.m_nGridW = m_nGridDotsSubTotalW;
					panelSubTotal.m_nGridH = m_nGridDotsSubTotalH;
					panelSubTotal.Visible = ( m_bFirst ? false : panelSubTotal.Visible );
					panelSubTotal.Parent = panelArea;
					panelSubTotal.Refresh();
					transPnlSubTotal.Size = panelSubTotal.Size;
					transPnlSubTotal.Location = new System.Drawing.Point(0, 0);
					transPnlSubTotal.SendToBack();
					transPnlSubTotal.Visible = false;
					transPnlSubTotal.m_bIsActive = ( 1 == m_tableConfig.GetNumericValue( m_rowConfigSubTotal, 9 ) );
					buttonSubTotal.Enabled = transPnlSubTotal.m_bIsActive;
				}
				if( m_rowConfigOperator != null )
				{
					if(m_bFirstPresetLocationFlg){
						tablePresetLoc.changePanelLocation(m_nKeyboardType , 6 , out nLocationX, out nLocationY);
					}
					panelOperator.Left = m_tableConfig.GetNumericValue( m_rowConfigOperator, 3 ) - nLocationX;
					panelOperator.Top = m_tableConfig.GetNumericValue( m_rowConfigOperator, 4 ) - nLocationY;
					panelOperator.Width = m_tableConfig.GetNumericValue( m_rowConfigOperator, 5 ) + 2;
					panelOperator.Height = m_tableConfig.GetNumericValue( m_rowConfigOperator, 6 ) + 2;
					m_nGridDotsOperatorW = m_tableConfig.GetNumericValue( m_rowConfigOperator, 7 );
					m_nGridDotsOperatorH = m_tableConfig.GetNumericValue( m_rowConfigOperator, 8 );
					panelOperator.m_nGridW = m_nGridDotsOperatorW;
					panelOperator.m_nGridH = m_nGridDotsOperatorH;
					panelOperator.Visible = ( m_bFirst ? false : panelOperator.Visible );
					panelOperator.Parent = panelArea;
					panelOperator.Refresh();
					transPnlOperator.Size = panelOperator.Size;
					transPnlOperator.Location = new System.Drawing.Point(0, 0);
					transPnlOperator.SendToBack();
					transPnlOperator.Visible = false;
					transPnlOperator.m_bIsActive = ( 1 == m_tableConfig.GetNumericValue( m_rowConfigOperator, 9 ) );
					buttonOperator.Enabled = transPnlOperator.m_bIsActive;
				}
				if( m_rowConfigSelfService != null )
				{
					if(m_bFirstPresetLocationFlg){
						tablePresetLoc.changePanelLocation(m_nKeyboardType , 7 , out nLocationX, out nLocationY);
					}
					panelSelfService.Left = m_tableConfig.GetNumericValue( m_rowConfigSelfService, 3 ) - nLocationX;
					panelSelfService.Top = m_tableConfig.GetNumericValue( m_rowConfigSelfService, 4 ) - nLocationY;
					panelSelfService.Width = m_tableConfig.GetNumericValue( m_rowConfigSelfService, 5 ) + 2;
					panelSelfService.Height = m_tableConfig.GetNumericValue( m_rowConfigSelfService, 6 ) + 2;
					m_nGridDotsSelfServiceW = m_tableConfig.GetNumericValue( m_rowConfigSelfService, 7 );
					m_nGridDotsSelfServiceH = m_tableConfig.GetNumericValue( m_rowConfigSelfService, 8 );
					panelSelfService.m_nGridW = m_nGridDotsSelfServiceW;
					panelSelfService.m_nGridH = m_nGridDotsSelfServiceH;
					panelSelfService.Visible = ( m_bFirst ? false : panelSelfService.Visible );
					panelSelfService.Parent = panelArea;
					panelSelfService.Refresh();
					transPnlSelfService.Size = panelSelfService.Size;
					transPnlSelfService.Location = new System.Drawing.Point(0, 0);
					transPnlSelfService.SendToBack();
					transPnlSelfService.Visible = false;
					transPnlSelfService.m_bIsActive = ( 1 == m_tableConfig.GetNumericValue( m_rowConfigSelfService, 9 ) );
					buttonSelfService.Enabled = transPnlSelfService.m_bIsActive;
				}
				if( m_rowConfigSelfServicePlu != null )
				{
					if(m_bFirstPresetLocationFlg){
						tablePresetLoc.changePanelLocation(m_nKeyboardType , 8 , out nLocationX, out nLocationY);
					}
					panelSelfServicePlu.Left = m_tableConfig.GetNumericValue( m_rowConfigSelfServicePlu, 3 ) - nLocationX;
					panelSelfServicePlu.Top = m_tableConfig.GetNumericValue( m_rowConfigSelfServicePlu, 4 ) - nLocationY;
					panelSelfServicePlu.Width = m_tableConfig.GetNumericValue( m_rowConfigSelfServicePlu, 5 ) + 2;
					panelSelfServicePlu.Height = m_tableConfig.GetNumericValue( m_rowConfigSelfServicePlu, 6 ) + 2;
					m_nGridDotsSelfServicePluW = m_tableConfig.GetNumericValue( m_rowConfigSelfServicePlu, 7 );
					m_nGridDotsSelfServicePluH = m_tableConfig.GetNumericValue( m_rowConfigSelfServicePlu, 8 );
					panelSelfServicePlu.m_nGridW = m_nGridDotsSelfServicePluW;
					panelSelfServicePlu.m_nGridH = m_nGridDotsSelfServicePluH;
					panelSelfServicePlu.Visible = ( m_bFirst ? false : panelSelfServicePlu.Visible );
					panelSelfServicePlu.Parent = panelArea;
					panelSelfServicePlu.Refresh();
					transPnlSelfServicePlu.Size = panelSelfServicePlu.Size;
					transPnlSelfServicePlu.Location = new System.Drawing.Point(0, 0);
					transPnlSelfServicePlu.SendToBack();
					transPnlSelfServicePlu.Visible = false;
					transPnlSelfServicePlu.m_bIsActive = ( 1 == m_tableConfig.GetNumericValue( m_rowConfigSelfServicePlu, 9 ) );
					buttonSelfServicePlu.Enabled = transPnlSelfServicePlu.m_bIsActive;
				}
				if( m_rowConfigSelfServiceSearch != null )
				{
					if(m_bFirstPresetLocationFlg){
						// The search area passes code 10 to changePanelLocation, not 9, unlike the
						// consecutive codes of the other areas.
						tablePresetLoc.changePanelLocation(m_nKeyboardType , 10 , out nLocationX, out nLocationY);
					}
					panelSelfServiceSearch.Left = m_tableConfig.GetNumericValue( m_rowConfigSelfServiceSearch, 3 ) - nLocationX;
					panelSelfServiceSearch.Top = m_tableConfig.GetNumericValue( m_rowConfigSelfServiceSearch, 4 ) - nLocationY;
					panelSelfServiceSearch.Width = m_tableConfig.GetNumericValue( m_rowConfigSelfServiceSearch, 5 ) + 2;
					panelSelfServiceSearch.Height = m_tableConfig.GetNumericValue( m_rowConfigSelfServiceSearch, 6 ) + 2;
					m_nGridDotsSelfServiceSearchW = m_tableConfig.GetNumericValue( m_rowConfigSelfServiceSearch, 7 );
					m_nGridDotsSelfServiceSearchH = m_tableConfig.GetNumericValue( m_rowConfigSelfServiceSearch, 8 );
					panelSelfServiceSearch.m_nGridW = m_nGridDotsSelfServiceSearchW;
					panelSelfServiceSearch.m_nGridH = m_nGridDotsSelfServiceSearchH;
					panelSelfServiceSearch.Visible = ( m_bFirst ? false : panelSelfServiceSearch.Visible );
					panelSelfServiceSearch.Parent = panelArea;
					panelSelfServiceSearch.Refresh();
					transPnlSelfServiceSearch.Size = panelSelfServiceSearch.Size;
					transPnlSelfServiceSearch.Location = new System.Drawing.Point(0, 0);
					transPnlSelfServiceSearch.SendToBack();
					transPnlSelfServiceSearch.Visible = false;
					transPnlSelfServiceSearch.m_bIsActive = ( 1 == m_tableConfig.GetNumericValue( m_rowConfigSelfServiceSearch, 9 ) );
					buttonSelfServiceSearch.Enabled = transPnlSelfServiceSearch.m_bIsActive;
				}
			}
			else 
			{
				// Button Grouping 타브 사용불가.
				buttonSubTotal.Visible = false;		// Button Grouping 用.
				// Outside the 2 to 11 range, the grouping buttons and their panels are hidden even
				// if config rows exist for them. Their grid fields and overlays are left
				// unchanged.
				buttonOperator.Visible = false;	// Button Grouping 用.
				buttonSelfService.Visible = false;	// Button Grouping 用.
				buttonSelfServicePlu.Visible = false;	// Button Grouping 用.
				buttonSelfServiceSearch.Visible = false;	// Button Grouping 用.
				panelSubTotal.Visible = false;		// Button Grouping 用.
				panelOperator.Visible = false;	// Button Grouping 用.
				panelSelfService.Visible = false;	// Button Grouping 用.
				panelSelfServicePlu.Visible = false;	// Button Grouping 用.
				panelSelfServiceSearch.Visible = false;	// Button Grouping 用.
			}
		}
	}
}
