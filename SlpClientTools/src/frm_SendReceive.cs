/*
 * Builds a dialog that lets the user pick data tables to push to scales (Send) or pull from one
 * scale (Receive). The caller fills m_SlpClient, m_aScaleList, m_nScaleIdx, m_AvailableTableList
 * and m_sNameList before the form loads, because the Load handler reads them. That handler makes
 * one checkbox per eligible table id, lays the boxes out across tab pages, keeps them in ctrlList
 * and checks them all. Send turns the checked boxes into SERVERTOSCALE commands through
 * CheckSendCmd, and Receive turns them into SCALETOSERVER commands through CheckReceiveCmd. Either
 * set goes to m_SlpClient.RequestScaleOp, and a modal ScaleCommsProgress then follows the request.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.Behavior;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Send/Receive Selection Form.
	/// </summary>
	public class frm_SendReceive : Teltavik.Slp.UI.WinControls.FormEx
	{
		private ArrayList tableList = new ArrayList();
		/// <summary>
		/// Display names, read by the same index as m_AvailableTableList, so entry i labels table
		/// id i; it must be at least as long as that list.
		/// </summary>
		public ArrayList m_sNameList = new ArrayList();
		/// <summary>
		/// Boxed SlpDataTableId values offered by the caller; the Load handler filters them before
		/// making checkboxes.
		/// </summary>
		public ArrayList m_AvailableTableList = new ArrayList();

		private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox1;
		private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox2;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx rbtnSelect;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx rbtnAll;
		private Teltavik.Slp.UI.WinControls.ButtonEx btnAll;
		private Teltavik.Slp.UI.WinControls.ButtonEx btnClear;
		private Teltavik.Slp.UI.WinControls.ButtonEx btnSend;
		private Teltavik.Slp.UI.WinControls.ButtonEx btnReceive;
		private Teltavik.Slp.UI.WinControls.ButtonEx btnCancel;
		/// <summary>
		/// The SlpClient that this form is using.
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// Checkboxes in creation order; each Tag holds the SlpDataTableId that the command
		/// builders read back.
		/// </summary>
		private ArrayList ctrlList = new ArrayList();
		/// <summary>
		/// Target scales, passed to IsScaleOpSupported and RequestScaleOp; its count also decides
		/// whether Send and Receive are enabled.
		/// </summary>
		public ArrayList m_aScaleList = new ArrayList();
		/// <summary>
		/// When zero, Receive stays disabled whatever the scale count.
		/// </summary>
		public int m_nScaleIdx = 0;

		#region "Constructor/Destructor"
		
		/// <summary>
		/// frm_SendReceive constructor.
		/// </summary>
		public frm_SendReceive()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Load the language strings.
			//
			ResourceManage.ChangeControlText(this.Controls);
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region "Form Event"
		
		/// <summary>
		/// Enable controls according to radio button selection.
		/// </summary>
		private void rbtnSelect_CheckedChanged(object sender, EventArgs e)
		{
			// Select All and Clear All only work in custom mode; in All mode every box stays as
			// rbtnAll_CheckedChanged left it.
			if (rbtnSelect.Checked)
			{
				btnAll.Enabled = true;
				btnClear.Enabled = true;
			}
			else
			{
				btnAll.Enabled = false;
				btnClear.Enabled = false;
			}
		}

		/// <summary>
		/// Reload tables.
		/// </summary>
		private void frm_SendReceive_Load(object sender, EventArgs e)
		{
			// Receive needs exactly one scale and a non-zero m_nScaleIdx; for example two scales,
			// or one scale with index 0, disables it.
			if (m_aScaleList.Count > 1 || m_aScaleList.Count == 0 || m_nScaleIdx == 0)
			{
				btnReceive.Enabled = false;
			}

			// With no scale there is nothing to send to.
			if (m_aScaleList.Count == 0)
			{
				btnSend.Enabled = false;
			}

			if (m_AvailableTableList.Count > 0)
			{
				// Boxes go six per column, 36 px apart from top 10; a column step is 192 px from a
				// 24 px margin, and three columns fill a page, so a page holds 18 boxes.
				const int SPACE = 24;
				int datacount = 0;
				int nWidth = 155;
				// row counts columns on the current page and col counts boxes within the current
				// column.
				int row = 1;
				int col = 1;
				int nTop = 10;
				int nLeft = SPACE;
				int nTabIdx = 0;

				Teltavik.Slp.UI.WinControls.CheckBoxEx chk;
				for (int i = 0; i < m_AvailableTableList.Count; i++)
				{
					// These three table ids never get a checkbox.
					if ((SlpDataTableId)m_AvailableTableList[i] == SlpDataTableId.SendMsg ||
						(SlpDataTableId)m_AvailableTableList[i] == SlpDataTableId.MaintLog ||
						(SlpDataTableId)m_AvailableTableList[i] == SlpDataTableId.Connection)
					{
						continue;
					}

					// ScaleHistory is only offered when Receive is possible, because CheckSendCmd
					// skips it.
					if (!btnReceive.Enabled && (SlpDataTableId)m_AvailableTableList[i] == SlpDataTableId.ScaleHistory)
					{
						continue;
					}

					// The three scheduled-print tables are hidden when the setup reports only the
					// PST model.
					if (((SlpDataTableId)m_AvailableTableList[i] == SlpDataTableId.SchedPrint ||
						(SlpDataTableId)m_AvailableTableList[i] == SlpDataTableId.SchedPrintPlu ||
						(SlpDataTableId)m_AvailableTableList[i] == SlpDataTableId.SchedPrintSetting) &&
						SlpApp.theApp.theSetup.SysTypeOnlyExist(Teltavik.Slp.Setup.SlpScaleModel.PST))
					{
						continue;
					}

					// The two barcode pattern tables exclude each other: Carbon is shown only when
					// CHECKWEIGH is the only specification, Checker only when it is not.
					if ((SlpDataTableId)m_AvailableTableList[i] == SlpDataTableId.BarcodePatternCarbon &&
						!SlpApp.theApp.theSetup.SysTypeIzScaleSpecificationOnlyExist(Teltavik.Slp.Setup.ScaleSpecification.CHECKWEIGH))
					{
						continue;
					}

					if ((SlpDataTableId)m_AvailableTableList[i] == SlpDataTableId.BarcodePatternChecker &&
						SlpApp.theApp.theSetup.SysTypeIzScaleSpecificationOnlyExist(Teltavik.Slp.Setup.ScaleSpecification.CHECKWEIGH))
					{
						continue;
					}

					chk = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
					chk.Parent = this.tabControl1.TabPages[nTabIdx];
					// Index i reads both lists, so skipped ids do not shift the labels.
					chk.Text = m_sNameList[i].ToString();
					chk.Size = new Size(nWidth, 36);
					chk.Location = new Point(nLeft, nTop);
					// The Tag may be replaced below, so the command uses the replaced id while the
					// label keeps the original name.
					chk.Tag = m_AvailableTableList[i];
                    // Once this remap fires, the Tag is no longer PluPatternExpand and the two
                    // checks after it cannot match, so EU comms or CASL_LTN takes precedence over
                    // them.
                    if ((SlpDataTableId)chk.Tag == SlpDataTableId.PluPatternExpand
                      && ( SlpUtils.IsEUComms() || SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.CASL_LTN))
                    {
                      chk.Tag = SlpDataTableId.PluPatternExpandS;

                    }
                    // Retail with postal code, and DOW with expire scan below, both map to
                    // PluPatternExpand3.
                    if ((SlpDataTableId)chk.Tag == SlpDataTableId.PluPatternExpand &&
                      SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.CASL_RETAIL &&
                        SlpUtils.GetSetting(SlpSettingId.IsPostalcode))
                    {
                      chk.Tag = SlpDataTableId.PluPatternExpand3;
                    }
                    if ((SlpDataTableId)chk.Tag == SlpDataTableId.PluPatternExpand &&
                      SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.CASL_DOW &&
                        SlpUtils.GetSetting(SlpSettingId.IsExpireScan))
                    {
                      chk.Tag = SlpDataTableId.PluPatternExpand3;
                    }

					ctrlList.Add(chk);
					datacount++;

					// Example: the 6th box raises col to 7, so the next box starts a new column
					// 192 px to the right at top 10.
					col++;
					nTop += 36;
					if (col > 6)
					{
						col = 1;
						row++;
						nLeft += 192;
						nTop = 10;
					}

					// After the 18th box on a page row reaches 4, so a new page is added at once
					// and placement restarts at its top-left.
					if (row > 3)
					{
						nTabIdx++;
						// Pages are titled from 1; the designer page is "Data Type 1", so the
						// second page gets suffix 2.
						int k = nTabIdx + 1;
						TabPage newTab = new TabPage(
							ResourceManage.GetString("Data Type") + k.ToString());
						newTab.BackColor = SlpColor.DefaultBackColor;
						this.tabControl1.TabPages.Add(newTab);

						nTop = 10;
						nLeft = SPACE;
						row = 1;
					}
				}

				// Checks every new box to match rbtnAll, which the designer sets as checked.
				btnAll_Click(sender, e);
			}
		}

		/// <summary>
		/// Check all checkboxs.
		/// </summary>
		private void btnAll_Click(object sender, EventArgs e)
		{
			if (this.ctrlList.Count > 0)
			{
				for (int i = 0; i < this.ctrlList.Count; i++)
				{
					((Teltavik.Slp.UI.WinControls.CheckBoxEx)this.ctrlList[i]).Checked = true;
				}
			}
		}

		/// <summary>
		/// Clear all selection.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			if (this.ctrlList.Count > 0)
			{
				for (int i = 0; i < this.ctrlList.Count; i++)
				{
					((Teltavik.Slp.UI.WinControls.CheckBoxEx)this.ctrlList[i]).Checked = false;
				}
			}
		}

		/// <summary>
		/// Check all checkboxs.
		/// </summary>
		private void rbtnAll_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged also fires on the button being unchecked, so only the change to
			// checked selects all; switching to custom leaves the checks as they are.
			if (!this.rbtnAll.Checked)
			{
				return;
			}

			if (this.ctrlList.Count > 0)
			{
				for (int i = 0; i < this.ctrlList.Count; i++)
				{
					((Teltavik.Slp.UI.WinControls.CheckBoxEx)this.ctrlList[i]).Checked = true;
				}
			}
		}

		/// <summary>
		///  'Send' button
		/// </summary>
		private void CheckSendCmd(out ArrayList aCmds)
		{
			#region "CheckSendCmd()'Send' button"

			// aCmds is always non-null on return and is empty when nothing applies.
			aCmds = new ArrayList();

			// Every range command in this method covers keys 1 to 99999999.
			long lStart = 1;
			long lEnd = 99999999;

			for (int i = 0; i < this.ctrlList.Count; i++)
			{
				if (((Teltavik.Slp.UI.WinControls.CheckBoxEx)this.ctrlList[i]).Checked)
				{
					SlpDataTableId id = (SlpDataTableId)((Teltavik.Slp.UI.WinControls.CheckBoxEx)this.ctrlList[i]).Tag;

					// ScaleHistory and MaintInfo are never sent.
					if (id == SlpDataTableId.ScaleHistory || id == SlpDataTableId.MaintInfo)
					{
						continue;
					}

					// A checked table adds no command unless the scale settings report
					// SERVERTOSCALE support for it with this scale list.
					if (SlpClient.m_Setup.m_ScaleSettings.IsScaleOpSupported(
						Teltavik.Slp.Setup.SlpScaleOp.SERVERTOSCALE,
						id,
						m_aScaleList))
					{
						// NZ/Australia pricing is sent as three range commands in order: Pricing,
						// PluPatternExpand, PricingFlag.
						if (id == SlpDataTableId.Pricing && SlpUtils.IsNzAust)
                        {
                            aCmds.Add(new Teltavik.Slp.Setup.SlpScaleCmd(
                                Teltavik.Slp.Setup.SlpScaleOp.SERVERTOSCALE, (int)SlpDataTableId.Pricing, lStart, lEnd));
                            aCmds.Add(new Teltavik.Slp.Setup.SlpScaleCmd(
                                Teltavik.Slp.Setup.SlpScaleOp.SERVERTOSCALE, (int)SlpDataTableId.PluPatternExpand, lStart, lEnd));
                            aCmds.Add(new Teltavik.Slp.Setup.SlpScaleCmd(
                                Teltavik.Slp.Setup.SlpScaleOp.SERVERTOSCALE, (int)SlpDataTableId.PricingFlag, lStart, lEnd));
						}
						else if (id == SlpDataTableId.Pricing && DescBitmapUtil.IsCreateBitmap() )
						{
                            // With bitmaps enabled, pricing is sent item by item: first logo data
                            // for each logo key, then for each logo reference key, then one
                            // Pricing command per PLU, each with start equal to end.
                            List<long> aPluList;
                            List<string> aLgoKeyList, aLgoRefKeyList;
							//upload Pricing - between start and end
                            DescBitmapClientUtil.GetPluLgoKeyList(this.m_SlpClient, lStart, lEnd,
                                out aPluList,out aLgoKeyList,out aLgoRefKeyList, true);

                            Teltavik.Slp.Setup.SlpScaleCmd scalecmd = null;
                            for (int j = 0; j < aLgoKeyList.Count; j++)
                            {
                                scalecmd = new Teltavik.Slp.Setup.SlpScaleCmd(
                                    Teltavik.Slp.Setup.SlpScaleOp.SERVERTOSCALE,
                                    (int)SlpDataTableId.PluPatternLogoData,
                                    aLgoKeyList[j], aLgoKeyList[j]);
								aCmds.Add(scalecmd);
							}

                            for (int j = 0; j < aLgoRefKeyList.Count; j++)
                            {
                                scalecmd = new Teltavik.Slp.Setup.SlpScaleCmd(
                                    Teltavik.Slp.Setup.SlpScaleOp.SERVERTOSCALE,
                                    (int)SlpDataTableId.PluPatternLogoData,
                                    aLgoRefKeyList[j], aLgoRefKeyList[j]);
                                aCmds.Add(scalecmd);
                            }

                            for (int j = 0; j < aPluList.Count; j++)
							{
								scalecmd = new Teltavik.Slp.Setup.SlpScaleCmd(
									Teltavik.Slp.Setup.SlpScaleOp.SERVERTOSCALE,
									(int)SlpDataTableId.Pricing,
									aPluList[j], aPluList[j]);
								aCmds.Add(scalecmd);
							}
						}
						else if (id == SlpDataTableId.PluGraphic)
						{
							DataTable dtGraphic;
							// One command per PluGraphic row whose first column falls in range,
							// with the second column carried in m_Tag; a failed read or an empty
							// table adds nothing.
							if (m_SlpClient.GetTable(SlpDataTableId.PluGraphic).Get(out dtGraphic) == SlpErrCode.ERR_NONE &&
								dtGraphic.Rows.Count > 0)
							{
								Teltavik.Slp.Setup.SlpScaleCmd scalecmd = null;
								foreach (DataRow row in dtGraphic.Rows)
								{
									if (Convert.ToInt32(row[0]) >= lStart && Convert.ToInt32(row[0]) <= lEnd)
									{
										scalecmd = new Teltavik.Slp.Setup.SlpScaleCmd(
											Teltavik.Slp.Setup.SlpScaleOp.SERVERTOSCALE,
											(int)SlpDataTableId.PluGraphic,
											(long)Convert.ToInt32(row[0]), (long)Convert.ToInt32(row[0]));
										scalecmd.m_Tag = Convert.ToInt32(row[1]);
										aCmds.Add(scalecmd);
									}
								}
							}
						}
						else if (id == SlpDataTableId.PluGraphicSetting)
						{
							DataTable dtSetting;
							// A failed read breaks out of the loop over ctrlList, so commands
							// already added stay and checked tables after this one are not
							// considered.
							if (m_SlpClient.GetTable(SlpDataTableId.PluGraphicSetting).Get(out dtSetting) != SlpErrCode.ERR_NONE)
							{
								break;
							}

							// A single range command is added only when the settings table has
							// rows.
							if (dtSetting.Rows.Count > 0)
							{
								Teltavik.Slp.Setup.SlpScaleCmd scalecmd = new Teltavik.Slp.Setup.SlpScaleCmd(
									Teltavik.Slp.Setup.SlpScaleOp.SERVERTOSCALE,
									(int)SlpDataTableId.PluGraphicSetting, lStart, lEnd);
								aCmds.Add(scalecmd);
							}
						}
						else
						{
							// ItemCodeMap keys are three-column composites; the first and last
							// rows after sorting give the start and end key triples.
							if (id == SlpDataTableId.ItemCodeMap)
							{
								SlpDbTable table = m_SlpClient.GetTable(SlpDataTableId.ItemCodeMap);
								// Bounds of 30 '0' and 30 'Z' characters bracket the first key
								// column for both the table read and the filter.
								string sStartKeyCode = new string('0', 30);
								string sEndKeyCode = new string('Z', 30);
								DataTable dtItemCode;
								ArrayList aStartKeys = new ArrayList();
								ArrayList aEndKeys = new ArrayList();
								table.Get(sStartKeyCode, sEndKeyCode, out dtItemCode);
								if (dtItemCode != null && dtItemCode.Rows.Count > 0)
								{
									List<DataRow> sortedRows = dtItemCode.AsEnumerable()
										.Where(x => x[0].ToString().CompareTo(sStartKeyCode) >= 0 &&
											x[0].ToString().CompareTo(sEndKeyCode) <= 0)
										.OrderBy(x => x[0])
										.ThenBy(x => x[1])
										.ThenBy(x => x[2])
										.ToList();

									// Example: sorted rows (A,1,x) and (B,2,y) give start keys
									// [A,1,x] and end keys [B,2,y]; an empty result adds no
									// command.
									aStartKeys.Add(sortedRows[0][0]);
									aStartKeys.Add(sortedRows[0][1]);
									aStartKeys.Add(sortedRows[0][2]);
									aEndKeys.Add(sortedRows[sortedRows.Count - 1][0]);
									aEndKeys.Add(sortedRows[sortedRows.Count - 1][1]);
									aEndKeys.Add(sortedRows[sortedRows.Count - 1][2]);
									Teltavik.Slp.Setup.SlpScaleCmd scalecmd = new Teltavik.Slp.Setup.SlpScaleCmd(
										Teltavik.Slp.Setup.SlpScaleOp.SERVERTOSCALE,
										(int)SlpDataTableId.ItemCodeMap, aStartKeys, aEndKeys);
									aCmds.Add(scalecmd);
								}
							}

							else if (DescBitmapUtil.IsCreateBitmap() && id == SlpDataTableId.ExtraMsg)
							{
								// No ExtraMsg command is built on this path; only logo data for
								// the extra-message logo keys is sent, and only when Pricing is
								// not also checked.
								List<string> aLgoKeyList;
								Teltavik.Slp.Setup.SlpScaleCmd scalecmd;
								bool bPricingChecked = false;
								for (int j = 0; j < this.ctrlList.Count; j++)
								{
									if (((Teltavik.Slp.UI.WinControls.CheckBoxEx)this.ctrlList[j]).Checked &&
										(SlpDataTableId)((Teltavik.Slp.UI.WinControls.CheckBoxEx)this.ctrlList[j]).Tag == SlpDataTableId.Pricing)
									{
										bPricingChecked = true;
										break;
									}
								}

								if (!bPricingChecked)
								{
									DescBitmapClientUtil.GetExtraMsgLogoKeyList(this.m_SlpClient, lStart, lEnd, out aLgoKeyList, true);
									for (int j = 0; j < aLgoKeyList.Count; j++)
									{
										scalecmd = new Teltavik.Slp.Setup.SlpScaleCmd(
											Teltavik.Slp.Setup.SlpScaleOp.SERVERTOSCALE,
											(int)SlpDataTableId.PluPatternLogoData,
											aLgoKeyList[j], aLgoKeyList[j]);
										aCmds.Add(scalecmd);
									}
								}
							}
							else
							{
								// Every other supported table is sent as one full-range command.
								aCmds.Add(new Teltavik.Slp.Setup.SlpScaleCmd(
								Teltavik.Slp.Setup.SlpScaleOp.SERVERTOSCALE, (int)id, lStart, lEnd));
							}
						}
					}
				} // end of if
			} // end of for
			#endregion //"CheckSendCmd()'Send' button"
		}

		/// <summary>
		/// 'Send' button
		/// </summary>
		private void btnSend_Click(object sender, EventArgs e)
		{
			#region "SendReceiveEvent 'Send' button"

				ArrayList aCmds;
			CheckSendCmd(out aCmds);
			// Nothing checked or nothing supported ends the click without a request or message.
			if (aCmds == null || aCmds.Count == 0)
			{
				return;
			}
			int nReqId = -1;
			// nReqId identifies the queued request so the progress dialog can follow it.
			SlpErrCode err = m_SlpClient.RequestScaleOp(this.m_aScaleList, aCmds, out nReqId);
			if (err == SlpErrCode.ERR_NONE)
			{
				ScaleCommsProgress progress = new ScaleCommsProgress();
				progress.m_nRequestId = nReqId;
				progress.m_SlpClient = this.m_SlpClient;
				// ShowDialog blocks here until the progress dialog closes.
				progress.ShowDialog();
			}
			else
			{
				ClientUtils.ShowErrorMessage(err);
			}

			#endregion //"SendReceiveEvent 'Send' button"

		}

		/// <summary>
		/// 'Receive' button
		/// </summary>
		private void btnReceive_Click(object sender, EventArgs e)
		{
			#region "SendReceiveEvent 'Receive' button"

				ArrayList aCmds;
			CheckReceiveCmd(out aCmds);
			if (aCmds == null || aCmds.Count == 0)
			{
				return;
			}
			int nReqId = -1;

			SlpErrCode err = m_SlpClient.RequestScaleOp(this.m_aScaleList, aCmds, out nReqId);
			if (err == SlpErrCode.ERR_NONE)
			{
				ScaleCommsProgress progress = new ScaleCommsProgress();
				progress.m_nRequestId = nReqId;
				progress.m_SlpClient = this.m_SlpClient;
				// Receive uses the same progress dialog with IsVisbleProgress set to false.
				progress.IsVisbleProgress = false;
				progress.ShowDialog();
			}
			else
			{
				ClientUtils.ShowErrorMessage(err);
			}

			#endregion //"SendReceiveEvent 'Receive' button"

		}

		/// <summary>
		///  'Receive' button
		/// </summary>
		private void CheckReceiveCmd(out ArrayList aCmds)
		{
			#region "CheckReceiveCmd() 'Receive' button"

				// aCmds is always non-null on return and is empty when nothing applies.
				aCmds = new ArrayList();

			for (int i = 0; i < this.ctrlList.Count; i++)
			{
				if (((Teltavik.Slp.UI.WinControls.CheckBoxEx)this.ctrlList[i]).Checked)
				{
					SlpDataTableId id = (SlpDataTableId)((Teltavik.Slp.UI.WinControls.CheckBoxEx)this.ctrlList[i]).Tag;
					// A table is received only if SCALETOSERVER is supported for it, the client
					// allows data updates for it, the client supports SwScaleOpRead, and it is not
					// ItemCodeMap or MaintInfo.
					if (SlpClient.m_Setup.m_ScaleSettings.IsScaleOpSupported(
						SlpScaleOp.SCALETOSERVER,
						id,
						m_aScaleList) 
						&& m_SlpClient.IsDataUpdateSupported(id) 
						&& m_SlpClient.IsOperationSupported(SlpOperationId.SwScaleOpRead)
                        && id != SlpDataTableId.ItemCodeMap
						&& id != SlpDataTableId.MaintInfo)
					{
						// With bitmaps enabled ExtraMsg is not received.
						if (id != SlpDataTableId.ExtraMsg ||
							!DescBitmapUtil.IsCreateBitmap())
						{
							if (SlpDataTableId.PluGraphicMap == id)
							{
								//DBから一度削除しないと同じように、取得される
								SlpDbTable table = m_SlpClient.GetTable(SlpDataTableId.PluGraphicMap);
								DataTable dtGraphicMap;
								SlpErrCode err = table.Get(out dtGraphicMap);
								if (err != SlpErrCode.ERR_NONE)
								{
									ClientUtils.ShowErrorMessage(err);
								}

								// Removing row 0 nCount times empties the in-memory table; the
								// Delete call then removes keys 1 to 9999 through the table
								// object.
								int nCount = dtGraphicMap.Rows.Count;
								for (int j = 0; j < nCount; j++)
								{
									dtGraphicMap.Rows.RemoveAt(0);
								}
								table.Delete(1L, 9999L);
							}

							// Receive commands carry keys 0 and 0 and do not use the 1 to 99999999
							// range of Send.
							aCmds.Add(new Teltavik.Slp.Setup.SlpScaleCmd(
								Teltavik.Slp.Setup.SlpScaleOp.SCALETOSERVER, (int)id, 0L, 0L));
						}
					}
				}
			}
			#endregion //"CheckReceiveCmd() 'Receive' button"
		}

		#endregion

		#region "생성자 코드"
		/// <summary>
		/// Holds the designer page plus any pages the Load handler adds when more than 18 boxes are
		/// placed.
		/// </summary>
		private Teltavik.Slp.UI.WinControls.TabEx tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_SendReceive));
			this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.rbtnSelect = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.rbtnAll = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.btnAll = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.btnClear = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.groupBox2 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.tabControl1 = new Teltavik.Slp.UI.WinControls.TabEx();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.btnSend = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.btnReceive = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.btnCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox1.Controls.Add(this.rbtnSelect);
			this.groupBox1.Controls.Add(this.rbtnAll);
			this.groupBox1.Controls.Add(this.btnAll);
			this.groupBox1.Controls.Add(this.btnClear);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox1.Location = new System.Drawing.Point(8, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(618, 90);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Mode";
			// 
			// rbtnSelect
			// 
			this.rbtnSelect.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.rbtnSelect.Location = new System.Drawing.Point(12, 56);
			this.rbtnSelect.Name = "rbtnSelect";
			this.rbtnSelect.Size = new System.Drawing.Size(208, 18);
			this.rbtnSelect.TabIndex = 15;
			this.rbtnSelect.Text = "Custom(Select Data Below)";
			this.rbtnSelect.CheckedChanged += new System.EventHandler(this.rbtnSelect_CheckedChanged);
			// 
			// rbtnAll
			// 
			this.rbtnAll.Checked = true;
			this.rbtnAll.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.rbtnAll.Location = new System.Drawing.Point(12, 28);
			this.rbtnAll.Name = "rbtnAll";
			this.rbtnAll.Size = new System.Drawing.Size(200, 18);
			this.rbtnAll.TabIndex = 14;
			this.rbtnAll.TabStop = true;
			this.rbtnAll.Text = "All Data";
			this.rbtnAll.CheckedChanged += new System.EventHandler(this.rbtnAll_CheckedChanged);
			// 
			// btnAll
			// 
			this.btnAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAll.BackImage = null;
			this.btnAll.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.FunctionTypeA;
			this.btnAll.Enabled = false;
			this.btnAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.btnAll.Image = ((System.Drawing.Image)(resources.GetObject("btnAll.Image")));
			this.btnAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnAll.Location = new System.Drawing.Point(255, 50);
			this.btnAll.Name = "btnAll";
			this.btnAll.Size = new System.Drawing.Size(62, 30);
			this.btnAll.TabIndex = 13;
			this.btnAll.Text = "Select All";
			this.btnAll.UseVisualStyleBackColor = false;
			this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
			// 
			// btnClear
			// 
			this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnClear.BackImage = null;
			this.btnClear.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.FunctionTypeC;
			this.btnClear.Enabled = false;
			this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
			this.btnClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnClear.Location = new System.Drawing.Point(323, 50);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(62, 30);
			this.btnClear.TabIndex = 12;
			this.btnClear.Text = "Clear All";
			this.btnClear.UseVisualStyleBackColor = false;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox2.Controls.Add(this.tabControl1);
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox2.Location = new System.Drawing.Point(8, 120);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(618, 288);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Data to Send/Receive";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabControl1.ItemSize = new System.Drawing.Size(0, 16);
			this.tabControl1.Location = new System.Drawing.Point(12, 24);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(593, 256);
			this.tabControl1.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPage1.Location = new System.Drawing.Point(4, 20);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(585, 232);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Data Type 1";
			// 
			// btnSend
			// 
			this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSend.BackImage = null;
			this.btnSend.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.FunctionTypeB;
			this.btnSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.btnSend.Image = ((System.Drawing.Image)(resources.GetObject("btnSend.Image")));
			this.btnSend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSend.Location = new System.Drawing.Point(8, 414);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(62, 30);
			this.btnSend.TabIndex = 12;
			this.btnSend.Text = "Send";
			this.btnSend.UseVisualStyleBackColor = false;
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// btnReceive
			// 
			this.btnReceive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnReceive.BackImage = null;
			this.btnReceive.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.FunctionTypeB7;
			this.btnReceive.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.btnReceive.Image = ((System.Drawing.Image)(resources.GetObject("btnReceive.Image")));
			this.btnReceive.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnReceive.Location = new System.Drawing.Point(76, 414);
			this.btnReceive.Name = "btnReceive";
			this.btnReceive.Size = new System.Drawing.Size(62, 30);
			this.btnReceive.TabIndex = 13;
			this.btnReceive.Text = "Receive";
			this.btnReceive.UseVisualStyleBackColor = false;
			this.btnReceive.Click += new System.EventHandler(this.btnReceive_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.BackImage = null;
			this.btnCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CancelType;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(564, 414);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(62, 30);
			this.btnCancel.TabIndex = 14;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// frm_SendReceive
			// 
			this.ClientSize = new System.Drawing.Size(634, 454);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnReceive);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm_SendReceive";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Data to Send/Receive";
			this.Load += new System.EventHandler(this.frm_SendReceive_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
