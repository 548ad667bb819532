/*
 * Deletes records of one chosen data table from the client database, either a numeric From/To
 * range or the whole table, and then queues matching scale commands. On load and on each table
 * change, the selected table id is stored in m_nTableId. ResetRange then fills the From/To boxes
 * from that table's record bounds, and RefreshButtons enables or disables the buttons. Both delete
 * handlers follow the same steps: they map UPC data to a per-country PLU table, ask the user to
 * confirm, delete local rows plus dependent tables, gather SlpScaleCmd objects into one list, and
 * pass it to RequestScaleOp under a modal progress dialog. When PLUs are deleted, matching
 * automated preset keys can also be stripped from keyboard layouts, and those keyboards are
 * re-sent to the affected scales.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for DeleteRange.
	/// </summary>
	public class DeleteRange : Teltavik.Slp.UI.WinControls.FormEx
	{
		/// <summary>
		/// Client used for every table lookup, delete, deletion log entry and scale request. It is
		/// public and must be assigned before the form loads, because DeleteRange_Load dereferences
		/// it at once.
		/// </summary>
		public SlpClient m_SlpClient;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonDelRange;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonDelAll;
		/// <summary>
		/// Start record number. ResetRange sets it to the table's MinRecNo and bounds it to
		/// MinRecNo..MaxRecNo.
		/// </summary>
		private NumTextBoxCtrl numTextFrom;
		/// <summary>
		/// End record number. ResetRange sets it to the table's MaxRecNo with the same bounds as
		/// the From box.
		/// </summary>
		private NumTextBoxCtrl numTextTo;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSelectFrom;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSelectTo;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
		/// <summary>
		/// Table picker. Its IsTableSupported delegate is wired to this form, so it offers only
		/// tables the client can delete.
		/// </summary>
		private SelectSlpTableCtrl selectSlpTableCtrl1;
        /// <summary>
        /// Table currently chosen for deletion, PLU_DATA unless a caller sets it before the form
        /// loads. DeleteRange_Load may replace it with the first available table, and every
        /// selection change overwrites it.
        /// </summary>
        public SlpDataTableId m_nTableId = SlpDataTableId.PLU_DATA;

		/// <summary>
		/// Designer container. Dispose releases it only when it is non-null.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// True for the key file, key group and STran queue tables. Both delete handlers return
        /// before RequestScaleOp when this holds, so commands built for these tables are dropped.
        /// It reads the selector rather than m_nTableId; the two agree after each
        /// SelectedIndexChanged.
        /// </summary>
        private bool IsNotSendTable
        {
            get
            {
                return selectSlpTableCtrl1.SelectedTableId == SlpDataTableId.KEY_FILE_DATA
                    || selectSlpTableCtrl1.SelectedTableId == SlpDataTableId.KEY_GROUP_KEY_DATA
                    || selectSlpTableCtrl1.SelectedTableId == SlpDataTableId.STRAN_QUEUE_DATA;
            }
        }

		/// <summary>
		/// Builds the controls first, then lets ResourceManage replace their text, then hooks the
		/// table filter. The hook must come after InitializeComponent because selectSlpTableCtrl1
		/// is created there.
		/// </summary>
		public DeleteRange()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Change control text
			ResourceManage.ChangeControlText(Controls);
			// Subscribe to select table delegate
			this.selectSlpTableCtrl1.IsTableSupported += new SelectSlpTableCtrl.IsTableSupportedDelegate(this.IsTableSupported);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on explicit disposal; the finalizer path skips
			// managed objects.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteRange));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonDelRange = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDelAll = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.numTextFrom = new NumTextBoxCtrl();
            this.numTextTo = new NumTextBoxCtrl();
            this.buttonSelectFrom = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSelectTo = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.selectSlpTableCtrl1 = new SelectSlpTableCtrl();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "From";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(8, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(148, 19);
            this.label2.TabIndex = 0;
            this.label2.Text = "To";
            // 
            // buttonDelRange
            // 
            this.buttonDelRange.BackImage = null;
            this.buttonDelRange.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Edit;
            this.buttonDelRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonDelRange.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelRange.Image")));
            this.buttonDelRange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelRange.Location = new System.Drawing.Point(8, 5);
            this.buttonDelRange.Name = "buttonDelRange";
            this.buttonDelRange.Size = new System.Drawing.Size(62, 30);
            this.buttonDelRange.TabIndex = 4;
            this.buttonDelRange.Text = "&Delete Range";
            this.buttonDelRange.UseVisualStyleBackColor = false;
            this.buttonDelRange.Click += new System.EventHandler(this.buttonDelRange_Click);
            // 
            // buttonDelAll
            // 
            this.buttonDelAll.BackImage = null;
            this.buttonDelAll.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
            this.buttonDelAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonDelAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelAll.Image")));
            this.buttonDelAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelAll.Location = new System.Drawing.Point(76, 5);
            this.buttonDelAll.Name = "buttonDelAll";
            this.buttonDelAll.Size = new System.Drawing.Size(62, 30);
            this.buttonDelAll.TabIndex = 5;
            this.buttonDelAll.Text = "Delete &All";
            this.buttonDelAll.UseVisualStyleBackColor = false;
            this.buttonDelAll.Click += new System.EventHandler(this.buttonDelAll_Click);
            // 
            // numTextFrom
            // 
            this.numTextFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextFrom.Location = new System.Drawing.Point(162, 99);
            this.numTextFrom.Name = "numTextFrom";
            this.numTextFrom.Size = new System.Drawing.Size(130, 22);
            this.numTextFrom.TabIndex = 0;
            // 
            // numTextTo
            // 
            this.numTextTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextTo.Location = new System.Drawing.Point(162, 133);
            this.numTextTo.Name = "numTextTo";
            this.numTextTo.Size = new System.Drawing.Size(130, 22);
            this.numTextTo.TabIndex = 2;
            // 
            // buttonSelectFrom
            // 
            this.buttonSelectFrom.BackImage = null;
            this.buttonSelectFrom.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Refer;
            this.buttonSelectFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelectFrom.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectFrom.Image")));
            this.buttonSelectFrom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSelectFrom.Location = new System.Drawing.Point(298, 97);
            this.buttonSelectFrom.Name = "buttonSelectFrom";
            this.buttonSelectFrom.Size = new System.Drawing.Size(62, 30);
            this.buttonSelectFrom.TabIndex = 1;
            this.buttonSelectFrom.Text = "&Select...";
            this.buttonSelectFrom.UseVisualStyleBackColor = false;
            this.buttonSelectFrom.Click += new System.EventHandler(this.buttonSelectFrom_Click);
            // 
            // buttonSelectTo
            // 
            this.buttonSelectTo.BackImage = null;
            this.buttonSelectTo.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Refer;
            this.buttonSelectTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelectTo.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectTo.Image")));
            this.buttonSelectTo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSelectTo.Location = new System.Drawing.Point(298, 133);
            this.buttonSelectTo.Name = "buttonSelectTo";
            this.buttonSelectTo.Size = new System.Drawing.Size(62, 30);
            this.buttonSelectTo.TabIndex = 3;
            this.buttonSelectTo.Text = "&Select...";
            this.buttonSelectTo.UseVisualStyleBackColor = false;
            this.buttonSelectTo.Click += new System.EventHandler(this.buttonSelectTo_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(8, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(148, 35);
            this.label3.TabIndex = 7;
            this.label3.Text = "Data to Delete";
            // 
            // selectSlpTableCtrl1
            // 
            this.selectSlpTableCtrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectSlpTableCtrl1.Location = new System.Drawing.Point(162, 57);
            this.selectSlpTableCtrl1.Name = "selectSlpTableCtrl1";
            this.selectSlpTableCtrl1.SelectIndex = -1;
            this.selectSlpTableCtrl1.Size = new System.Drawing.Size(287, 23);
            this.selectSlpTableCtrl1.TabIndex = 7;
            this.selectSlpTableCtrl1.SelectedIndexChanged += new System.EventHandler(this.selectSlpTableCtrl1_SelectedIndexChanged);
            // 
            // DeleteRange
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.selectSlpTableCtrl1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonSelectFrom);
            this.Controls.Add(this.numTextTo);
            this.Controls.Add(this.numTextFrom);
            this.Controls.Add(this.buttonDelRange);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonDelAll);
            this.Controls.Add(this.buttonSelectTo);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteRange";
            this.ShowInTaskbar = false;
            this.Text = "Delete Range";
            this.Load += new System.EventHandler(this.DeleteRange_Load);
            this.Shown += new System.EventHandler(this.DeleteRange_Shown);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads the current table's record bounds into both number boxes: From starts at MinRecNo,
		/// To starts at MaxRecNo, and both are limited to that span. For example, MinRecNo 1 and
		/// MaxRecNo 500 give From = 1 and To = 500, each allowed 1..500. When GetTable returns
		/// null, the boxes keep their previous values and limits.
		/// </summary>
		private void ResetRange()
		{
            SlpDbTable dbTable = m_SlpClient.GetTable(m_nTableId);
			if (dbTable == null)
				return;

			// The two branches differ only in order: this one assigns the minimum before the
			// value, and the other assigns the value first.
			if (this.m_nTableId == SlpDataTableId.HISTORY_LOG)
			{
				numTextFrom.MinimumValue = dbTable.MinRecNo;
				numTextFrom.NumValue = dbTable.MinRecNo;
                // MaxRecNo is narrowed to int for the control. The delete handlers later compare
                // NumValue with MaxRecNo as longs.
                numTextFrom.MaximumValue = (int)dbTable.MaxRecNo;
			}
			else
			{
				numTextFrom.NumValue = dbTable.MinRecNo;
				numTextFrom.MinimumValue = dbTable.MinRecNo;
				numTextFrom.MaximumValue = (int)dbTable.MaxRecNo;
			}
			// The To box gets the same bounds as From, so a user can enter an end that is lower
			// than the start. buttonDelRange_Click then returns without deleting anything.
			numTextTo.NumValue = (int)dbTable.MaxRecNo;
			numTextTo.MinimumValue = dbTable.MinRecNo;
			numTextTo.MaximumValue = (int)dbTable.MaxRecNo;
		}

        /// <summary>
        /// Filter callback for the table selector. A table is offered only when the client reports
        /// that deleting it is supported, so the method reduces to returning that call's result.
        /// </summary>
        public bool IsTableSupported(SlpDataTableId nTableId)
        {

            if (!this.m_SlpClient.IsDataDeleteSupported(nTableId))
                return false;

            return true;
        }

		/// <summary>
		/// Puts the selector into delete-range mode and selects m_nTableId. If the client cannot
		/// delete that table, it falls back to the first entry of the selector's available list, or
		/// to table id 0 when the list is empty. It then fills the range, sets the buttons and
		/// appends the database name to the title.
		/// </summary>
		private void DeleteRange_Load(object sender, System.EventArgs e)
		{
			selectSlpTableCtrl1.m_bIsDeleteRange = true;
			selectSlpTableCtrl1.SelectedTableId = m_nTableId;
			if (!m_SlpClient.IsDataDeleteSupported(m_nTableId))
			{
				if (selectSlpTableCtrl1.m_AvailableTableList.Count > 0)
					m_nTableId = (SlpDataTableId)selectSlpTableCtrl1.m_AvailableTableList[0];
				else
					m_nTableId = 0;
				// Re-selects after the fallback so that the selector and m_nTableId name the same
				// table before ResetRange reads m_nTableId.
				selectSlpTableCtrl1.SelectedTableId = m_nTableId;
			}
			ResetRange();
			RefreshButtons();

            this.Text = this.Text + " - " + m_SlpClient.GetDBName;
    }

        /// <summary>
        /// Runs only for PLU deletes, and only when general setting 1 is off. It then deletes the
        /// same record range from every table id between PREPACK_ORIGEN_PRICE_DATA and
        /// PREPACK_CONVERT_PRICE_DATA inclusive. It returns ERR_NOERROR when nothing is deleted;
        /// otherwise err holds the status from the last table in that span, since each pass assigns
        /// it.
        /// </summary>
        private SlpErrCode DeletePriceMaster(long nStartRec, long nEndRec)
        {
            SlpErrCode err = SlpErrCode.ERR_NOERROR;

            // Handle deletes for 501-504 (if deleting #1 PLU)
            if (m_nTableId == SlpDataTableId.PLU_DATA)
            {
                // Delete 501-504 only if not participating in Storewide Pricing
                object obj;
                // Fetches the general setup as an object. The cast below expects it to be an
                // SlpGeneralSetup.
                m_SlpClient.GetSetupObject(SlpSetupType.GENERAL, false, out obj);
                if (!((SlpGeneralSetup)obj).m_aSettings.GetSetting(1))
                {
                    // Walks the enum's integer values, so every id that lies numerically between
                    // the two named tables is included. Example: if the bounds were 501 and 504,
                    // ids 501, 502, 503 and 504 would each get Delete(nStartRec, nEndRec).
                    for (int i = (int)SlpDataTableId.PREPACK_ORIGEN_PRICE_DATA; i <= (int)SlpDataTableId.PREPACK_CONVERT_PRICE_DATA; i++)
                    {
                        err = m_SlpClient.GetTable((SlpDataTableId)i).Delete(nStartRec, nEndRec);
                    }
                }
            }
            return err;
        }

        /// <summary>
        /// Deletes From..To in passes. It first resolves the real table, confirms with the user and
        /// caps the end at the highest key present. Each range returned by GetNextPermittedRecRange
        /// is then logged, deleted locally, cascaded to dependent tables and turned into scale
        /// commands. After the loop, the whole command list is sent in one request. Any exception
        /// is logged and reported as ERR_FILE_IO through the message at the end.
        /// </summary>
        private void buttonDelRange_Click(object sender, EventArgs e)
		{
            long nStartRec, nEndRec;
            SlpScaleCmd cmd;
            ArrayList cmdList = new ArrayList();
            SlpErrCode err = SlpErrCode.ERR_NOERROR;

            // From here on, dependent-table checks use dbTable.m_nTableIdx, which follows
            // deleteTableId rather than the table picked in the selector.
            SlpDataTableId deleteTableId = m_nTableId;
            try
            {
                // The three checks run in sequence, so a later match overrides an earlier one. For
                // example, USA with the 8-PLU setting maps UPC_DATA to NORMAL_PLU_DATA_8. The same
                // mapping is repeated in buttonDelAll_Click and both Select handlers, so they must
                // change together.
                if (SlpUtils.IsEUComms() || SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.INDIA)
                {
                    if (m_nTableId == SlpDataTableId.UPC_DATA)
                    {
                        // On the European scale, the delete of UPC Data must be done on
                        // the Normal PLU table, which has the actual PLU_no that the 
                        // records need to be deleted by.
                        deleteTableId = SlpDataTableId.NORMAL_PLU_DATA;
                    }
                }
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.USA
                    && SlpUtils.GetSetting(SlpSettingId.COMMS_ENABLE_USA_8_PLU_RECORDS)
                    && m_nTableId == SlpDataTableId.UPC_DATA)
                {
                    deleteTableId = SlpDataTableId.NORMAL_PLU_DATA_8;
                }
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.KOREA
                    && SlpUtils.GetSetting(SlpSettingId.COMMS_ENABLE_KOREA_8_PLU_RECORDS)
                    && m_nTableId == SlpDataTableId.UPC_DATA)
                {
                    deleteTableId = SlpDataTableId.NORMAL_PLU_DATA_8;
                }

                SlpDbTable dbTable = null;

                // STran data takes its own path through the header table and DeleteSTransData: no
                // dependent tables, no scale commands and no automated preset key handling.
                if (deleteTableId == SlpDataTableId.ST_TRANS)
                {
                    dbTable = m_SlpClient.GetSTranTable(SlpSTranTableId.STRANS_HEADER);
                    if (dbTable == null)
                        return;

                    if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                        return;

                    nStartRec = (long)numTextFrom.NumValue;
                    // Caps the end at the header table's last record. Example: From 10, To 900 and
                    // MaxRecNo 250 delete records 10..250.
                    nEndRec = Math.Min(numTextTo.NumValue, dbTable.MaxRecNo);

                    m_SlpClient.DeleteSTransData((int)nStartRec, (int)nEndRec);
                    return;
                }

                dbTable = m_SlpClient.GetTable(deleteTableId);
                if (dbTable == null)
                    return;

                // Key file and key group tables get a different confirmation text from every other
                // table.
                String warningMessage = ResourceManage.GetString("MsgAskDelItem");
                if (deleteTableId == SlpDataTableId.KEY_FILE_DATA ||
                    deleteTableId == SlpDataTableId.KEY_GROUP_KEY_DATA)
                {
                    warningMessage = ResourceManage.GetString("MsgAskDelItemDBonly");
                }

                if (MessageBox.Show(warningMessage, SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return;

                // Because && binds tighter than ||, this tests two inclusive id spans:
                // IZ_PLU_DATA_FIXED_LIST_NO..MSIZ_TICKET_MSG3 and
                // IZ_PLU_DATA_CLASSIFICATION_SUB..MSIZ_TICKET_MSG3_SUB2. Tables in either span
                // need a second confirmation.
                if (dbTable.m_nTableIdx >= (int)SlpDataTableId.IZ_PLU_DATA_FIXED_LIST_NO
                    && dbTable.m_nTableIdx <= (int)SlpDataTableId.MSIZ_TICKET_MSG3
                    || dbTable.m_nTableIdx >= (int)SlpDataTableId.IZ_PLU_DATA_CLASSIFICATION_SUB
                    && dbTable.m_nTableIdx <= (int)SlpDataTableId.MSIZ_TICKET_MSG3_SUB2)
                {
                    if (MessageBox.Show(ResourceManage.GetString("MsgAskDelIz"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                        return;
                }

                nStartRec = (long)numTextFrom.NumValue;

                // Stays 1 when the table returns no records. For example, an empty table with From
                // 1 and To 100 gives the range 1..1, while From 5 gives an end below the start and
                // the method returns.
                long maxRec = 1;
                // Get max rec that we can delete TO
                ArrayList samplesList;
                // Requesting only field 0 fetches each record's key column. The rows are then
                // sorted numerically on it, so the last row holds the highest key. Example: keys
                // 3, 12 and 7 sort to 3, 7, 12, giving maxRec 12; To 50 is then capped to 12.
                ArrayList fields = new ArrayList();
                fields.Add(0);
                m_SlpClient.GetAllRecords(deleteTableId, fields, out samplesList);
                if (samplesList.Count > 0)
                {
                    IComparer myComparer = new Teltavik.Slp.Utils.ArrayComparerByNumeric((int)0);
                    samplesList.Sort(myComparer);
                    maxRec = Convert.ToInt64(((ArrayList)samplesList[samplesList.Count - 1])[0]);
                }

                // Restrict end rec to max table rec
                nEndRec = Math.Min(numTextTo.NumValue, maxRec);
                // Check for invalid range
                if (nEndRec < nStartRec)
                    return;

                // Wait cursor for the long delete. The finally block resets it on every exit,
                // including the early returns below.
                Cursor.Current = Cursors.WaitCursor;

                // Handle automated preset key deletions
                if (deleteTableId == SlpDataTableId.PLU_DATA)
                {
                    // Handle automated preset key deletion, if applicable
                    if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(47) == true)
                    {
                        // Preset keys are cleaned before any row is deleted. A failure returns
                        // here, so nothing is deleted and, because the return skips the final
                        // check, no error message is shown.
                        err = DoAutomatedPresetKey(nStartRec, nEndRec);
                        if (err != SlpErrCode.ERR_NOERROR)
                            return;
                    }
                }

                // GetNextPermittedRecRange may move both bounds in place. The loop then runs while
                // the adjusted start does not pass the end and no error has been recorded.
                m_SlpClient.GetNextPermittedRecRange(dbTable, ref nStartRec, ref nEndRec);
                while (nStartRec <= nEndRec && err == SlpErrCode.ERR_NOERROR)
                {
                    // The bitmap key lists are gathered for nStartRec..nEndRec before
                    // dbTable.Delete runs on that same range in this pass.
                    if (DescBitmapUtil.IsCreateBitmap())
                    {
                        if (dbTable.m_nTableIdx == (int)SlpDataTableId.PLU_DATA || dbTable.m_nTableIdx == (int)SlpDataTableId.LABEL_DATA)
                        {
                            if (dbTable.m_nTableIdx == (int)SlpDataTableId.PLU_DATA)
                            {
                                List<long> pluNo_DeleteList;
                                List<string> pluKeyList_Delete;
                                List<string> logoKeyList_Delete;

                                err = DescBitmapClientUtil.GetPluLgoKeyList(m_SlpClient, nStartRec, nEndRec, out pluNo_DeleteList, out pluKeyList_Delete, out logoKeyList_Delete, false);

                                // Iterate through the PLU keys, add into command for deleting
                                for (int index = 0; index < pluKeyList_Delete.Count; ++index)
                                {
                                    // Each PLU key becomes its own partial-update command on
                                    // PLU_DESCRIPTION_BITMAP, addressed by the string key rather
                                    // than by a numeric range.
                                    cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpPartialUpdate, (int)SlpDataTableId.PLU_DESCRIPTION_BITMAP, pluKeyList_Delete[index], true);
                                    cmdList.Add(cmd);
                                }

                                // Iterate through the Logo keys, add into command for deleting
                                for (int index = 0; index < logoKeyList_Delete.Count; ++index)
                                {
                                    cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpPartialUpdate, (int)SlpDataTableId.PLU_DESCRIPTION_BITMAP, logoKeyList_Delete[index], true);
                                    cmdList.Add(cmd);
                                }
                            }
                            else
                            {
                                List<string> msgNoKeyList_Delete;

                                err = DescBitmapClientUtil.GetExtraMsgLogoKeyList(m_SlpClient, nStartRec, nEndRec, out msgNoKeyList_Delete, false);

                                // Iterate through the keys, add into command for deleting
                                for (int index = 0; index < msgNoKeyList_Delete.Count; ++index)
                                {
                                    cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpPartialUpdate, (int)SlpDataTableId.PLU_DESCRIPTION_BITMAP, msgNoKeyList_Delete[index], true);
                                    cmdList.Add(cmd);
                                }
                            }
                        }
                    }
                    
                    // The deletion is logged before the rows are removed, so the log call sees the
                    // same table and range that Delete receives.
                    m_SlpClient.LogDeletion(dbTable, nStartRec, nEndRec);

                    // Delete records
                    err = dbTable.Delete(nStartRec, nEndRec);
                    // The break leaves the loop, but the code after it still runs. Commands
                    // gathered in earlier passes, plus the bitmap commands from this pass, are
                    // still sent before the error message appears.
                    if (err != SlpErrCode.ERR_NOERROR)
                        break;

                    // Delete utility PLUs, if applicable
                    err = DeletePriceMaster(nStartRec, nEndRec);

                    // With bitmap creation on, label deletes send only the bitmap commands
                    // gathered above. Every other combination also queues a key-data command for
                    // the range.
                    if (!DescBitmapUtil.IsCreateBitmap() || dbTable.m_nTableIdx != (int)SlpDataTableId.LABEL_DATA)
                    {
                        cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTable.m_nTableIdx, nStartRec, nEndRec);
                        cmdList.Add(cmd);
                    }

                    // Sub-tables lose the same record numbers as their parent. These local deletes
                    // add no scale command of their own.
                    if (dbTable.m_nTableIdx == (int)SlpDataTableId.IZ_PLU_DATA_CLASSIFICATION && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.IZ_PLU_DATA_CLASSIFICATION_SUB))
                    {
                        err = m_SlpClient.GetTable(SlpDataTableId.IZ_PLU_DATA_CLASSIFICATION_SUB).Delete(nStartRec, nEndRec);
                    }

                    if (dbTable.m_nTableIdx == (int)SlpDataTableId.MSIZ_TICKET_MSG3
                        && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.MSIZ_TICKET_MSG3_SUB1)
                        && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.MSIZ_TICKET_MSG3_SUB2))
                    {
                        err = m_SlpClient.GetTable(SlpDataTableId.MSIZ_TICKET_MSG3_SUB1).Delete(nStartRec, nEndRec);
                        err = m_SlpClient.GetTable(SlpDataTableId.MSIZ_TICKET_MSG3_SUB2).Delete(nStartRec, nEndRec);
                    }

                    // If we were deleting a PLU, we also delete the UPC data for the PLU
                    if (dbTable.m_nTableIdx == (int)SlpDataTableId.PLU_DATA && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.UPC_DATA))
                    {
                        if (SlpUtils.IsEUComms() || SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.INDIA)
                        {
                            SlpDbTable dbTableNormalPlu = m_SlpClient.GetTable(SlpDataTableId.NORMAL_PLU_DATA);
                            err = dbTableNormalPlu.Delete(nStartRec, nEndRec);
                            cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTableNormalPlu.m_nTableIdx, nStartRec, nEndRec);
                            cmdList.Add(cmd);
                            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_bEnableVitaminsMinerals)
                            {
                                // The configured link value is used directly as the table id for
                                // the vitamins and minerals records.
                                SlpDbTable dbTableVitamins = m_SlpClient.GetTable(SlpApp.theApp.theSetup.m_GeneralSettings.m_nVitaminsMineralsLink);
                                err = dbTableVitamins.Delete(nStartRec, nEndRec);
                                cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTableVitamins.m_nTableIdx, nStartRec, nEndRec);
                                cmdList.Add(cmd);
                            }
                        }
                        else if (SlpUtils.IsUSAComms() && SlpUtils.GetSetting(SlpSettingId.COMMS_ENABLE_USA_8_PLU_RECORDS))
                        {
                            SlpDbTable dbTableNormalPlu8 = m_SlpClient.GetTable(SlpDataTableId.NORMAL_PLU_DATA_8);
                            err = dbTableNormalPlu8.Delete(nStartRec, nEndRec);
                            cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTableNormalPlu8.m_nTableIdx, nStartRec, nEndRec);
                            cmdList.Add(cmd);
                        }
                        else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.KOREA && SlpUtils.GetSetting(SlpSettingId.COMMS_ENABLE_KOREA_8_PLU_RECORDS))
                        {
                            SlpDbTable dbTableNormalPlu8 = m_SlpClient.GetTable(SlpDataTableId.NORMAL_PLU_DATA_8);
                            err = dbTableNormalPlu8.Delete(nStartRec, nEndRec);
                            cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTableNormalPlu8.m_nTableIdx, nStartRec, nEndRec);
                            cmdList.Add(cmd);
                        }
                        else
                        {
                            SlpDbTable dbTableUpc = m_SlpClient.GetTable(SlpDataTableId.UPC_DATA);
                            err = dbTableUpc.Delete(nStartRec, nEndRec);
                            cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTableUpc.m_nTableIdx, nStartRec, nEndRec);
                            cmdList.Add(cmd);
                        }
                    }

                    // When IsNzAust holds, PLU deletes also remove the label country records with
                    // the same numbers and queue a key-data command for them.
                    if (dbTable.m_nTableIdx == (int)SlpDataTableId.PLU_DATA && SlpUtils.IsNzAust)
                    {
                        SlpDbTable dbTableLabelCountry = m_SlpClient.GetTable(SlpDataTableId.LABEL_COUNTRY_DATA);
                        err = dbTableLabelCountry.Delete(nStartRec, nEndRec);
                        cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTableLabelCountry.m_nTableIdx, nStartRec, nEndRec);
                        cmdList.Add(cmd);
                    }

                    // Roll PLU records are deleted locally only; no scale command is queued for
                    // them.
                    if (dbTable.m_nTableIdx == (int)SlpDataTableId.PLU_DATA && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.ROLL_PLU_DATA))
                    {
                        err = m_SlpClient.GetTable(SlpDataTableId.ROLL_PLU_DATA).Delete(nStartRec, nEndRec);
                    }

                    // When IsArCrrf holds, deleting PLUs also deletes the label records with the
                    // same numbers, with their own deletion log entry and key-data command.
                    if (dbTable.m_nTableIdx == (int)SlpDataTableId.PLU_DATA && SlpUtils.IsArCrrf && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.LABEL_DATA))
                    {
                        // Delete the Label table records of the deleted PLUs
                        SlpDbTable dbTableLabel = m_SlpClient.GetTable(SlpDataTableId.LABEL_DATA);
                        m_SlpClient.LogDeletion(dbTableLabel, nStartRec, nEndRec);
                        err = dbTableLabel.Delete(nStartRec, nEndRec);
                        cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTableLabel.m_nTableIdx, nStartRec, nEndRec);
                        cmdList.Add(cmd);
                    }

                    // The reverse case: deleting labels clears LABEL_NO on the PLU whose number
                    // equals each deleted label number. Example: deleting labels 5..7 reads PLUs
                    // 5, 6 and 7, zeroes LABEL_NO on those found, and queues one partial update
                    // for 5..7.
                    if (dbTable.m_nTableIdx == (int)SlpDataTableId.LABEL_DATA && SlpUtils.IsArCrrf && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.PLU_DATA))
                    {
                        // Clear the label number of the PLU records and send a partial update command
                        SlpDbTable dbTablePlu = m_SlpClient.GetTable(SlpDataTableId.PLU_DATA);
                        for (long index = nStartRec; index <= nEndRec; index++)
                        {
                            DataTable dbTableDataRow = new DataTable();
                            // Each record is fetched one at a time; numbers with no PLU row give
                            // an empty table and are skipped.
                            dbTablePlu.Get((long)index, out dbTableDataRow);
                            if (dbTableDataRow.Rows.Count > 0)
                            {
                                DataRow dataRow = dbTableDataRow.Rows[0];
                                dbTablePlu.SetValue(dataRow, (int)PluData.LABEL_NO, (int)0);
                                dbTablePlu.Update(dbTableDataRow);
                            }
                        }
                        cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpPartialUpdate, dbTablePlu.m_nTableIdx, nStartRec, nEndRec);
                        cmdList.Add(cmd);
                    }

                    if (dbTable.m_nTableIdx == (int)SlpDataTableId.UPC_DATA 
                        || dbTable.m_nTableIdx == (int)SlpDataTableId.LABEL_COUNTRY_DATA 
                        || dbTable.m_nTableIdx == (int)SlpDataTableId.NORMAL_PLU_DATA_8)
                    {
                        // Clear the links of the PLU records to the deleted records
                        SlpDbTable dbTablePlu = m_SlpClient.GetTable(SlpDataTableId.PLU_DATA);

                        DataTable dt;
                        // Reads the whole PLU table and checks every row. For a UPC_DATA delete it
                        // zeroes UPC_NO, and for a LABEL_COUNTRY_DATA delete it zeroes
                        // LABEL_COUNTRY_NO, when the linked number lies in the deleted range. Each
                        // change is made in the row and through SetTableValue. Example: deleting
                        // UPC 100..200 clears PLU 42 whose UPC_NO is 150. For NORMAL_PLU_DATA_8
                        // neither test matches, so only the command below is added.
                        err = dbTablePlu.Get(out dt);
                        int upc_no = -1;
                        int plu_no = -1;
                        int label_country_no = -1;
                        foreach (DataRow dr in dt.Rows)
                        {
                            upc_no = dbTablePlu.GetNumericValue(dr, (int)PluData.UPC_NO);
                            plu_no = dbTablePlu.GetNumericValue(dr, (int)PluData.PLU_NO);
                            label_country_no = dbTablePlu.GetNumericValue(dr, (int)PluData.LABEL_COUNTRY_NO);
                            if (dbTable.m_nTableIdx == (int)SlpDataTableId.UPC_DATA && upc_no >= nStartRec && upc_no <= nEndRec)
                            {
                                dbTablePlu.SetValue(dr, (int)PluData.UPC_NO, 0);
                                m_SlpClient.SetTableValue(SlpDataTableId.PLU_DATA, (long)plu_no, (int)PluData.UPC_NO, 0);
                            }
                            if (dbTable.m_nTableIdx == (int)SlpDataTableId.LABEL_COUNTRY_DATA && label_country_no >= nStartRec && label_country_no <= nEndRec)
                            {
                                dbTablePlu.SetValue(dr, (int)PluData.LABEL_COUNTRY_NO, 0);
                                m_SlpClient.SetTableValue(SlpDataTableId.PLU_DATA, (long)plu_no, (int)PluData.LABEL_COUNTRY_NO, 0);
                            }
                        }   // Foreach    
                        // Update the scale
                        cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpPartialUpdate, dbTablePlu.m_nTableIdx, nStartRec, nEndRec);
                        cmdList.Add(cmd);
                    }

                    // delete net4 image
                    if (dbTable.m_nTableIdx == (int)SlpDataTableId.NO_FLAG_DATA ||
                        dbTable.m_nTableIdx == (int)SlpDataTableId.LGO_FLAG_DATA ||
                        dbTable.m_nTableIdx == (int)SlpDataTableId.PLU_NET4_IMAGE_FLAG_DATA)
                    {
                        // Image files are removed one call per key in the range, unlike Delete
                        // All, which makes a single call with key 0.
                        for (long key = nStartRec; key <= nEndRec; ++key)
                        {
                            ClientUtils.DeleteNet4Image(key); 
                        }
                    }

                    // The next pass starts just after this one's end, with the end recomputed from
                    // the same To and maxRec caps. GetNextPermittedRecRange then adjusts it again
                    // or pushes the start past the end to stop the loop.
                    nStartRec = nEndRec + 1;
                    nEndRec = Math.Min(numTextTo.NumValue, maxRec);

                    m_SlpClient.GetNextPermittedRecRange(dbTable, ref nStartRec, ref nEndRec);
                }

                // The cursor is reset before the modal progress dialog so the user sees a normal
                // pointer.
                Cursor.Current = Cursors.Default;
                
                // Note - Certain tables (e.g. STran Queue) do not have scale data, so don't return an error since there is nothing to send !
                if (IsNotSendTable)
                    return;

                int requestId;
                // All commands from every pass go in one request. The progress dialog receives its
                // id and runs modally until the request finishes.
                m_SlpClient.RequestScaleOp(null, cmdList, out requestId);

                using (ScaleCommsProgress progressDlg = new ScaleCommsProgress())
                {
                    progressDlg.m_nRequestId = requestId;
                    progressDlg.m_SlpClient = m_SlpClient;
                    progressDlg.ShowDialog();
                }

                // After an ingredient list delete, the records are read again and the key of the
                // first record returned is sent to the scale with SendToScale.
                if (dbTable.m_nTableIdx == (int)SlpDataTableId.INGREDIENT_LIST_DATA)
                {
                    m_SlpClient.GetAllRecords(deleteTableId, fields, out samplesList);
                    if (samplesList.Count > 0)
                    {
                        ArrayList alresult = (ArrayList)samplesList[0];
                        m_SlpClient.SendToScale((SlpDataTableId)dbTable.m_nTableIdx, (int)alresult[0]);
                    }
                }					
            }
            catch (System.Exception ex)
            {
                // Any exception, including those thrown by DoAutomatedPresetKey for missing
                // tables, is logged and converted to ERR_FILE_IO for the message below.
                SlpClient.m_EventLog.LogException(ex);
                err = SlpErrCode.ERR_FILE_IO;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Only paths that reach this point show the error; the returns inside the try exit
            // through finally without a message.
            if (err != SlpErrCode.ERR_NOERROR)
                MessageBox.Show(ResourceManage.GetString("MsgErrorDeletingRecords") + m_SlpClient.GetErrorMessage(err), SlpApp.theApp.sSoftName); 
		}

        /// <summary>
        /// Deletes every record of the resolved table. It repeats the UPC mapping and confirmation
        /// steps of the range delete, then works in this order: bitmap key commands, deletion log,
        /// preset keys, DeleteAll, price master data, dependent tables, image files and the scale
        /// request. Unlike the range delete, the confirmation and the STran path run outside the
        /// try block.
        /// </summary>
        private void buttonDelAll_Click(object sender, EventArgs e)
        {
            long nStartRec, nEndRec;
            ArrayList cmdList = new ArrayList();
            SlpScaleCmd cmd = null;
            SlpDbTable dbTable = null;

            SlpDataTableId deleteTableId = m_nTableId;
            if (SlpUtils.IsEUComms() || SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.INDIA)
            {
                if (m_nTableId == SlpDataTableId.UPC_DATA)
                {
                    // On the European scale, the delete of UPC Data must be done on
                    // the Normal PLU table, which has the actual PLU_no that the 
                    // records need to be deleted by.
                    deleteTableId = SlpDataTableId.NORMAL_PLU_DATA;
                }
            }
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.USA
                && SlpUtils.GetSetting(SlpSettingId.COMMS_ENABLE_USA_8_PLU_RECORDS)
                && m_nTableId == SlpDataTableId.UPC_DATA)
            {
                deleteTableId = SlpDataTableId.NORMAL_PLU_DATA_8;
            }
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.KOREA
                && SlpUtils.GetSetting(SlpSettingId.COMMS_ENABLE_KOREA_8_PLU_RECORDS)
                && m_nTableId == SlpDataTableId.UPC_DATA)
            {
                deleteTableId = SlpDataTableId.NORMAL_PLU_DATA_8;
            }

            if (deleteTableId == SlpDataTableId.ST_TRANS)
            {
                dbTable = m_SlpClient.GetSTranTable(SlpSTranTableId.STRANS_HEADER);
                if (dbTable == null)
                    return;

                if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return;

                nStartRec = 0;
                // STran deletion spans 0..MaxRecNo, whereas the bitmap and preset key steps for
                // other tables start at 1.
                nEndRec = dbTable.MaxRecNo;

                m_SlpClient.DeleteSTransData((int)nStartRec, (int)nEndRec);
                return;                
            }

            dbTable = m_SlpClient.GetTable(deleteTableId);
            if (dbTable == null)
                return;

            String warningMessage = ResourceManage.GetString("MsgAskDelItem");
            if (deleteTableId == SlpDataTableId.KEY_FILE_DATA ||
                deleteTableId == SlpDataTableId.KEY_GROUP_KEY_DATA)
            {
                warningMessage = ResourceManage.GetString("MsgAskDelItemDBonly");
            }

            if (MessageBox.Show(warningMessage, SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;

            Cursor.Current = Cursors.WaitCursor;

			SlpErrCode err = SlpErrCode.ERR_NOERROR;
			try
			{
                if (DescBitmapUtil.IsCreateBitmap())
                {
                    if (dbTable.m_nTableIdx == (int)SlpDataTableId.PLU_DATA || dbTable.m_nTableIdx == (int)SlpDataTableId.LABEL_DATA)
                    {
                        if (dbTable.m_nTableIdx == (int)SlpDataTableId.PLU_DATA)
                        {
                            List<long> pluNo_DeleteList;
                            List<string> pluKeyList_Delete;
                            List<string> logoKeyList_Delete;

                            // Bitmap keys for the full span 1..MaxRecNo are gathered before
                            // DeleteAll clears the table.
                            err = DescBitmapClientUtil.GetPluLgoKeyList(m_SlpClient, 1, dbTable.MaxRecNo, out pluNo_DeleteList, out pluKeyList_Delete, out logoKeyList_Delete, false);

                            // Iterate through the PLU keys, add into command for deleting
                            for (int index = 0; index < pluKeyList_Delete.Count; ++index)
                            {
                                cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpPartialUpdate, (int)SlpDataTableId.PLU_DESCRIPTION_BITMAP, pluKeyList_Delete[index], true);
                                cmdList.Add(cmd);
                            }

                            // Iterate through the Logo keys, add into command for deleting
                            for (int index = 0; index < logoKeyList_Delete.Count; ++index)
                            {
                                cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpPartialUpdate, (int)SlpDataTableId.PLU_DESCRIPTION_BITMAP, logoKeyList_Delete[index], true);
                                cmdList.Add(cmd);
                            }
                        }
                        else
                        {
                            List<string> msgNoKeyList_Delete;

                            err = DescBitmapClientUtil.GetExtraMsgLogoKeyList(m_SlpClient, 1, dbTable.MaxRecNo, out msgNoKeyList_Delete, false);

                            // Iterate through the keys, add into command for deleting
                            for (int index = 0; index < msgNoKeyList_Delete.Count; ++index)
                            {
                                cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpPartialUpdate, (int)SlpDataTableId.PLU_DESCRIPTION_BITMAP, msgNoKeyList_Delete[index], true);
                                cmdList.Add(cmd);
                            }
                        }
                    }
                }

                // The whole-table deletion is logged before anything is removed.
                m_SlpClient.LogDeletionAll(dbTable);


				if (deleteTableId == SlpDataTableId.PLU_DATA)
				{
					// Handle automated preset key deletion, if applicable
					if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(47) == true)
					{
						// Preset keys are cleaned for PLU numbers 1..MaxRecNo. A failure returns
						// before DeleteAll, with only the finally block running and no message
						// shown.
						err = DoAutomatedPresetKey(1, dbTable.MaxRecNo);
						if (err != SlpErrCode.ERR_NOERROR)
							return;
					}
				}

				// Price master data is deleted only when DeleteAll succeeded; otherwise err keeps
				// DeleteAll's status for the check below.
				err = dbTable.DeleteAll();
			
	            // Need to delete Utilty PLU data, if successful
				if (err == SlpErrCode.ERR_NOERROR)
		            err = DeletePriceMaster(1, dbTable.MaxRecNo);

                // Local-only tables return here, before the error check below, so neither commands
                // nor an error message follow for them.
                if (IsNotSendTable)
                    return;

				// Reports a failure and stops before any dependent table is touched or any command
				// is sent.
				if (err != SlpErrCode.ERR_NOERROR)
				{
					MessageBox.Show(ResourceManage.GetString("MsgErrorDeletingRecords") + m_SlpClient.GetErrorMessage(err), SlpApp.theApp.sSoftName);
					return;
				}

                if (dbTable.m_nTableIdx == (int)SlpDataTableId.IZ_PLU_DATA_CLASSIFICATION && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.IZ_PLU_DATA_CLASSIFICATION_SUB))
                {
                    err = m_SlpClient.GetTable(SlpDataTableId.IZ_PLU_DATA_CLASSIFICATION_SUB).DeleteAll();
                }

                if (dbTable.m_nTableIdx == (int)SlpDataTableId.MSIZ_TICKET_MSG3
                    && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.MSIZ_TICKET_MSG3_SUB1)
                    && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.MSIZ_TICKET_MSG3_SUB2))
                {
                    err = m_SlpClient.GetTable(SlpDataTableId.MSIZ_TICKET_MSG3_SUB1).DeleteAll();
                    err = m_SlpClient.GetTable(SlpDataTableId.MSIZ_TICKET_MSG3_SUB2).DeleteAll();
                }

				// History log commands carry the values from the From and To boxes; every other
				// table sends a key-data command with 0..0.
				if (deleteTableId == SlpDataTableId.HISTORY_LOG)
					cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTable.m_nTableIdx, (long)numTextFrom.NumValue, (long)numTextTo.NumValue);
				else
					cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTable.m_nTableIdx, 0L, 0L);
                // The same bitmap-mode exclusion as the range delete: with bitmap creation on,
                // label tables send only the bitmap commands.
                if (!DescBitmapUtil.IsCreateBitmap() || dbTable.m_nTableIdx != (int)SlpDataTableId.LABEL_DATA)
				    cmdList.Add(cmd);

                if (dbTable.m_nTableIdx == (int)SlpDataTableId.PLU_DATA && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.ROLL_PLU_DATA) )
                {
                    err = m_SlpClient.GetTable(SlpDataTableId.ROLL_PLU_DATA).DeleteAll();
                }

                // Unlike the range delete, this cascade has no plain UPC_DATA branch and does not
                // delete LABEL_COUNTRY_DATA.
                if (dbTable.m_nTableIdx == (int)SlpDataTableId.PLU_DATA)
                {
                    // Label table also needs to go
                    if (SlpUtils.IsArCrrf && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.LABEL_DATA)) {
                        SlpDbTable dbTableLabel = m_SlpClient.GetTable(SlpDataTableId.LABEL_DATA);
                        m_SlpClient.LogDeletionAll(dbTableLabel);
                        err = dbTableLabel.DeleteAll();
                        cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTableLabel.m_nTableIdx, 0L, 0L);
                        cmdList.Add(cmd);
                    }

                    if (SlpClient.m_Setup.IsDataSupported(SlpDataTableId.UPC_DATA))
                    {
                        if (SlpUtils.IsEUComms() || SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.INDIA)
                        {
                            SlpDbTable dbTableNormalPlu = m_SlpClient.GetTable(SlpDataTableId.NORMAL_PLU_DATA);
                            m_SlpClient.LogDeletionAll(dbTableNormalPlu);
                            err = dbTableNormalPlu.DeleteAll();
                            cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTableNormalPlu.m_nTableIdx, 0L, 0L);
                            cmdList.Add(cmd);
                            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_bEnableVitaminsMinerals)
                            {
                                SlpDbTable dbTableVitamins = m_SlpClient.GetTable(SlpApp.theApp.theSetup.m_GeneralSettings.m_nVitaminsMineralsLink);
                                m_SlpClient.LogDeletionAll(dbTableVitamins);
                                err = dbTableVitamins.DeleteAll();
                                cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTableVitamins.m_nTableIdx, 0L, 0L);
                                cmdList.Add(cmd);
                            }
                        }
                        else if (SlpUtils.IsUSAComms() && SlpUtils.GetSetting(SlpSettingId.COMMS_ENABLE_USA_8_PLU_RECORDS))
                        {
                            SlpDbTable dbTableNormalPlu8 = m_SlpClient.GetTable(SlpDataTableId.NORMAL_PLU_DATA_8);
                            m_SlpClient.LogDeletionAll(dbTableNormalPlu8);
                            err = dbTableNormalPlu8.DeleteAll();
                            cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTableNormalPlu8.m_nTableIdx, 0L, 0L);
                            cmdList.Add(cmd);
                        }
                        else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.KOREA && SlpUtils.GetSetting(SlpSettingId.COMMS_ENABLE_KOREA_8_PLU_RECORDS))
                        {
                            SlpDbTable dbTableNormalPlu8 = m_SlpClient.GetTable(SlpDataTableId.NORMAL_PLU_DATA_8);
                            m_SlpClient.LogDeletionAll(dbTableNormalPlu8);
                            err = dbTableNormalPlu8.DeleteAll();
                            cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpKeyData, dbTableNormalPlu8.m_nTableIdx, 0L, 0L);
                            cmdList.Add(cmd);
                        }
                    }
                }

                // Clears LABEL_NO on every PLU row and writes the rows back with a single Update
                // call when any exist. It then queues one partial update for 1..MaxRecNo of the
                // PLU table.
                if (dbTable.m_nTableIdx == (int)SlpDataTableId.LABEL_DATA && SlpUtils.IsArCrrf && SlpClient.m_Setup.IsDataSupported(SlpDataTableId.PLU_DATA))
                {
                    SlpDbTable dbTablePlu = m_SlpClient.GetTable(SlpDataTableId.PLU_DATA);
                    DataTable dt;
                    dbTablePlu.Get(out dt);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dbTablePlu.SetValue(dt.Rows[i], (int)PluData.LABEL_NO, 0);
                    }
                    if (dt.Rows.Count > 0)
                        dbTablePlu.Update(dt);
                    cmd = new SlpScaleCmd(SlpScaleOp.ScaleOpPartialUpdate, dbTablePlu.m_nTableIdx, 1L, dbTablePlu.MaxRecNo);
                    cmdList.Add(cmd);
                }


                // delete net4 images
                if (dbTable.m_nTableIdx == (int)SlpDataTableId.NO_FLAG_DATA ||
                    dbTable.m_nTableIdx == (int)SlpDataTableId.LGO_FLAG_DATA ||
                    dbTable.m_nTableIdx == (int)SlpDataTableId.PLU_NET4_IMAGE_FLAG_DATA)
                {
                    ClientUtils.DeleteNet4Image(0); // delete whole dir
                }

				// The cursor is reset before the modal progress dialog; finally resets it again on
				// every exit path.
				Cursor.Current = Cursors.Default;
		
                int requestId;
				m_SlpClient.RequestScaleOp(null, cmdList, out requestId);

				using (ScaleCommsProgress progressDlg = new ScaleCommsProgress())
				{
					progressDlg.m_nRequestId = requestId;
					progressDlg.m_SlpClient = m_SlpClient;
					progressDlg.ShowDialog();
				}
            }
            catch (System.Exception ex)
            {
				SlpClient.m_EventLog.LogException(ex);
                err = SlpErrCode.ERR_FILE_IO;
            }
            finally
            {
				Cursor.Current = Cursors.Default;
            }
            // Reached after a completed send, or after an exception, whose err is ERR_FILE_IO.
            if (err != SlpErrCode.ERR_NOERROR)
				MessageBox.Show(ResourceManage.GetString("MsgErrorDeletingRecords") + m_SlpClient.GetErrorMessage(err), SlpApp.theApp.sSoftName); 
        }

        /// <summary>
        /// Opens a record picker for the From box on the mapped table, starting from the box's
        /// current value. If the picker fails, it tries the IZ lookup through the MDI parent. If
        /// that also fails, the box is left unchanged.
        /// </summary>
        private void buttonSelectFrom_Click(object sender, EventArgs e)
        {
            SlpDataTableId tableId = m_nTableId;
            if (SlpUtils.IsEUComms() || SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.INDIA)
            {
                if (m_nTableId == SlpDataTableId.UPC_DATA)
                {
                    // On the European scale, the delete of UPC Data must be done on
                    // the Normal PLU table, which has the actual PLU_no that the 
                    // records need to be deleted by.
                    tableId = SlpDataTableId.NORMAL_PLU_DATA;
                }
            }
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.USA
                && SlpUtils.GetSetting(SlpSettingId.COMMS_ENABLE_USA_8_PLU_RECORDS)
                && m_nTableId == SlpDataTableId.UPC_DATA)
            {
                tableId = SlpDataTableId.NORMAL_PLU_DATA_8;
            }
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.KOREA
                && SlpUtils.GetSetting(SlpSettingId.COMMS_ENABLE_KOREA_8_PLU_RECORDS)
                && m_nTableId == SlpDataTableId.UPC_DATA)
            {
                tableId = SlpDataTableId.NORMAL_PLU_DATA_8;
            }

            SlpDbTable dbTable = m_SlpClient.GetTable(tableId);
            if (dbTable == null)
                return;

            int nValue = numTextFrom.NumValue;
            // nValue is both the input and the out target, so the IZ fallback receives whatever
            // SelectRecNoFromTable assigned, which is not necessarily the value the box held.
            if (ClientUtils.SelectRecNoFromTable(m_SlpClient, (SlpDataTableId)dbTable.m_nTableIdx, nValue, out nValue) != SlpErrCode.ERR_NOERROR)
            {
                int nResultValue = 0;
                // If the call to the UI SelectRecNoFromTable failed, we'll try the IZ tables for completeness
                // If this still fails, then we return...
                if (!SelectRecNoFromIzTable((SlpDataTableId)dbTable.m_nTableIdx, nValue, out nResultValue))
                    return;
                // Otherwise, we have a return value
                nValue = nResultValue;
            }
            numTextFrom.NumValue = nValue;
        }

        /// <summary>
        /// Mirrors buttonSelectFrom_Click for the To box, with the same table mapping and the same
        /// IZ fallback.
        /// </summary>
        private void buttonSelectTo_Click(object sender, EventArgs e)
        {
            SlpDataTableId tableId = m_nTableId;
            if (SlpUtils.IsEUComms() || SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.INDIA)
            {
                if (m_nTableId == SlpDataTableId.UPC_DATA)
                {
                    // On the European scale, the delete of UPC Data must be done on
                    // the Normal PLU table, which has the actual PLU_no that the 
                    // records need to be deleted by.
                    tableId = SlpDataTableId.NORMAL_PLU_DATA;
                }
            }
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.USA
                && SlpUtils.GetSetting(SlpSettingId.COMMS_ENABLE_USA_8_PLU_RECORDS)
                && m_nTableId == SlpDataTableId.UPC_DATA)
            {
                tableId = SlpDataTableId.NORMAL_PLU_DATA_8;
            }
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.KOREA
                && SlpUtils.GetSetting(SlpSettingId.COMMS_ENABLE_KOREA_8_PLU_RECORDS)
                && m_nTableId == SlpDataTableId.UPC_DATA)
            {
                tableId = SlpDataTableId.NORMAL_PLU_DATA_8;
            }

            SlpDbTable dbTable = m_SlpClient.GetTable(tableId);
            if (dbTable == null)
                return;

            int nValue = numTextTo.NumValue;
            // As in the From handler, a failed picker call leaves nValue holding its out value,
            // and that value is what the IZ fallback starts from.
            if (ClientUtils.SelectRecNoFromTable(m_SlpClient, (SlpDataTableId)dbTable.m_nTableIdx, nValue, out nValue) != SlpErrCode.ERR_NOERROR)
            {
                int nResultValue = 0;
                // If the call to the UI SelectRecNoFromTable failed, we'll try the IZ tables for completeness
                // If this still fails, then we return...
                if (!SelectRecNoFromIzTable((SlpDataTableId)dbTable.m_nTableIdx, nValue, out nResultValue))
                    return;
                // Otherwise, we have a return value
                nValue = nResultValue;
            }
            numTextTo.NumValue = nValue;
        }

        /// <summary>
        /// Maps one of eleven data table ids to its IZ lookup id and asks the MDI parent to show a
        /// reference dialog. It returns false for any other id, including the sub-tables, and when
        /// there is no parent. nValue is 0 unless the dialog sets it.
        /// </summary>
        private bool SelectRecNoFromIzTable(SlpDataTableId nTableId, int nInitValue, out int nValue)
        {
            nValue = 0;
            bool bReturn = false;
            SlpIzTableId nLookupTableId = 0;
            switch (nTableId)
            {
                case SlpDataTableId.IZ_PLU_DATA_FIXED_LIST_NO:
                    nLookupTableId = SlpIzTableId.IZ_PLU_DATA_FIXED_LIST_NO;
                    break;

                case SlpDataTableId.IZ_PLU_DATA_CLASSIFICATION:
                    nLookupTableId = SlpIzTableId.IZ_PLU_DATA_CLASSIFICATION;
                    break;

                case SlpDataTableId.IZ_PLU_DATA_BARCODE_SEARCH:
                    nLookupTableId = SlpIzTableId.IZ_PLU_DATA_BARCODE_SEARCH;
                    break;

                case SlpDataTableId.IZ_PLU_DATA_PLU_NAME_SEARCH:
                    nLookupTableId = SlpIzTableId.IZ_PLU_DATA_PLU_NAME_SEARCH;
                    break;

                case SlpDataTableId.IZ_PLU_DATA_SALES_NO:
                    nLookupTableId = SlpIzTableId.IZ_PLU_DATA_SALES_NO;
                    break;

                case SlpDataTableId.IZ_PLU_DATA_COPY_LIST_NO_VR:
                    nLookupTableId = SlpIzTableId.IZ_PLU_DATA_COPY_LIST_NO_VR;
                    break;

                case SlpDataTableId.MSIZ_GENERAL_MSG:
                    nLookupTableId = SlpIzTableId.MSIZ_GENERAL_MSG;
                    break;

                case SlpDataTableId.MSIZ_SCROLLING_MSG:
                    nLookupTableId = SlpIzTableId.MSIZ_SCROLLING_MSG;
                    break;

                case SlpDataTableId.MSIZ_TICKET_MSG1:
                    nLookupTableId = SlpIzTableId.MSIZ_TICKET_MSG1;
                    break;

                case SlpDataTableId.MSIZ_TICKET_MSG2:
                    nLookupTableId = SlpIzTableId.MSIZ_TICKET_MSG2;
                    break;

                case SlpDataTableId.MSIZ_TICKET_MSG3:
                    nLookupTableId = SlpIzTableId.MSIZ_TICKET_MSG3;
                    break;

                default:
                    break;
            }

            // Just in case...
            if (nLookupTableId == 0)
                return false;

            // A null MdiParent casts to null and yields false. A parent that does not implement
            // IParentForm makes this explicit cast throw InvalidCastException.
            IParentForm parentForm = (IParentForm)this.MdiParent;
            if (parentForm != null)
                bReturn = parentForm.ShowRefDialog(m_SlpClient, nLookupTableId, nInitValue, out nValue);

            return bReturn;
        }

        /// <summary>
        /// Keeps m_nTableId in step with the selector, then reloads the range bounds and button
        /// states for the newly selected table.
        /// </summary>
        private void selectSlpTableCtrl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_nTableId = selectSlpTableCtrl1.SelectedTableId;
			ResetRange();
			RefreshButtons();
		}

        /// <summary>
        /// Puts the cursor in the From box once the form is visible, since focus set during Load is
        /// not kept.
        /// </summary>
        private void DeleteRange_Shown(object sender, EventArgs e)
        {
            numTextFrom.Focus();
        }

        /// <summary>
        /// Delete Range is enabled only when the client supports deleting the table and the table
        /// is not one of eight listed tables. Both Select buttons are disabled for the description
        /// bitmap and auth data tables. The Delete All button is not changed here.
        /// </summary>
        private void RefreshButtons()
		{
			buttonDelRange.Enabled = m_SlpClient.IsDataDeleteSupported(selectSlpTableCtrl1.SelectedTableId)
				&& (selectSlpTableCtrl1.SelectedTableId != SlpDataTableId.CLASSIFICATION_FILE_FIXED_MSG)
				&& (selectSlpTableCtrl1.SelectedTableId != SlpDataTableId.INGREDIENT_FILE_FIXED_MSG)
				&& (selectSlpTableCtrl1.SelectedTableId != SlpDataTableId.INGREDIENT_IMAGE)
				&& (selectSlpTableCtrl1.SelectedTableId != SlpDataTableId.LARGE_INGREDIENT_FILE_FIXED_MSG)
                && (selectSlpTableCtrl1.SelectedTableId != SlpDataTableId.LARGE_INGREDIENT_MULTILINGUAL_MSG)
                && (selectSlpTableCtrl1.SelectedTableId != SlpDataTableId.ROLL_VARIABLE_MESSAGE)
                && (selectSlpTableCtrl1.SelectedTableId != SlpDataTableId.KEYBOARD_EXTENSION_DATA)
                && (selectSlpTableCtrl1.SelectedTableId != SlpDataTableId.LABEL_INGREDIENT_LINK_DATA);
            SlpDataTableId dataTable = selectSlpTableCtrl1.SelectedTableId;
            buttonSelectFrom.Enabled = (dataTable != SlpDataTableId.PLU_DESCRIPTION_BITMAP) &&
                (dataTable != SlpDataTableId.AUTH_DATA);
            buttonSelectTo.Enabled = buttonSelectFrom.Enabled;
        }

        /// <summary>
        /// Removes automated preset key assignments for PLU numbers nStartRec..nEndRec. For each
        /// PLU and each auto-layout key whose location has no key group entry, it deletes the
        /// layout rows that place that PLU on the key. Changed layouts are cached per keyboard and
        /// written back once. Each changed keyboard and location pair is then deleted and re-sent
        /// on matching scales. The results are ERR_FILE_IO when the list table cannot be read or an
        /// error occurs in the dialog block; ERR_NOERROR otherwise.
        /// </summary>
        public SlpErrCode DoAutomatedPresetKey(long nStartRec, long nEndRec)
        {
            SlpErrCode err = SlpErrCode.ERR_NOERROR;
            SlpDbTable dbTablePlu = m_SlpClient.GetTable(SlpDataTableId.PLU_DATA);
            SlpDbTable dbTableList = m_SlpClient.GetTable(SlpDataTableId.AUTO_PRESET_KEY_DATA);
            SlpDbTable dbTableLayout = m_SlpClient.GetTable(SlpDataTableId.KEYBOARD_LAYOUT_DATA);
            SlpDbTable dbTableKeyFile = m_SlpClient.GetTable(SlpDataTableId.KEY_FILE_DATA);
            SlpDbTable dbTableKeyGroup = m_SlpClient.GetTable(SlpDataTableId.KEY_GROUP_KEY_DATA);
            DataTable dataTablePlu = null;
            DataTable dataTableList = null;
            DataTable dataTableLayout = null;
            DataTable dataTableKeyFile = null;
            DataTable dataTableKeyGroupAll = null;

            // These throws happen before the try below, so they reach the caller, whose catch
            // turns them into ERR_FILE_IO.
            if (dbTablePlu == null)
                throw new Exception(String.Format("slpClient.GetTable({0}) returned null", (int)SlpDataTableId.PLU_DATA));
            if (dbTableList == null)
                throw new Exception(String.Format("slpClient.GetTable({0}) returned null", (int)SlpDataTableId.AUTO_PRESET_KEY_DATA));
            if (dbTableLayout == null)
                throw new Exception(String.Format("slpClient.GetTable({0}) returned null", (int)SlpDataTableId.KEYBOARD_LAYOUT_DATA));
            if (dbTableKeyFile == null)
                throw new Exception(String.Format("slpClient.GetTable({0}) returned null", (int)SlpDataTableId.KEY_FILE_DATA));
            if (dbTableKeyGroup == null)
                throw new Exception(String.Format("slpClient.GetTable({0}) returned null", (int)SlpDataTableId.KEY_GROUP_KEY_DATA));

            // Get the automated preset key table, use it as a filter
            dbTableList.Get(out dataTableList);
            if (dataTableList == null)
                return SlpErrCode.ERR_FILE_IO;
            // Select only records where the AutoLayout flag is enabled
            DataRow[] foundRows = dataTableList.Select("IsAutoLayout = 1", "KeyboardNo, KeyAreaType");
            if (foundRows.Length == 0)
                return SlpErrCode.ERR_NOERROR;

            // Get the PLU records in the range being deleted
            dbTablePlu.Get(out dataTablePlu);
            // The whole PLU table is read and then filtered in memory. Example: the range 10..20
            // builds the filter "Plu_No >= 10 and Plu_No <= 20", sorted by number.
            if (dataTablePlu == null || dataTablePlu.Rows.Count == 0)
                return SlpErrCode.ERR_NOERROR;
            DataRow[] pluRow = dataTablePlu.Select(String.Format("Plu_No >= {0} and Plu_No <= {1}", nStartRec.ToString(), nEndRec.ToString()), "Plu_No");

            // Cache the keyboard layout tables we modify in the code below so we dont get a 
            // speed degradation when deleting large numbers of records
            Dictionary<int, DataTable> modifiedKeyboardLayouts = new Dictionary<int, DataTable>();
            // Record keyboards that require redownloading
            List<KeyValuePair<int,int>> redownloadKeyboards = new List<KeyValuePair<int,int>>();


            try
            {
                using (ProgressDialog dialog = new ProgressDialog())
                {
                    dialog.Title = this.Name + " - " + ResourceManage.GetString("DataTable150");
                    // One progress step per PLU row. Cancelling stops the PLU loop, but the save
                    // and resend steps after it still run for the layouts already changed.
                    dialog.Maximum = pluRow.Length;
                    dialog.Show();

                    foreach (DataRow row in pluRow)
                    {
                        if (dialog.Canceled)
                            break;

                        // Get the key data field from the PLU table record
                        long nKeyData = dbTablePlu.GetNumericValue(row, (int)PluData.PLU_NO);

                        // For each row in the automated preset key table, check if this PLU is assigned to an automatic preset key
                        foreach(DataRow rowResult in foundRows)
                        {
                            // Get identifiers of the current preset key record
                            int nKeyboardNo = dbTableList.GetNumericValue(rowResult, (int)AutoPresetKeyData.KEYBOARD_NO);
                            int nKeyLocation = dbTableList.GetNumericValue(rowResult, (int)AutoPresetKeyData.KEY_LOCATION);
                            // A key area type of 1 marks the key as scannable. The flag is only
                            // passed on to DeleteAutoPresetKey.
                            bool bScannable = (dbTableList.GetNumericValue(rowResult, (int)AutoPresetKeyData.KEY_AREA_TYPE) == 1) ? true : false;

                            bool bChanged = false;

                            // Find out if this record has already been automatically assigned.
                            dbTableKeyGroup.Get(out dataTableKeyGroupAll);
                            if (dataTableKeyGroupAll == null || dataTableKeyGroupAll.Select(String.Format("KeyboardNo = {0} and KeyLocation = {1}", nKeyboardNo.ToString(), nKeyLocation.ToString())).Length == 0)
                            {
                                // Check our modified keyboard layout cache before accessing the database
                                if (modifiedKeyboardLayouts.ContainsKey(nKeyboardNo))
                                    dataTableLayout = modifiedKeyboardLayouts[nKeyboardNo];
                                else
                                    dbTableLayout.Get((long)nKeyboardNo, out dataTableLayout);

                                // Get the key file table of this keyboard
                                dbTableKeyFile.Get((long)nKeyboardNo, out dataTableKeyFile);
                                KeyValuePair<int, int> keyValuePair = new KeyValuePair<int, int>(nKeyboardNo, nKeyLocation);
                                // Get any keyboard layout entries for our PLU in the current preset key
                                DataRow[] foundKeyboardLayoutRows = dataTableLayout.Select(String.Format("KeyboardNo = {0} and KeyLocation = {1} and KeyType = 1 and KeyData = {2} and LayoutKeyId > 0", nKeyboardNo.ToString(), nKeyLocation.ToString(), nKeyData.ToString()));
                                // Store a list of the Layout Key Id's that need to be removed
                                List<int> keyFileIdDeleteList = new List<int>();
                                for (int i = 0; i < foundKeyboardLayoutRows.Length; ++i)
                                {
                                    // Get the LayoutKeyId from this keyboard layout row
                                    int nLayoutKeyId = dbTableLayout.GetNumericValue(foundKeyboardLayoutRows[i], (int)KeyboardLayoutData.LAYOUT_KEY_ID);
                                    // If the LayoutKeyId is not already on the list of entries to remove, add it
                                    if (!keyFileIdDeleteList.Contains(nLayoutKeyId))
                                        keyFileIdDeleteList.Add(nLayoutKeyId);
                                }
                                // Remove the keyboard layout entries in this keyboard that assigned this PLU to this button
                                foreach(int nId in keyFileIdDeleteList)
                                {
                                    // Removes one layout key id from the in-memory layout table.
                                    // This table is the one cached below and saved by
                                    // UpdateChildRows.
                                    SlpAutomatedPreset.DeleteAutoPresetKey(dbTableLayout, dataTableLayout, nKeyboardNo, nKeyLocation, nId, nKeyData, bScannable);
                                    bChanged = true;
                                }
                                // If the keyboard layout was modified and this keyboard has not already been recorded for redownload, add it
                                // We should also cache the modified keyboard layout in our cache dictionary
                                if (bChanged)
                                {
                                    // The cache holds the DataTable instance itself, so later
                                    // changes to the same keyboard land in the cached table. The
                                    // resend list is keyed by keyboard and location together, so
                                    // one keyboard can appear several times, each entry producing
                                    // its own delete and send.
                                    if (!modifiedKeyboardLayouts.ContainsKey(nKeyboardNo) && dataTableLayout != null)
                                        modifiedKeyboardLayouts.Add(nKeyboardNo, dataTableLayout);
                                    if (!redownloadKeyboards.Contains(keyValuePair))
                                        redownloadKeyboards.Add(keyValuePair);
                                }
                            }
                        }
                        dialog.Value++;
                    }
                    // Save the cached keyboard layouts that we've modified 
                    foreach (KeyValuePair<int, DataTable> pair in modifiedKeyboardLayouts)
                    {
                        // Writes each modified keyboard layout back once, after all PLUs have been
                        // processed.
                        dbTableLayout.UpdateChildRows((long)pair.Key, pair.Value);
                    }

                    // Get setup data for scales, so we can request resend on effected keyboards
                    object oSetup;
                    // The scale setup provides the scale definitions searched for keyboards to
                    // resend.
                    m_SlpClient.GetSetupObject(SlpSetupType.SCALE, false, out oSetup);
                    foreach (KeyValuePair<int,int> keypair in redownloadKeyboards)
                    {
                        // Get the keyboard number to redownload
                        int nKeyboard = keypair.Key;
                        // The key location travels as the third range argument of the delete and
                        // send calls.
                        int nBack = keypair.Value;
                        // Get the scaleIds of all scales that require redownloading of the effected keyboard
                        ArrayList scaleids = new ArrayList();
                        foreach (SlpScaleDef scale in ((SlpScaleSettings)oSetup).m_aScaleDefs)
                        {
                            if (m_SlpClient.IsScaleAssignedToDb(scale.m_nId))
                            {
                                // Only scales assigned to this database with one of five keyboard
                                // models, and whose keyboard id matches, get the keyboard resent.
                                if (scale.m_nModel == SlpScaleModel.BC_KEYBOARD ||
                                    scale.m_nModel == SlpScaleModel.BC_KEYBOARD_8OZ ||
                                    scale.m_nModel == SlpScaleModel.BC_KEYBOARD_COLOR ||
                                    scale.m_nModel == SlpScaleModel.BC_KEYBOARD_8_OZ_COLOR ||                                    
                                    scale.m_nModel == SlpScaleModel.GBC_KEYBOARD_COLOR)
                                {
                                    if (scale.m_nKeyboardId == nKeyboard)
                                        scaleids.Add(scale.m_nId);
                                }
                            }
                        }
                        if (scaleids.Count > 0)
                        {
                            // Send command to delete the keyboard on the scales
                            int requestResultId;
                            // Deletes and then re-sends the keyboard extension on the same scales,
                            // using the keyboard number as both range bounds. Neither request id
                            // is waited on here.
                            m_SlpClient.DeleteOnScale(scaleids, SlpDataTableId.KEYBOARD_EXTENSION_DATA, (long)nKeyboard, (long)nKeyboard, (long)nBack, out requestResultId);

                            // Send command to redownload the keyboard to the scales
                            m_SlpClient.SendToScale(scaleids, SlpDataTableId.KEYBOARD_EXTENSION_DATA, (long)nKeyboard, (long)nKeyboard, (long)nBack, out requestResultId);
                        }
                    }
                    // Closes the progress dialog after the resends are issued.
                    dialog.Close();
                }
            }
            catch (System.Exception ex)
            {
                // Covers only the dialog block: errors there are logged and returned as
                // ERR_FILE_IO instead of propagating to the caller.
                SlpClient.m_EventLog.LogException(ex);
                err = SlpErrCode.ERR_FILE_IO;
            }

            return err;
        }

    }
}
