/*
 * Builds and maintains the preset key layout for one edit form. AssignPluManually lays out keys
 * for the selected location page by page from its default layout rows, fills in PLU numbers from a
 * list of manual assignments, and appends the results to m_datatablePresetKey. SaveIsAutoLayout
 * copies the auto-layout flags kept in m_dicAutoLayoutFlag back into the config row of each
 * location. The self-service search panel handlers pass that panel's key lists and grid sizes to
 * shared drawing helpers.
 */
using System;
using System.Windows.Forms;

using Teltavik.Slp.SlpClientTools;

using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	public partial class EditNet4Preset : Teltavik.Slp.UI.WinControls.FormEx
	{
		/// <summary>
		/// rowsDefLayoutAssgin is read in order through a single index, and a row is used only when
		/// its LayoutKeyID equals the ID of the key being generated. The assignments must therefore
		/// be in ascending generated-key order. One unmatched row stops the index, and every later
		/// assignment is then skipped.
		/// </summary>
		private void AssignPluManually(System.Data.DataRow drConfig, System.Data.DataRow[] rowsDefLayoutAssgin, int nGroupNo)
		{
			System.Data.DataRow[] drPresetDefLayout = m_datatablePresetDefLayout.Select("KeyLocation = " + (int)m_nSelectLocation + " and GroupNo = " + nGroupNo, "LayoutKeyID");

			int nKeyInterval = 0;
			if(drPresetDefLayout.Length > 0)
			{
				// The rows are sorted by LayoutKeyID, so the last row holds the largest ID. That
				// ID is the offset added for each page. With no layout rows it stays 0, nothing is
				// added, and the loop runs until the page limit.
				nKeyInterval = m_tablePresetDefLayout.GetNumericValue(drPresetDefLayout[drPresetDefLayout.Length-1], PresetDefLayout_Table.LAYOUTKEYID);
			}

			// KEY_MAX limits only the PLU-flagged keys, counted across all pages. Other keys are
			// added on every page without being counted.
			int nMax = m_tableConfig.GetNumericValue(drConfig, Config_Table.KEY_MAX);

			int nCount = 0;
			int nAssignIndex = 0;
			// This loop has no exit condition of its own. It ends only when the key limit is
			// reached or at the page limit below.
			for(int nPageNo = 1; ; nPageNo++)
			{
				bool bMaxFlag = false;
				string sPageName = "Preset Key Page " + nPageNo;

				foreach(System.Data.DataRow row in drPresetDefLayout)
				{
					if(m_tablePresetDefLayout.GetNumericValue(row, PresetDefLayout_Table.PLUFLAG) == 1)
					{
						if(nCount < nMax)//key count
						{
							int nLayoutKeyID = m_tablePresetDefLayout.GetNumericValue(row, PresetDefLayout_Table.LAYOUTKEYID);
							// Each page shifts the IDs past the previous page. For example, with
							// layout IDs 1 to 40 the interval is 40, so key 5 on page 3 becomes 5
							// + 40 * 2 = 85.
							nLayoutKeyID = nLayoutKeyID + nKeyInterval * (nPageNo - 1);

							System.Data.DataRow drPresetKey = m_datatablePresetKey.NewRow();
							SlpAutomatedPreset.CopyToPresetKeyDataRow(m_tablePresetKey, m_datatablePresetKey, drPresetKey, row);

							m_tablePresetKey.SetValue(drPresetKey, PresetKey_Table.KEYPAGE, nPageNo);
							m_tablePresetKey.SetValue(drPresetKey, PresetKey_Table.PAGENAME, sPageName);

							#region Check Assign PLU

							// When no assignment matches, the key keeps this number. Its
							// description and colour then come from a PLU row only if one with
							// this number, CtrlFlag 0 and this group exists.
							int nPluNo = 99999999;
							if (rowsDefLayoutAssgin.Length > nAssignIndex && 
								m_tableDefLayoutAssign.GetNumericValue(rowsDefLayoutAssgin[nAssignIndex], DefLayoutAssign_Table.LAYOUTKEYID) == nLayoutKeyID)
							{
								nPluNo = m_tableDefLayoutAssign.GetNumericValue(rowsDefLayoutAssgin[nAssignIndex], DefLayoutAssign_Table.PLUNO);
								nAssignIndex++;
							}

							System.Data.DataRow[] drPlu = m_datatablePlu.Select("Plu_No = " + nPluNo + " and CtrlFlag = 0 and PresetGroup = " + nGroupNo);

							#endregion
							m_tablePresetKey.SetValue(drPresetKey, PresetKey_Table.PLUNO, nPluNo);

							#region Generate Key Descripion Type

							// Type 1 uses the generated key ID as the description. Otherwise a
							// PLU-based description is written only when the PLU row was found. If
							// not, the description stays as CopyToPresetKeyDataRow left it.
							if (m_tableConfig.GetNumericValue(drConfig, Config_Table.KEYDESC_TYPE) == 1)
							{
								m_tablePresetKey.SetValue(drPresetKey, PresetKey_Table.DESCRIPTION, nLayoutKeyID.ToString());
							}
							else if(drPlu.Length > 0)
							{
								string sAlphaName = m_tablePlu.GetStringValue(drPlu[0], Plu_Table.POS_NAME);
								string sDescription = SlpAutomatedPreset.GetDesc(m_tableConfig, m_tablePresetDefLayout, row, drConfig, sAlphaName);
								m_tablePresetKey.SetValue(drPresetKey, PresetKey_Table.DESCRIPTION, sDescription);
							}

							#endregion

							if(drPlu.Length > 0)
							{
								m_tablePresetKey.SetValue(drPresetKey, PresetKey_Table.COLOR, m_tablePlu.GetNumericValue(drPlu[0], Plu_Table.COLOR));
							}

							m_datatablePresetKey.Rows.Add(drPresetKey);
							nCount++;
						}
						else
						{
							// After the limit, the remaining PLU keys on this page are dropped.
							// The non-PLU keys on the same page are still added, and the loop
							// stops once the page is complete.
							bMaxFlag = true;
						}
					}
					else
					{
						// Non-PLU keys are copied unchanged except for the page number and page
						// name.
						System.Data.DataRow drPresetKey = m_datatablePresetKey.NewRow();
						SlpAutomatedPreset.CopyToPresetKeyDataRow(m_tablePresetKey, m_datatablePresetKey, drPresetKey, row);

						m_tablePresetKey.SetValue(drPresetKey, PresetKey_Table.KEYPAGE, nPageNo);
						m_tablePresetKey.SetValue(drPresetKey, PresetKey_Table.PAGENAME, sPageName);

						m_datatablePresetKey.Rows.Add(drPresetKey);
					}
				}

				if(nCount >= nMax || bMaxFlag)
				{
					break;
				}
				// Pages are limited to 99. The user is told, and generation stops with the keys
				// added so far.
				if(nPageNo >= 99)
				{
					MessageBox.Show(ResourceManage.GetString("MsgOverMaxPageNo"), SlpApp.theApp.sSoftName);
					break;
				}
			}
		}

		private void SaveIsAutoLayout()
		{
			// Each of the nine location config rows is written only when its stored flag differs
			// from the value in the dictionary. Convert.ToInt32 turns the flag into the numeric
			// form held in the config table.
			if(m_tableConfig.GetNumericValue(m_rowConfigMain, Config_Table.ISAUTOLAYOUT) != Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Main]))
			{
				m_tableConfig.SetValue(m_rowConfigMain, Config_Table.ISAUTOLAYOUT, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Main]));
			}
			if(m_tableConfig.GetNumericValue(m_rowConfigRight, Config_Table.ISAUTOLAYOUT) != Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Right]))
			{
				m_tableConfig.SetValue(m_rowConfigRight, Config_Table.ISAUTOLAYOUT, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Right]));
			}
			if(m_tableConfig.GetNumericValue(m_rowConfigLower, Config_Table.ISAUTOLAYOUT) != Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Lower]))
			{
				m_tableConfig.SetValue(m_rowConfigLower, Config_Table.ISAUTOLAYOUT, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Lower]));
			}
			if(m_tableConfig.GetNumericValue(m_rowConfigFunction, Config_Table.ISAUTOLAYOUT) != Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Function]))
			{
				m_tableConfig.SetValue(m_rowConfigFunction, Config_Table.ISAUTOLAYOUT, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Function]));
			}
			if(m_tableConfig.GetNumericValue(m_rowConfigSubTotal, Config_Table.ISAUTOLAYOUT) != Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Subtotal]))
			{
				m_tableConfig.SetValue(m_rowConfigSubTotal, Config_Table.ISAUTOLAYOUT, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Subtotal]));
			}
			if(m_tableConfig.GetNumericValue(m_rowConfigOperator, Config_Table.ISAUTOLAYOUT) != Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Operator]))
			{
				m_tableConfig.SetValue(m_rowConfigOperator, Config_Table.ISAUTOLAYOUT, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Operator]));
			}
			if(m_tableConfig.GetNumericValue(m_rowConfigSelfService, Config_Table.ISAUTOLAYOUT) != Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Selfservice]))
			{
				m_tableConfig.SetValue(m_rowConfigSelfService, Config_Table.ISAUTOLAYOUT, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Selfservice]));
			}
			if(m_tableConfig.GetNumericValue(m_rowConfigSelfServicePlu, Config_Table.ISAUTOLAYOUT) != Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.SelfservicePlu]))
			{
				m_tableConfig.SetValue(m_rowConfigSelfServicePlu, Config_Table.ISAUTOLAYOUT, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.SelfservicePlu]));
			}
			if(m_tableConfig.GetNumericValue(m_rowConfigSelfServiceSearch, Config_Table.ISAUTOLAYOUT) != Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.SelfserviceSearch]))
			{
				m_tableConfig.SetValue(m_rowConfigSelfServiceSearch, Config_Table.ISAUTOLAYOUT, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.SelfserviceSearch]));
			}
		}
		#region Self service search area

		private void panelSelfServiceSearch_Click(object sender, System.EventArgs e)
		{
			// m_bFirst is true only for the length of the forwarded button click, which lets that
			// handler see that the click came from the panel.
			m_bFirst = true;
			buttonSelfServiceSearch_Click(buttonSelfServiceSearch, e);
			m_bFirst = false;
		}

		private void panelSelfServiceSearch_DoubleClick(object sender, System.EventArgs e)
		{
			CreateDefaultKey(panelSelfServiceSearch, arraylistSelfserviceSearchKey, arraylistSelfserviceSearchKeyCtrl);
		}

		private void panelSelfServiceSearch_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right-click on an inactive panel removes the context menu so that Paste is not
			// offered. Any other button, or an active panel, attaches the Paste menu again.
			if(e.Button == MouseButtons.Right && !m_bSelfServiceSearchActive)
			{
				panelSelfServiceSearch.ContextMenuStrip = null;
			}
			else
			{
				panelSelfServiceSearch.ContextMenuStrip = MenuPaste;
			}
			DrawMouseDown(e);
		}

		private void panelSelfServiceSearch_MouseMove(object sender, MouseEventArgs e)
		{
			DrawMouseMove(panelSelfServiceSearch, m_bSelfServiceSearchActive, arraylistSelfserviceSearchKey, e);
		}

		private void panelSelfServiceSearch_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The same grid dimensions are passed to the paint handler, so key placement and the
			// drawn grid use one grid.
			DrawMouseUp(panelSelfServiceSearch, m_bSelfServiceSearchActive, arraylistSelfserviceSearchKey, arraylistSelfserviceSearchKeyCtrl, e, m_nGridDotsSelfServiceSearchW, m_nGridDotsSelfServiceSearchH);
		}

		private void panelSelfServiceSearch_Paint(object sender, PaintEventArgs e)
		{
			DrawPanelGrid((Panel)sender, m_nGridDotsSelfServiceSearchW, m_nGridDotsSelfServiceSearchH, e);
		}

		#endregion

		#region Dispose
		/// <summary>
		/// Disposes the designer component container only on an explicit dispose, then lets the
		/// base form release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
