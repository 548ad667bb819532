/*
 * Shows, for each configured scale (or only those in m_aScaleList), how many records are missing
 * on the scale, missing in the database, or different, using the compare results a caller
 * supplies. The user can open a result's detail lines or push synchronization commands for one
 * scale or every differing one. On load, RefreshScaleList builds one row per scale and fills
 * m_aResultIdx to map each row to its result. The buttons resolve the selected row through
 * GetSelectedResultIdx, then SynchronizeScale logs the detail lines, builds PLU commands, sends
 * them through m_SlpClient and opens a progress dialog. m_SlpClient, m_CompareResults and
 * m_nTableId must be set before the form loads.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	public class ScaleCompareSummary : Teltavik.Slp.UI.WinControls.FormEx
	{
		public SlpClient m_SlpClient = null;
		/// <summary>
		/// When null, every scale definition gets a row; otherwise it holds the scale ids to list,
		/// matched with Contains against m_nId.
		/// </summary>
		public ArrayList m_aScaleList = null;
		/// <summary>
		/// Results are matched to scales by m_nId, not by position; null entries are skipped during
		/// matching.
		/// </summary>
		public ArrayList m_CompareResults = null;
		public SlpDataTableId m_nTableId;

		private ListViewEx listView1;
		private ColumnHeader columnHeader1;
		/// <summary>
		/// One entry per list row, in row order, holding an index into m_CompareResults or -1 when
		/// the scale had no result; RefreshScaleList appends to it.
		/// </summary>
		private ArrayList m_aResultIdx = new ArrayList();
		private ColumnHeader columnHeader2;

		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ButtonEx buttonSyncAll;
		private ButtonEx buttonViewDetails;
		private ButtonEx buttonSyncScale;
		private ButtonEx buttonClose;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.ComponentModel.Container components = null;

		public ScaleCompareSummary()
		{
			InitializeComponent();

			// Column headers are not in Controls, so their captions are translated separately.
			ResourceManage.ChangeControlText(this.Controls);
			foreach (ColumnHeader ch in this.listView1.Columns)
			{
				ch.Text = ResourceManage.GetString(ch.Text);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleCompareSummary));
			this.listView1 = new Teltavik.Slp.UI.WinControls.ListViewEx();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.buttonSyncAll = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonViewDetails = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonSyncScale = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader5,
																						this.columnHeader2,
																						this.columnHeader3,
																						this.columnHeader4});
			this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(719, 344);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Scale";
			this.columnHeader1.Width = 144;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Address";
			this.columnHeader5.Width = 94;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Recs. not on Scale";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader2.Width = 152;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Recs. not on DB";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader3.Width = 132;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Recs. Scale & DB Different";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 193;
			// 
			// buttonSyncAll
			// 
			this.buttonSyncAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonSyncAll.BackImage = null;
			this.buttonSyncAll.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.LongButton | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.RedButton));
			this.buttonSyncAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonSyncAll.Image")));
			this.buttonSyncAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSyncAll.Location = new System.Drawing.Point(12, 350);
			this.buttonSyncAll.Name = "buttonSyncAll";
			this.buttonSyncAll.Size = new System.Drawing.Size(62, 30);
			this.buttonSyncAll.TabIndex = 1;
			this.buttonSyncAll.Text = "Sync. &All Scales";
			this.buttonSyncAll.UseVisualStyleBackColor = false;
			this.buttonSyncAll.Click += new System.EventHandler(this.buttonSyncAll_Click);
			// 
			// buttonViewDetails
			// 
			this.buttonViewDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonViewDetails.BackImage = null;
			this.buttonViewDetails.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.LongButton | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.GreenButton) 
				| Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.DetailsNG));
			this.buttonViewDetails.Image = ((System.Drawing.Image)(resources.GetObject("buttonViewDetails.Image")));
			this.buttonViewDetails.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonViewDetails.Location = new System.Drawing.Point(148, 350);
			this.buttonViewDetails.Name = "buttonViewDetails";
			this.buttonViewDetails.Size = new System.Drawing.Size(62, 30);
			this.buttonViewDetails.TabIndex = 2;
			this.buttonViewDetails.Text = "&View Details...";
			this.buttonViewDetails.UseVisualStyleBackColor = false;
			this.buttonViewDetails.Click += new System.EventHandler(this.buttonViewDetails_Click);
			// 
			// buttonSyncScale
			// 
			this.buttonSyncScale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonSyncScale.BackImage = null;
			this.buttonSyncScale.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.LongButton | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BlueButton));
			this.buttonSyncScale.Image = ((System.Drawing.Image)(resources.GetObject("buttonSyncScale.Image")));
			this.buttonSyncScale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSyncScale.Location = new System.Drawing.Point(80, 350);
			this.buttonSyncScale.Name = "buttonSyncScale";
			this.buttonSyncScale.Size = new System.Drawing.Size(62, 30);
			this.buttonSyncScale.TabIndex = 3;
			this.buttonSyncScale.Text = "&Sync. Scale";
			this.buttonSyncScale.UseVisualStyleBackColor = false;
			this.buttonSyncScale.Click += new System.EventHandler(this.buttonSyncScale_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonClose.BackImage = null;
			this.buttonClose.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.LongButton | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.KeepButton));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
			this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonClose.Location = new System.Drawing.Point(645, 350);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(62, 30);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "&Close";
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// ScaleCompareSummary
			// 
			this.AcceptButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(719, 392);
			this.Controls.Add(this.buttonSyncScale);
			this.Controls.Add(this.buttonViewDetails);
			this.Controls.Add(this.buttonSyncAll);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.buttonClose);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScaleCompareSummary";
			this.ShowInTaskbar = false;
			this.Text = "Scale vs Database Compare Summary";
			this.Load += new System.EventHandler(this.ScaleCompareSummary_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Yields a result index only when exactly one row is selected and that row is within the
		/// map; otherwise -1, which is also what unmatched rows map to.
		/// </summary>
		private int GetSelectedResultIdx()
		{
			ListView.SelectedIndexCollection indices = listView1.SelectedIndices;
			if (indices.Count == 1 && indices[0] >= 0 && indices[0] < m_aResultIdx.Count)
			{
				return (int)m_aResultIdx[indices[0]];
			}
			else
			{
				return -1;
			}
		}

		public void RefreshScaleList()
		{
			if (SlpUtils.IsInDesignMode())
				return;

			string[] sa = new string[5];
			int  rIdx ,
				nResults = m_CompareResults.Count;
			SlpScaleCompareResult rs = null;

			foreach(SlpScaleDef sd in SlpClient.m_Setup.m_ScaleSettings.m_aScaleDefs)
			{
				 if (m_aScaleList == null || m_aScaleList.Contains(sd.m_nId))
                 {
                    bool bMesFound = false;
                    // The for loop increments rIdx once more after the match before the test stops
                    // it, so the match sits at rIdx - 1: a match at index 2 leaves rIdx at 3 and
                    // stores 2.
                    for (rIdx = 0; !bMesFound && rIdx < nResults; rIdx++)
                    {
                       rs = (SlpScaleCompareResult) m_CompareResults[rIdx];
                       if (rs != null && rs.m_nId == sd.m_nId)
                       {
                          bMesFound = true;
                       }
                    }
					if (bMesFound)
					{
						m_aResultIdx.Add(rIdx - 1);
					}
					else
					{
						m_aResultIdx.Add(-1);
					}

					sa[0] = sd.m_sName;
					
					// Only stream scale definitions carry a host name; other scales show an empty
					// address.
					if(sd is SlpStreamScaleDef)
					{
						sa[1] = ((SlpStreamScaleDef) sd).m_sHostName;
					}
					else
					{
						sa[1] = "";
					}

					// rs still refers to the matched result because the search stops as soon as
					// bMesFound is set.
					if (bMesFound)
					{
						sa[2] = rs.m_CompareNotOnScaleRecList.Count.ToString();
						sa[3] = rs.m_CompareNotInDbRecList.Count.ToString();
						sa[4] = rs.m_CompareNGRecList.Count.ToString();
					}								
					else
					{
						sa[2] = "-";
						sa[3] = "-";
						sa[4] = "-";
					}

					// Reusing sa for every row works because the item builds its subitems from the
					// array's values when constructed.
					ListViewItem li = new ListViewItem(sa);
					listView1.Items.Add(li);
				}
			}

			// Preselecting the first row lets the sync and details buttons act without a click.
			if(listView1.Items.Count > 0)
			{
				listView1.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Returns ERR_OK with nReqId -1 when there is nothing to send; otherwise the request
		/// status from RequestScaleOp, having already shown any error.
		/// </summary>
		SlpErrCode SynchronizeScale(int nIdx, bool bAll, out int nReqId)
		{
			ArrayList aScaleCmdList = new ArrayList();
			SlpErrCode nErrCode = SlpErrCode.ERR_OK;
			nReqId = -1;
			SlpScaleCmd cmd, scmd;
			int i, nStart;

			SlpScaleCompareResult rs = (SlpScaleCompareResult) m_CompareResults[nIdx];

			SlpEventLogForCompareSync eLogger = new SlpEventLogForCompareSync(m_SlpClient.m_nEventLogKeepDays); 
			bool bFirstLog = false;
			foreach(string log in rs.m_CompareDetails)
			{
				String[] detailAr = log.ToString().Split(',');
				// Two fields: PLU number and one parameter. Three or more with a numeric first
				// field: PLU number, field 1 skipped, the rest logged. One field: taken as the
				// scale name, logged only the first time.
				if (detailAr.Length == 2)
				{
					// Mode|PluNo, Parameter(Link, Sales, Report...) (#9719)
					eLogger.LogMessage(ResourceManage.GetString("PLU No.") + ":" + detailAr[0]);
					eLogger.LogMessage(detailAr[1]);
				}
				else if (detailAr.Length >= 3)
                {
					// PluNo, Link, Sales, Report... (#9719)
					int output = 0;
					if (int.TryParse(detailAr[0], out output))
                    {
						for (int j = 0; j < detailAr.Length; ++j)
                        {
                            // continue here advances the for loop, not the switch.
                            switch (j)
                            {
								case 1:
									// skip
									continue;
								case 0:
									eLogger.LogMessage(ResourceManage.GetString("PLU No.") + ":" + detailAr[0]);
									continue;
								default:
									eLogger.LogMessage(detailAr[j]);
									break;
                            }
                        }
					}
				}
				else
                {
					if (!bFirstLog)
                    {
						bFirstLog = true;
						// scale name
						eLogger.LogMessage(ResourceManage.GetString("Scale Name") + ":" + log);
					}
                }
			}

			// Records missing from the database become OP_PLU_ADD commands, placed first.
			foreach(long recno in rs.m_CompareNotInDbRecList)
			{
				cmd = new SlpScaleCmd(SlpScaleOp.OP_PLU_ADD, (int) m_nTableId, recno, recno);
				aScaleCmdList.Add(cmd);
			}

			// nStart marks where the modify commands begin, so the insertion search below only
			// scans that section.
			nStart = aScaleCmdList.Count;

			foreach(long recno in rs.m_CompareNGRecList)
			{
				cmd = new SlpScaleCmd(SlpScaleOp.OP_PLU_MODIFY, (int) m_nTableId, recno, recno);
				aScaleCmdList.Add(cmd);
			}

			foreach(long recno in rs.m_CompareNotOnScaleRecList)
			{
				cmd = new SlpScaleCmd(SlpScaleOp.OP_PLU_MODIFY, (int) m_nTableId, recno, recno);

				bool bSmaller = false;
				// Each not-on-scale record goes before the first modify command with a larger
				// start record: with modifies for 5 and 9, record 7 lands between them and record
				// 12 is appended.
				for (i = nStart; !bSmaller && i < aScaleCmdList.Count; i++)
				{
					scmd = (SlpScaleCmd) aScaleCmdList[i];
					if (recno < scmd.m_nStartRecNo)
					{
						aScaleCmdList.Insert(i, cmd);
						bSmaller = true;
					}
				}

				if (!bSmaller)
				{
					aScaleCmdList.Add(cmd);
				}
			}

			if (aScaleCmdList.Count > 0)
			{
				ArrayList Ids = null;
				// For a single scale only this result's id is passed; bAll passes null ids.
				if (!bAll)
				{
					Ids = new ArrayList();
					Ids.Add(rs.m_nId);
				}
				nErrCode = m_SlpClient.RequestScaleOp(Ids, aScaleCmdList, out nReqId);
				if (nErrCode != SlpErrCode.ERR_OK)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
				}
			}

			return nErrCode;
		}

		private void ScaleCompareSummary_Load(object sender, System.EventArgs e)
		{
			RefreshScaleList();
		}

		private void buttonSyncAll_Click(object sender, System.EventArgs e)
		{
			SlpErrCode nErrCode = SlpErrCode.ERR_OK;
			int i, nReqId;

			ArrayList nReqIds = new ArrayList();
			bool bAnyDifferences = false;

			SlpEventLogForCompareSync eLogger = new SlpEventLogForCompareSync(m_SlpClient.m_nEventLogKeepDays);
			// Opens the log with a timestamp, the user name and the table before any per-scale
			// detail lines.
			eLogger.LogFreeMessage((DateTime.Now).ToString() + "|G " + string.Format(ResourceManage.GetString("CompareStart"), m_SlpClient.m_sUserName));
			eLogger.LogMessage(ResourceManage.GetString("Table Name : ") + m_nTableId.ToString());

			// Every differing result is synchronized separately; a failure keeps the latest error
			// code while successful request ids are collected.
			for (i = 0; i < m_CompareResults.Count; i++)
			{
				if (((SlpScaleCompareResult) m_CompareResults[i]).IsDifferent)
				{
					bAnyDifferences = true;

					SlpErrCode retVal = SynchronizeScale(i, true, out nReqId);
					if (retVal == SlpErrCode.ERR_OK)
					{
						nReqIds.Add(nReqId);
					}
					else
					{
						nErrCode = retVal;
					}
				}
			}

			// With no differences the user is told, an all-OK entry is logged, and nothing is
			// sent.
			if (!bAnyDifferences)
			{
				MessageBox.Show(ResourceManage.GetString("MsgNoDifferences"), SlpApp.theApp.sSoftName);
				SlpClient.m_EventLog.LogAdditionalInfo(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss ") + ResourceManage.GetString("AllOk"));
				return;
			}

			if (nErrCode != SlpErrCode.ERR_OK)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
			}

			// Progress is shown only for the first collected request id.
			if (nReqIds.Count > 0)
			{
				ScaleCommsProgress sp = new ScaleCommsProgress();
				sp.m_nRequestId = (int) nReqIds[0];
				sp.m_SlpClient = m_SlpClient; 
				sp.ShowDialog();
			}
		}

		private void buttonViewDetails_Click(object sender, System.EventArgs e)
		{
			ScaleCompareDetail sv = new ScaleCompareDetail();
			int nIdx = GetSelectedResultIdx();
			if (nIdx >= 0)
			{
				// The detail dialog receives the result's raw detail lines.
				sv.m_aStrings = ((SlpScaleCompareResult) m_CompareResults[nIdx]).m_CompareDetails;
				sv.ShowDialog();
			}
		}

		private void buttonSyncScale_Click(object sender, System.EventArgs e)
		{
			int nIdx = GetSelectedResultIdx();
			if (nIdx < 0)
				return;

			int nReqId;
			// A result with no differences sends nothing and shows no message.
			if (((SlpScaleCompareResult) m_CompareResults[nIdx]).IsDifferent)
			{
				if (SynchronizeScale(nIdx, false, out nReqId) == SlpErrCode.ERR_OK)
				{
					ScaleCommsProgress sp = new ScaleCommsProgress();
					sp.m_nRequestId = nReqId;
					sp.m_SlpClient = m_SlpClient; 
					sp.ShowDialog();
				}
			}
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();	
		}
	}
}
