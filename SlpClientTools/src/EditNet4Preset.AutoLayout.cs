/*
 * Handles the preset-key editing form's helper behaviour: keyboard shortcuts, translucent overlay
 * panels over the key areas, centring the form on first show, the owner-drawn page list, copying a
 * layout from another keyboard, the default-layout and add-PLU dialogs, and automatic key layout.
 * Most methods branch on m_nSelectLocation, mapping it through repeated switches to that area's
 * config row, grid width, key lists and area button. Automatic layout runs checkbox →
 * SetAutomatedPreset, which deletes the area's key rows and regenerates them with
 * AssignPluManually or AssignPluAuto. It then calls GetGroupPage and GetAndRefreshSingleData, and
 * clicks the area button to redraw. m_dicAutoLayoutFlag mirrors the checkbox per area, and
 * m_bModified records that the in-memory tables changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Slv;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	public partial class EditNet4Preset : FormEx
	{
		#region ---Convenience-Methods---

		/// <summary>
		/// While automatic layout is on, every shortcut is ignored so generated keys cannot be
		/// edited by hand. Ctrl+C/X/V reuse the menu handlers with a null sender. Delete is tested
		/// outside the Ctrl chain, so Ctrl+Delete deletes as well.
		/// </summary>
		private void EditNet4Preset_KeyDown(object sender, KeyEventArgs e)
		{
			//表自動作成ならreturn
			if (checkBoxAutoLayout.Checked)
			{
				return;
			}
			if (e.Control && e.KeyCode == Keys.C)
			{
				menu_Copy_Click(null, EventArgs.Empty);
			}
			else if (e.Control && e.KeyCode == Keys.X)
			{
				menu_Cut_Click(null, EventArgs.Empty);
			}
			else if (e.Control && e.KeyCode == Keys.V)
			{
				menu_Paste_Click(null, EventArgs.Empty);
			}

			if (e.KeyCode == Keys.Delete)
			{
				buttonDelete_Click(null, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Acts on whichever TransparentPanel raised the event. It first restores the overlays of
		/// all unselected areas, then hides the panel under the pointer and pushes it back, but
		/// only when that panel's m_bIsActive flag is set.
		/// </summary>
		private void transPnlMain_MouseMove(object sender, MouseEventArgs e)
		{
			ShowShadow();

			if (sender is TransparentPanel && ((TransparentPanel)sender).Visible)
			{
				if (!((TransparentPanel)sender).m_bIsActive)
				{
					return;
				}
				((TransparentPanel)sender).Visible = false;
				((TransparentPanel)sender).SendToBack();
			}
		}

		/// <summary>
		/// Shows and raises the overlay of each of the nine areas except the selected one. Only
		/// hidden overlays are touched, so visible ones keep their current z-order, and the
		/// selected area's overlay is left as it is.
		/// </summary>
		private void ShowShadow()
		{
			if (!transPnlMain.Visible && m_nSelectLocation != Net4PresetLocNo.Main)
			{
				transPnlMain.Visible = true;
				transPnlMain.BringToFront();
			}

			if (!transPnlRight.Visible && m_nSelectLocation != Net4PresetLocNo.Right)
			{
				transPnlRight.Visible = true;
				transPnlRight.BringToFront();
			}

			if (!transPnlLower.Visible && m_nSelectLocation != Net4PresetLocNo.Lower)
			{
				transPnlLower.Visible = true;
				transPnlLower.BringToFront();
			}

			if (!transPnlFunction.Visible && m_nSelectLocation != Net4PresetLocNo.Function)
			{
				transPnlFunction.Visible = true;
				transPnlFunction.BringToFront();
			}

			if (!transPnlSubTotal.Visible && m_nSelectLocation != Net4PresetLocNo.Subtotal)
			{
				transPnlSubTotal.Visible = true;
				transPnlSubTotal.BringToFront();
			}

			if (!transPnlOperator.Visible && m_nSelectLocation != Net4PresetLocNo.Operator)
			{
				transPnlOperator.Visible = true;
				transPnlOperator.BringToFront();
			}

			if (!transPnlSelfService.Visible && m_nSelectLocation != Net4PresetLocNo.Selfservice)
			{
				transPnlSelfService.Visible = true;
				transPnlSelfService.BringToFront();
			}

			if (!transPnlSelfServicePlu.Visible && m_nSelectLocation != Net4PresetLocNo.SelfservicePlu)
			{
				transPnlSelfServicePlu.Visible = true;
				transPnlSelfServicePlu.BringToFront();
			}

			if (!transPnlSelfServiceSearch.Visible && m_nSelectLocation != Net4PresetLocNo.SelfserviceSearch)
			{
				transPnlSelfServiceSearch.Visible = true;
				transPnlSelfServiceSearch.BringToFront();
			}
		}

		private void MenuCopyCut_Opening(object sender, CancelEventArgs e)
		{
			// The context menu follows the same rule as the keyboard shortcuts: it is unusable
			// while automatic layout is on.
			MenuCopyCut.Enabled = !checkBoxAutoLayout.Checked;

			ShowShadow();
		}

		private void EditNet4Preset_Shown(object sender, EventArgs e)
		{
			// Integralを使用するとレイアウトがおかしくなるので、個別に設定
			listViewGroup.Font = listBoxPage.Font;

			// スクリーンの中央になるようにフォームを中央表示にする
			StartPosition = FormStartPosition.Manual;
			// Centres on the primary screen's working area using integer division; for example, a
			// 1920-wide area and a 1000-wide form give X = (1920 - 1000) / 2 = 460.
			Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);

			// The lower panel goes to the back first and its overlay second, which leaves the
			// overlay behind the panel in z-order.
			panelLower.SendToBack();
			transPnlLower.SendToBack();
		}

		private void listBoxPage_DrawItem(object sender, DrawItemEventArgs e)
		{
			// An index of -1 arrives when there is no item to draw; returning early avoids
			// indexing Items with it.
			if (e.Index == (-1))
			{
				return;
			}
			e.DrawBackground();

			ListBox lst = (ListBox)sender;
			string sItem = lst.Items[e.Index].ToString();
			// Draws the item's ToString text inside the item bounds with the event's font and fore
			// colour, so selected items use the colours the list box supplies.
			e.Graphics.DrawString(sItem, e.Font, new SolidBrush(e.ForeColor), new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
			e.DrawFocusRectangle();
		}

		/// <summary>
		/// The source picker gets the model from column 2 of the current preset row and excludes
		/// this record's own number (column 0), so a keyboard cannot be copied onto itself. The
		/// screen is rebuilt only if the dialog returns OK and the copy succeeds. The first group
		/// and page are then selected, which relies on at least one group being listed.
		/// </summary>
		private void buttonCopyFromKeyboard_Click(object sender, EventArgs e)
		{
			using (SelectNet4TableKbd dlg = new SelectNet4TableKbd())
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_dataTable = m_datatablePreset;
				dlg.m_table = m_tablePreset;
				dlg.m_nModel = m_tablePreset.GetNumericValue(m_rowPreset, 2);
				dlg.m_nSelectMode = SelectionListMode.Select;
				dlg.m_nExcludeKbdNo = m_tablePreset.GetNumericValue(m_rowPreset, 0);
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				if (CopyFromKbd(dlg.GetSelectedRecNo()))
				{
					ShowBaseinfo();
					RefreshAllPanel();
					ShowLocation(false);

					listViewGroup.Items[0].Selected = true;
					listViewGroup.Items[0].Focused = true;
					listBoxPage.SelectedIndex = 0;

					m_bModified = true;
				}
			}
		}

		/// <summary>
		/// Loads the source record's config rows and preset-key rows first and returns false if
		/// either load fails, before anything in this form is changed. After that it marks every
		/// current preset-key row deleted, overwrites each area's config row with the source
		/// values, and adds copies of the source keys. Every copied row gets this record's REC_NO
		/// in column 0.
		/// </summary>
		private bool CopyFromKbd(long nSrcRecNo)
		{
			DataTable dtConfig;
			if (m_tableConfig.GetChildRows(nSrcRecNo, out dtConfig) != SlpErrCode.ERR_OK || dtConfig == null)
			{
				return false;
			}

			DataTable dtPresetKey;
			if (m_tablePresetKey.GetChildRows(nSrcRecNo, out dtPresetKey) != SlpErrCode.ERR_OK || dtPresetKey == null)
			{
				return false;
			}

			// This record's number, written over the REC_NO of every copied config and key row so
			// the copies belong to this preset, not the source.
			int nRecNo = m_tablePreset.GetNumericValue(m_rowPreset, 0);

			//プリセットキー1
			foreach (DataRow drDelete in m_datatablePresetKey.Select())
			{
				if (drDelete.RowState != DataRowState.Deleted)
				{
					drDelete.Delete();
				}
			}

			//画面params
			DataRow drConfig = null;

			//画面設定
			foreach (DataRow drSrcConfig in dtConfig.Select("1=1", "keyareatype"))
			{
				// キー領域種別に応じて行の選択をおこなう
				// キー領域種別
				switch ((int)drSrcConfig[2])
				{
					// Column 2 of a source config row is its key area type, and each known type
					// selects this form's config row for that area. The default case leaves
					// drConfig as it was from the previous source row, or null on the first.
					case (int)Net4PresetLocNo.Main:
						drConfig = m_rowConfigMain;
						break;

					case (int)Net4PresetLocNo.Right:
						drConfig = m_rowConfigRight;
						break;

					case (int)Net4PresetLocNo.Lower:
						drConfig = m_rowConfigLower;
						break;

					case (int)Net4PresetLocNo.Function:
						drConfig = m_rowConfigFunction;
						break;

					case (int)Net4PresetLocNo.Subtotal:
						drConfig = m_rowConfigSubTotal;
						break;

					case (int)Net4PresetLocNo.Operator:
						drConfig = m_rowConfigOperator;
						break;

					case (int)Net4PresetLocNo.Selfservice:
						drConfig = m_rowConfigSelfService;
						break;

					case (int)Net4PresetLocNo.SelfservicePlu:
						drConfig = m_rowConfigSelfServicePlu;
						break;

					case (int)Net4PresetLocNo.SelfserviceSearch:
						drConfig = m_rowConfigSelfServiceSearch;
						break;

					default:
						break;
				}

				// 設定行にコピー
				m_tableConfig.CopyRowValues(drConfig, drSrcConfig);

				//REC_NO
				m_tableConfig.SetValue(drConfig, 0, nRecNo);
			}

			//プリセットキー確認
			DataRow drKey = null;

			//プリセットキー
			foreach (DataRow drSrcKey in dtPresetKey.Select("1=1", "groupno, pageno"))
			{
				// Source keys are copied in group, then page order. Each new row is built with
				// NewRow, filled, given this record's number, and only then added to the table.
				if (drSrcKey.RowState != DataRowState.Deleted)
				{
					drKey = m_datatablePresetKey.NewRow();
					// 設定行にコピー
					m_tablePresetKey.CopyRowValues(drKey, drSrcKey);

					//REC_NO
					m_tablePresetKey.SetValue(drKey, 0, nRecNo);

					m_datatablePresetKey.Rows.Add(drKey);

				}
			}
			return true;
		}

		/// <summary>
		/// Passes the selected area's config row and all shared tables and defaults to the layout
		/// dialog. Changes are accepted on OK, or on Cancel when the dialog reports it saved
		/// assignments manually.
		/// </summary>
		private void buttonDefKeyLayout_Click(object sender, EventArgs e)
		{
			using (EditNet4PresetLayout dlg = new EditNet4PresetLayout())
			{
				dlg.m_nKeyboardType = m_nKeyboardType;

				dlg.m_nSelectLocation = m_nSelectLocation;
				switch (m_nSelectLocation)
				{
					case Net4PresetLocNo.Main:
						dlg.m_rowConfig = m_rowConfigMain;
						break;

					case Net4PresetLocNo.Right:
						dlg.m_rowConfig = m_rowConfigRight;
						break;

					case Net4PresetLocNo.Lower:
						dlg.m_rowConfig = m_rowConfigLower;
						break;

					case Net4PresetLocNo.Function:
						dlg.m_rowConfig = m_rowConfigFunction;
						break;

					case Net4PresetLocNo.Subtotal:
						dlg.m_rowConfig = m_rowConfigSubTotal;
						break;

					case Net4PresetLocNo.Operator:
						dlg.m_rowConfig = m_rowConfigOperator;
						break;

					case Net4PresetLocNo.Selfservice:
						dlg.m_rowConfig = m_rowConfigSelfService;
						break;

					case Net4PresetLocNo.SelfservicePlu:
						dlg.m_rowConfig = m_rowConfigSelfServicePlu;
						break;

					case Net4PresetLocNo.SelfserviceSearch:
						dlg.m_rowConfig = m_rowConfigSelfServiceSearch;
						break;
				}

				// 親行
				dlg.m_rowPreset = m_rowPreset;
				// レコード番号
				dlg.m_nRecNo = m_nRecNo;

				// サーバクラス
				dlg.m_SlpClient = m_SlpClient;
				// 画面属性情報テーブルクラス
				dlg.m_tableConfig = m_tableConfig;
				// プリセットキー規定値情報テーブルクラス
				dlg.m_tablePreset = m_tablePreset;
				// キー規定値情報テーブルクラス
				dlg.m_tablePresetDefLayout = m_tablePresetDefLayout;
				// キー規定値割当テーブルクラス
				dlg.m_tableDefLayoutAssign = m_tableDefLayoutAssign;

				// 画面属性情報テーブル
				dlg.m_datatableConfig = m_datatableConfig;
				// プリセットキー規定値情報テーブル
				dlg.m_datatablePreset = m_datatablePreset;
				// キー規定値情報テーブル
				dlg.m_datatablePresetDefLayout = m_datatablePresetDefLayout;
				// キー規定値割当テーブル
				dlg.m_datatableDefLayoutAssign = m_datatableDefLayoutAssign;

				// デフォルトの文字書式（フォント、配色）
				dlg.m_nDefaultFont = m_nDefaultFont;
				// デフォルトキー背景色（通常キー）
				dlg.m_nDefaultBackColor = m_nDefaultBackColor;
				// デフォルトキーテキストカラー（通常キー）
				dlg.m_nDefaultTextColor = m_nDefaultTextColor;
				// デフォルトキー背景色（サブウィンドウ）
				dlg.m_nDefaultSubBackColor = m_nDefaultSubBackColor;
				// デフォルトキーテキストカラー（サブウィンドウ）
				dlg.m_nDefaultSubTextColor = m_nDefaultSubTextColor;

				// デフォルトキーサイズ　幅
				dlg.m_nDefaultKeyWidth = m_nDefaultKeyWidth;
				// デフォルトキーサイズ　高さ
				dlg.m_nDefaultKeyHeiht = m_nDefaultKeyHeiht;
				// デフォルトキーサイズ　タイトル高さ
				dlg.m_nDefaultTitleHeiht = m_nDefaultTitleHeiht;

				DialogResult res = dlg.ShowDialog();
				if (res == DialogResult.OK || (res == DialogResult.Cancel && dlg.m_bSavedAssignManually))
				{
					this.Cursor = Cursors.WaitCursor;

					try
					{
						if (res == DialogResult.OK)
						{
							m_datatablePresetDefLayout = dlg.m_datatablePresetDefLayout;

							// Only on OK is the dialog's default-layout table adopted and written
							// back as the child rows of m_nRecNo; a Cancel with manual saves skips
							// this but still regenerates below.
							m_tablePresetDefLayout.UpdateChildRows(m_nRecNo, m_datatablePresetDefLayout);
						}

						// The cursor is restored before SetAutomatedPreset, which can show message
						// boxes.
						this.Cursor = Cursors.Default;

						if (checkBoxAutoLayout.Checked)
						{
							// SetAutomatedPreset returns false when the area has no default layout
							// or the user declines. Automatic layout is then switched off for this
							// area without re-raising the checkbox handler, and the form is marked
							// modified.
							if (!SetAutomatedPreset())
							{
								ChangeAutoLayoutChecked(false);
								m_dicAutoLayoutFlag[m_nSelectLocation] = false;
								m_bModified = true;

								return;
							}
						}

					}
					catch (Exception e4)
					{
						// Any failure while saving or regenerating is logged and the cursor reset;
						// the dialog's changes are not rolled back here.
						this.Cursor = Cursors.Default;
						SlpClient.m_EventLog.LogException(e4);
					}
				}
			}
		}

		/// <summary>
		/// Records the focused group's highest page among its type-1 keys, then lets the add-PLU
		/// dialog edit that key list. Afterwards the fixed default keys (LayoutKeyId 0) are added
		/// for new pages or deleted for removed ones, so every page keeps its fixed keys.
		/// </summary>
		private void buttonAssignPlus_Click(object sender, EventArgs e)
		{
			int nNewPage = 0;
			int nOldPate = 0;
			// Nothing happens when the selected area has no default-layout rows.
			DataRow[] drSelect = m_datatablePresetDefLayout.Select(string.Format("KeyLocation = {0}", (int)m_nSelectLocation));
			if (drSelect.Length == 0)
			{
				return;
			}

			//再配置GRIDの横ドット数
			int nGridWidth = 3;
			// Grid width falls back to 3 if the selected area matches none of the cases.
			switch (m_nSelectLocation)
			{
				case Net4PresetLocNo.Main:
					nGridWidth = m_nGridDotsMainW;
					break;

				case Net4PresetLocNo.Right:
					nGridWidth = m_nGridDotsRightW;
					break;

				case Net4PresetLocNo.Lower:
					nGridWidth = m_nGridDotsLowerW;
					break;

				case Net4PresetLocNo.Function:
					nGridWidth = m_nGridDotsFunctionW;
					break;

				case Net4PresetLocNo.Subtotal:
					nGridWidth = m_nGridDotsSubTotalW;
					break;

				case Net4PresetLocNo.Operator:
					nGridWidth = m_nGridDotsOperatorW;
					break;

				case Net4PresetLocNo.Selfservice:
					nGridWidth = m_nGridDotsSelfServiceW;
					break;

				case Net4PresetLocNo.SelfservicePlu:
					nGridWidth = m_nGridDotsSelfServicePluW;
					break;

				case Net4PresetLocNo.SelfserviceSearch:
					nGridWidth = m_nGridDotsSelfServiceSearchW;
					break;
			}

			//現在の行
			DataRow[] drKeys = m_datatablePresetKey.Select(
				string.Format("KeyLocation = {0} and GroupNo = {1} and KeyType = 1",
							  (int)m_nSelectLocation,
							  listViewGroup.FocusedItem.SubItems[0].Text),
				"PageNo, LayoutKeyId");

			// drKeys is sorted by PageNo, so its last row holds the highest page (column 4). With
			// no keys, the old page count stays 0.
			if (drKeys.Length != 0)
			{
				nOldPate = m_tablePresetKey.GetNumericValue(drKeys[drKeys.Length - 1], 4);
			}
			//現在の行１ 以上--
			//プラス指定
			using (AssignPlus dlg = new AssignPlus())
			{
				// The PLU table is fetched from the server again each time the dialog opens.
				m_tablePlu = m_SlpClient.GetTable((int)SlpDataTableId.CD_PA00);
				m_tablePlu.Get(out m_datatablePlu);

				dlg.m_SlpClient = m_SlpClient;
				dlg.m_tablePresetKey = m_tablePresetKey;
				dlg.m_tablePresetDefLayout = m_tablePresetDefLayout;
				dlg.m_tablePlu = m_tablePlu;

				dlg.m_datatablePresetKey = m_datatablePresetKey;
				dlg.m_datatablePresetDefLeyout = m_datatablePresetDefLayout;
				dlg.m_datatablePlu = m_datatablePlu;

				//現在の行
				dlg.m_drKeyList.AddRange(drKeys);

				dlg.m_nLocation = m_nSelectLocation;
				// The group number comes from parsing the focused group's first column text.
				dlg.m_nGroupNo = Int32.Parse(listViewGroup.FocusedItem.SubItems[0].Text);
				dlg.m_nDotGridWidth = nGridWidth;

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					if (dlg.m_drKeyList.Count > 0)
					{
						// The new page count is read from the last row of the dialog's key list.
						// If the dialog empties the list, it stays 0, so every page's fixed keys
						// are deleted below.
						nNewPage = m_tablePresetKey.GetNumericValue(dlg.m_drKeyList[dlg.m_drKeyList.Count - 1], 4);
					}

					// For example, old 2 and new 4 give pages 3 and 4 a copy of every LayoutKeyId
					// 0 default row, each named "Preset Key Page 3" or "Preset Key Page 4".
					if (nNewPage > nOldPate)
					{
						//現行プリセットキー規定値
						drSelect = m_datatablePresetDefLayout.Select(
						string.Format("KeyLocation = {0} and GroupNo = {1} and LayoutKeyId = {2}",
									  (int)m_nSelectLocation,
									  listViewGroup.FocusedItem.SubItems[0].Text,
									  0),
						"LayoutKeyId");
						for (int i = (nOldPate + 1); i <= nNewPage; i++)
						{
							//plusしたページを追加スル
							foreach (DataRow drRowNew in drSelect)
							{
								//新規したプリセットキー設定テーブル行
								DataRow drKey = m_datatablePresetKey.NewRow();
								//プリセットキー規定値から、プリセットキー設定テーブルに
								//レイアウトKEY_IDが０以外のキーを設定にコピー
								SlpAutomatedPreset.CopyToPresetKeyDataRow(m_tablePresetKey, m_datatablePresetKey, drKey, drRowNew);
								//プリセットキー設定テーブルに行番号
								m_tablePresetKey.SetValue(drKey, 4, i);
								//プリセットキー設定テーブルに名称
								m_tablePresetKey.SetValue(drKey, 29, string.Format("Preset Key Page {0}", i.ToString()));
								//プリセットキー設定テーブルの行データ書き込みます
								m_datatablePresetKey.Rows.Add(drKey);
							}
						}
					}
					else if (nNewPage < nOldPate)
					{
						//nOldPate-nNewPage行は削除する
						for (int j = (nNewPage + 1); j <= nOldPate; j++)
						{
							// For example, old 4 and new 2 delete the LayoutKeyId 0 rows of pages
							// 3 and 4. Only those fixed-key rows are removed in this loop.
							drKeys = m_datatablePresetKey.Select(
							string.Format("KeyLocation = {0} and GroupNo = {1} and PageNo = {2} and LayoutKeyId = {3}",
							(int)m_nSelectLocation,
							listViewGroup.FocusedItem.SubItems[0].Text,
							j.ToString(),
							0),
							"LayoutKeyId");
							foreach (DataRow drRow in drKeys)
							{
								drRow.Delete();
							}
						}
					}

					// グループの取得
					GetGroupPage();
					// 単一データの取得
					GetAndRefreshSingleData();

					// Clicking the selected area's button redraws that area from the refreshed
					// data.
					switch (m_nSelectLocation)
					{
						case Net4PresetLocNo.Main:
							buttonMain.PerformClick();
							break;

						case Net4PresetLocNo.Right:
							buttonRight.PerformClick();
							break;

						case Net4PresetLocNo.Lower:
							buttonLower.PerformClick();
							break;

						case Net4PresetLocNo.Function:
							buttonFunction.PerformClick();
							break;

						case Net4PresetLocNo.Subtotal:
							buttonSubTotal.PerformClick();
							break;

						case Net4PresetLocNo.Operator:
							buttonOperator.PerformClick();
							break;

						case Net4PresetLocNo.Selfservice:
							buttonSelfService.PerformClick();
							break;

						case Net4PresetLocNo.SelfservicePlu:
							buttonSelfServicePlu.PerformClick();
							break;

						case Net4PresetLocNo.SelfserviceSearch:
							buttonSelfServiceSearch.PerformClick();
							break;
					}
					m_bModified = true;
				}
			}
		}

		/// <summary>
		/// The per-area flag is stored before any prompt. A failed or declined enable reverts both
		/// the checkbox and the flag without re-entering this handler. Disabling needs
		/// confirmation, and on Cancel both are set back to true.
		/// </summary>
		private void checkBoxAutoLayout_CheckedChanged(object sender, EventArgs e)
		{
			m_dicAutoLayoutFlag[m_nSelectLocation] = checkBoxAutoLayout.Checked;

			if (checkBoxAutoLayout.Checked)
			{
				if (SetAutomatedPreset())
				{
					// With automatic layout on, the manual editing buttons are disabled.
					ChangeControlsEnabled(true);
				}
				else
				{
					ChangeAutoLayoutChecked(false);
					m_dicAutoLayoutFlag[m_nSelectLocation] = false;
				}
			}
			else
			{
				if (MessageBox.Show(ResourceManage.GetString("MsgAskDisabledAutomatedKeyLayout"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					ChangeControlsEnabled(false);

					// Turning automatic layout off keeps the generated keys; only the controls are
					// re-enabled and the data refreshed.
					GetAndRefreshSingleData();
					m_bModified = true;
				}
				else
				{
					ChangeAutoLayoutChecked(true);
					m_dicAutoLayoutFlag[m_nSelectLocation] = true;
				}
			}
		}

		/// <summary>
		/// The handler is detached while Checked is set, so a programmatic change does not prompt
		/// or regenerate. The controls are then brought in line with the new state.
		/// </summary>
		private void ChangeAutoLayoutChecked(bool bChecked)
		{
			checkBoxAutoLayout.CheckedChanged -= checkBoxAutoLayout_CheckedChanged;
			checkBoxAutoLayout.Checked = bChecked;
			checkBoxAutoLayout.CheckedChanged += checkBoxAutoLayout_CheckedChanged;

			ChangeControlsEnabled(bChecked);
		}

		private void ChangeControlsEnabled(bool bAutoLayoutChecked)
		{
			//削除
			buttonDelete.Enabled = !bAutoLayoutChecked;
			//全削除
			buttonDeleteAll.Enabled = !bAutoLayoutChecked;
			//鍵盤から複写
			buttonCopyFromKeyboard.Enabled = !bAutoLayoutChecked;

			//新指定
			if (bAutoLayoutChecked)
			{
				DataRow[] drs = m_datatableDefLayoutAssign.Select(
							  string.Format("KeyLocation = {0}", (int)m_nSelectLocation));
				// Adding PLUs is allowed only in automatic mode, and only when the area has no
				// manual assignments.
				buttonAssignPlus.Enabled = (drs.Length == 0) ? true : false;
			}
			else
			{
				buttonAssignPlus.Enabled = false;
			}

			//右レイアウト GtoP連動
			if (m_nSelectLocation != Net4PresetLocNo.Right && m_nSelectLocation != Net4PresetLocNo.SelfserviceSearch)
			{
				//GtoPを追加
				buttonGroupAdd.Enabled = !bAutoLayoutChecked;

				//GtoPを複写
				buttonGroupCopy.Enabled = !bAutoLayoutChecked;

				//GtoPを新指定
				buttonPageAdd.Enabled = !bAutoLayoutChecked;

				//GtoPを複写
				buttonPageCopy.Enabled = !bAutoLayoutChecked;
			}

			//GtoPを削除
			if (listViewGroup.Items.Count > 1)
			{
				// Group and page deletion need more than one entry; with a single group or page
				// the button stays disabled in either mode.
				buttonGroupDelete.Enabled = !bAutoLayoutChecked;
			}
			else
			{
				buttonGroupDelete.Enabled = false;
			}

			//GtoPを削除
			if (listBoxPage.Items.Count > 1)
			{
				buttonPageDelete.Enabled = !bAutoLayoutChecked;
			}
			else
			{
				buttonPageDelete.Enabled = false;
			}
		}

		/// <summary>
		/// Fails without touching data if the area has no default layout or the user cancels.
		/// Otherwise it removes the area's key controls and key rows, resets the selection, and
		/// regenerates keys from manual assignments if any exist, or else automatically for each
		/// default-layout group.
		/// </summary>
		private bool SetAutomatedPreset()
		{
			DataRow[] drs = m_datatablePresetDefLayout.Select(
								string.Format("KeyLocation = {0}", (int)m_nSelectLocation),
								"GroupNo, KeyID");
			if (drs.Length == 0)
			{
				MessageBox.Show(ResourceManage.GetString("MsgNotExistDefaultKeyLayout"), SlpApp.theApp.sSoftName);

				return false;
			}

			if (MessageBox.Show(ResourceManage.GetString("MsgAskEnabledAutomatedKeyLayout"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return false;
			}

			//プリセットキーLIST
			ArrayList arlistKeyList = null;

			//プリセットキーコントロールLIST
			ArrayList arlistKeyCtrlList = null;

			// 再配置GRIDの横ドット数
			int nGridWidth = 3;

			// 属性情報行
			DataRow drConfig = null;

			// Picks the area's key list, control list, grid width and config row. nGridWidth is
			// assigned but not used later in this method.
			switch (m_nSelectLocation)
			{
				case Net4PresetLocNo.Main:
					arlistKeyList = arraylistMainKey;
					arlistKeyCtrlList = arraylistMainKeyCtrl;
					nGridWidth = m_nGridDotsMainW;
					drConfig = m_rowConfigMain;
					break;

				case Net4PresetLocNo.Right:
					arlistKeyList = arraylistRightKey;
					arlistKeyCtrlList = arraylistRightKeyCtrl;
					nGridWidth = m_nGridDotsRightW;
					drConfig = m_rowConfigRight;
					break;

				case Net4PresetLocNo.Lower:
					arlistKeyList = arraylistLowerKey;
					arlistKeyCtrlList = arraylistLowerKeyCtrl;
					nGridWidth = m_nGridDotsLowerW;
					drConfig = m_rowConfigLower;
					break;

				case Net4PresetLocNo.Function:
					arlistKeyList = arraylistFunctionKey;
					arlistKeyCtrlList = arraylistFunctionKeyCtrl;
					nGridWidth = m_nGridDotsFunctionW;
					drConfig = m_rowConfigFunction;
					break;

				case Net4PresetLocNo.Subtotal:
					arlistKeyList = arraylistSubtotalKey;
					arlistKeyCtrlList = arraylistSubtotalKeyCtrl;
					nGridWidth = m_nGridDotsSubTotalW;
					drConfig = m_rowConfigSubTotal;
					break;

				case Net4PresetLocNo.Operator:
					arlistKeyList = arraylistOperatorKey;
					arlistKeyCtrlList = arraylistOperatorKeyCtrl;
					nGridWidth = m_nGridDotsOperatorW;
					drConfig = m_rowConfigOperator;
					break;

				case Net4PresetLocNo.Selfservice:
					arlistKeyList = arraylistSelfserviceKey;
					arlistKeyCtrlList = arraylistSelfserviceKeyCtrl;
					nGridWidth = m_nGridDotsSelfServiceW;
					drConfig = m_rowConfigSelfService;
					break;

				case Net4PresetLocNo.SelfservicePlu:
					arlistKeyList = arraylistSelfservicePluKey;
					arlistKeyCtrlList = arraylistSelfservicePluKeyCtrl;
					nGridWidth = m_nGridDotsSelfServicePluW;
					drConfig = m_rowConfigSelfServicePlu;
					break;

				case Net4PresetLocNo.SelfserviceSearch:
					arlistKeyList = arraylistSelfserviceSearchKey;
					arlistKeyCtrlList = arraylistSelfserviceSearchKeyCtrl;
					nGridWidth = m_nGridDotsSelfServiceSearchW;
					drConfig = m_rowConfigSelfServiceSearch;
					break;
			}

			// 画面からプリセットキーの削除
			foreach (Net4PresetKeyControl ctrl in arlistKeyCtrlList)
			{
				// Controls are removed from the screen before both lists are cleared, so no
				// control is left orphaned on the panel.
				ctrl.DeleteControls();
			}

			arlistKeyList.Clear();
			arlistKeyCtrlList.Clear();

			// プリセットキーのクリア
			m_KeyRows.Clear();

			//現行プリセットキー設定
			DataRow[] drsKey = m_datatablePresetKey.Select(string.Format("KeyLocation = {0}", (int)m_nSelectLocation));
			// Every current key row of the area is marked deleted; regeneration then adds fresh
			// rows.
			for (int i = 0; i < drsKey.Length; i++)
			{
				DataRow drDelete = drsKey[i];

				if (drDelete.RowState != DataRowState.Deleted)
				{
					drDelete.Delete();
				}
			}

			m_SelectRow = null;
			m_SelectParentPnl = GridId.GRID_MAIN; // 選択されているグリッドNoをクリア

			// Marked modified even before regeneration, since the area's keys were already
			// deleted.
			m_bModified = true;

			//現行プリセットキー規定値
			DataRow[] drsAssign = m_datatableDefLayoutAssign.Select(
								string.Format("KeyLocation = {0}", (int)m_nSelectLocation),
								"LayoutKeyId");

			//一個以上割当済
			bool bAssign = false;
			// Any manual assignment for the area switches the whole area to manual placement;
			// otherwise PLUs are placed automatically.
			if (drsAssign.Length != 0)
			{
				bAssign = true;
			}

			m_tablePlu = m_SlpClient.GetTable((int)SlpDataTableId.CD_PA00);
			m_tablePlu.Get(out m_datatablePlu);

			// drs is sorted by GroupNo, so the distinct group numbers from column 3 come out
			// ascending; for example, rows with groups 2, 2 and 5 give [2, 5].
			List<int> lstGroupNo = new List<int>();
			foreach (DataRow dr in drs)
			{
				int nGroupNo = m_tablePresetDefLayout.GetNumericValue(dr, 3);
				if (!lstGroupNo.Contains(nGroupNo))
					lstGroupNo.Add(nGroupNo);
			}

			if (bAssign)
			{

				// bEdit=1「プリセット情報編集」です
				AssignPluManually(drConfig, drsAssign, 1);
			}
			else
			{
				foreach (int nGroupNo in lstGroupNo)
				{
					AssignPluAuto(drConfig, nGroupNo);
				}
			}

			// グループの取得
			GetGroupPage();
			// 単一データの取得
			GetAndRefreshSingleData();

			switch (m_nSelectLocation)
			{
				case Net4PresetLocNo.Main:
					buttonMain.PerformClick();
					break;

				case Net4PresetLocNo.Right:
					buttonRight.PerformClick();
					break;

				case Net4PresetLocNo.Lower:
					buttonLower.PerformClick();
					break;

				case Net4PresetLocNo.Function:
					buttonFunction.PerformClick();
					break;

				case Net4PresetLocNo.Subtotal:
					buttonSubTotal.PerformClick();
					break;

				case Net4PresetLocNo.Operator:
					buttonOperator.PerformClick();
					break;

				case Net4PresetLocNo.Selfservice:
					buttonSelfService.PerformClick();
					break;

				case Net4PresetLocNo.SelfservicePlu:
					buttonSelfServicePlu.PerformClick();
					break;

				case Net4PresetLocNo.SelfserviceSearch:
					buttonSelfServiceSearch.PerformClick();
					break;
			}
			return true;
		}

		/// <summary>
		/// Builds pages for one group from the default layout in LayoutKeyID order. Rows with
		/// column 33 equal to 1 are repeat slots filled with successive PLUs that have CtrlFlag 0
		/// and this PresetGroup, ordered by Plu_No. Every other row is copied onto each page as a
		/// fixed key. Pages are added until PLUs run out or page 99 is reached.
		/// </summary>
		private void AssignPluAuto(DataRow drConfig, int nGroupNo)
		{
			//プリセットキー規定値から、GROUP号順でレイアウトキーID順で行(キー) を取る
			DataRow[] drs = m_datatablePresetDefLayout.Select(
				string.Format("KeyLocation = {0} and GroupNo = {1}", (int)m_nSelectLocation, nGroupNo),
				"LayoutKeyID");

			// number of keys per Key Page
			int nNumKeyOfPage = 0;

			if (drs.Length != 0)
			{
				// The keys-per-page count is column 31 of the last row, the one with the highest
				// LayoutKeyID.
				nNumKeyOfPage = m_tablePresetDefLayout.GetNumericValue(drs[drs.Length - 1], 31);
			}
			//サーバからすべてＰＬＵを取ります。窓口区分＝０で工号順でソートして、
			DataRow[] drsPlu = m_datatablePlu.Select(string.Format("CtrlFlag = 0 and PresetGroup = {0}", nGroupNo),
				"Plu_No");

			int nCntPlu = 0;//plu数
			int nCntPage = 1;//page数
			string strPre = "Preset Key Page ";
			string strName = strPre + nCntPage.ToString();

			//押しているキーの数<キーがまだ有る有る新プリセットキーを足す
			while (true)
			{
				bool bRepeatOutFlg = false;
				bool bRepartFlg = false;

				//例:一行プリセット設定数＝２５，レイアウトキーIDの数＝２５
				foreach (DataRow dr in drs)
				{
					DataRow drKey = null;
					// A value of 1 in column 33 marks a repeat slot that takes the next PLU.
					if (m_tablePresetDefLayout.GetNumericValue(dr, 33) == 1)
					{
						// 繰り返し中の領域かどうか
						bRepartFlg = true;

						//割当足りないならbRepeatOutFlg = true
						if (nCntPlu < drsPlu.Length)
						{
							//新規プリセットキー
							drKey = m_datatablePresetKey.NewRow();
							//プリセットキー規定値から、プリセットキー設定テーブルに
							//レイアウトKEY_IDが０以外のキーを設定にコピー
							SlpAutomatedPreset.CopyToPresetKeyDataRow(m_tablePresetKey, m_datatablePresetKey, drKey, dr);
							//プリセットキー設定テーブルに行番号
							m_tablePresetKey.SetValue(drKey, 4, nCntPage);
							//プリセットキー設定テーブルに名称
							m_tablePresetKey.SetValue(drKey, 29, strName);
							//PLU=行１PLUにより,
							int nPluNo = m_tablePlu.GetNumericValue(drsPlu[nCntPlu], 0);
							//(ここでLIMITチックしない)割当
							m_tablePresetKey.SetValue(drKey, 14, nPluNo);

							//プリセット設定に文字種が自動設定するになっている
							if (m_tableConfig.GetNumericValue(drConfig, 11) == 1)
							{
								//「文字属性」はプリセットキー規定値の行
								int nCharAreas = m_tablePresetDefLayout.GetNumericValue(dr, 31);

								// Numbers run on across pages; for example, 25 keys per page and a
								// slot value of 3 on page 2 give 3 + 25 * 1 = 28, stored as text
								// in column 16.
								nCharAreas = nCharAreas + (nNumKeyOfPage * (nCntPage - 1));

								//プリセットキー設定テーブルに名称
								m_tablePresetKey.SetValue(drKey, 16, nCharAreas.ToString());
							}
							else
							{
								// When the description is not set automatically, the key text is
								// built by GetDesc from the PLU's column 94.
								string strDesc = m_tablePlu.GetStringValue(drsPlu[nCntPlu], 94);

								//キーの説明はPLU工号から取る
								string strKeyDesc = SlpAutomatedPreset.GetDesc(m_tableConfig, m_tablePresetDefLayout, dr, drConfig, strDesc);

								//プリセットキー設定テーブルに名称
								m_tablePresetKey.SetValue(drKey, 16, strKeyDesc);
							}

							//プリセットキー規定値の割当時のレイアウトの画像
							int nImage = m_tablePlu.GetNumericValue(drsPlu[nCntPlu], 97);
							// The PLU's image value (column 97) becomes the key's image in column
							// 17.
							m_tablePresetKey.SetValue(drKey, 17, nImage);

							//プリセットキーの行
							m_datatablePresetKey.Rows.Add(drKey);

							//PLU数
							nCntPlu++;
						}
						else
						{
							//割当足りないからもうやめます
							bRepeatOutFlg = true;
						}
					}
					else
					{
						drKey = m_datatablePresetKey.NewRow();
						//プリセットキー規定値から、プリセットキー設定テーブルに
						//レイアウトKEY_IDが０以外のキーを設定にコピー
						SlpAutomatedPreset.CopyToPresetKeyDataRow(m_tablePresetKey, m_datatablePresetKey, drKey, dr);
						//プリセットキー設定テーブルに行番号
						m_tablePresetKey.SetValue(drKey, 4, nCntPage);
						//プリセットキー設定テーブルに名称
						m_tablePresetKey.SetValue(drKey, 29, strName);
						//プリセットキー設定テーブルの行データ書き込みます
						m_datatablePresetKey.Rows.Add(drKey);
					}
				}

				// For example, 30 PLUs with 25 repeat slots fill page 1, then page 2 takes 5 and
				// stops. Exactly 25 PLUs stop after page 1. With no PLUs or no repeat slots, only
				// one page of fixed keys is made.
				if (nCntPlu >= drsPlu.Length || !bRepartFlg || bRepeatOutFlg)
				{
					break;
				}
				else
				{
					// Page numbers are capped at 99: a message is shown and any PLUs still
					// unassigned are left off.
					if (nCntPage >= 99)
					{
						MessageBox.Show(ResourceManage.GetString("MsgOverMaxPageNo"), SlpApp.theApp.sSoftName);
						break;
					}
					nCntPage++;
					strName = strPre + nCntPage.ToString();
				}
			}
		}

		#endregion
	}
}
