/*
 * Edits the configuration entry for one scale model inside a setup list held by an SlpClient, and
 * moves that entry to and from a binary file or a text dump. Each action maps m_ScaleModel to a
 * setup type, fetches the list with GetSetupObject, and picks the model's entry with
 * GetSetupForScale. It then changes the entry directly or through a child dialog, puts the list
 * back when needed, and calls LockSetupObject with false. The Load handler fills ten size boxes
 * from the entry and creates the entry when the list has none. Save copies the boxes into a
 * freshly fetched list, while the text dump prints the entry captured at load time.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for EditNet4ConfigSetup.
	/// </summary>
	public class EditNet4ConfigSetup : Teltavik.Slp.UI.WinControls.FormEx
	{
		/// <summary>
		/// Client used for every setup fetch, store and unlock in this form. The caller must set it
		/// before the form loads, because the Load handler calls it straight away.
		/// </summary>
		public SlpClient m_SlpClient = null;

		/// <summary>
		/// List and entry fetched by the Load handler. DumpFile prints this entry rather than the
		/// text boxes. Every other handler fetches its own list instead of using this one.
		/// </summary>
		private SlpSetupNet4ScaleConfigList m_SlpSetupScaleConfigList;
		private SlpSetupNet4ScaleConfig m_SlpSetupScaleConfig;

		/// <summary>
		/// Filled only in Load, when a UNI8 or UNI10 entry had to be created. If the UNI9 list has
		/// an entry, its sizes seed the text boxes for the new model.
		/// </summary>
		private SlpSetupNet4ScaleConfigList m_SlpSetupScaleConfigList_UNI9;
		private SlpSetupNet4ScaleConfig m_SlpSetupScaleConfig_UNI9;

		/// <summary>
		/// Same role as the UNI9 pair, for a newly created WMMICRO entry. Its sizes are seeded from
		/// the WMAI entry in the SCALECONFIG list.
		/// </summary>
		private SlpSetupNet4ScaleConfigList m_SlpSetupScaleConfigList_WMAI;
		private SlpSetupNet4ScaleConfig m_SlpSetupScaleConfig_WMAI;

		private System.ComponentModel.IContainer components = null;
		private NumTextBoxCtrl numTextPresetRepWeeklySize;
		private LabelTitleEx label8;
		private NumTextBoxCtrl numTextPresetRepDailySize;
		private LabelTitleEx label7;
		private LabelTitleEx label6;
		private NumTextBoxCtrl numTextDataDistDataSize;
		private LabelTitleEx labelScaleModel;
		private NumTextBoxCtrl numTextPresetRepCumuSize;
		private LabelTitleEx label4;
		private NumTextBoxCtrl numTextPluOverSize;
		private LabelTitleEx label3;
		private NumTextBoxCtrl numTextKeyLockStrSize;
		private LabelTitleEx label2;
		private NumTextBoxCtrl numTextKeyLockFunSize;
		private LabelTitleEx label9;
		private LabelTitleEx label1;
		private NumTextBoxCtrl numTextKeyLockDisSize;
		private LabelTitleEx label10;
		private System.Windows.Forms.GroupBox groupBox5;
		private ButtonEx btnPresetReportWeekly;
		private ButtonEx buttonSave;
		private ButtonEx btnPresetReportDaily;
		private ButtonEx btnPresetReportCum;
		private ButtonEx btnDataDisMachine;
		private ButtonEx btnDataDisData;
		private ButtonEx btnPlu;
		private ButtonEx buttonCommsDataSetupAdjust;
		private ButtonEx btnSetupSettingAdjust;
		private ButtonEx btnKeyLockDisplay;
		private ButtonEx buttonClose;
		private ButtonEx buttonSave2File;
		private System.Windows.Forms.GroupBox groupBox4;
		private ButtonEx buttonDumpConfig;
		private ButtonEx buttonLoadFromFile;
		private ButtonEx btnKeyLockStorke;
		private ButtonEx btnKeyLockFunc;
		private System.Windows.Forms.GroupBox groupBox2;
		private LabelTitleEx label5;
		private LabelTitleEx label11;
		private NumTextBoxCtrl numTextDataStoTotalAddSize;
		private NumTextBoxCtrl numTextTotalPriSetSize;
		private ButtonEx buttonCommsDataSetupSystem;
		private ButtonEx btnSetupSettingSystem;
		private ButtonEx btnDataStoTotalAdd;
		private ButtonEx btnTotalPrintSetting;

		/// <summary>
		/// Decides which setup list every handler opens and which entry is taken from it. It
		/// defaults to WMAI, and the caller may set it before the form loads.
		/// </summary>
		public SlpScaleModel m_ScaleModel = SlpScaleModel.SLP_SM_WMAI;

		/// <summary>
		/// Path picked in the most recent save-to-file or load-from-file dialog. It is kept between
		/// clicks and replaced by each new dialog choice.
		/// </summary>
		private string m_sSetupFile = "";

		/// <summary>
		/// Builds the controls only. No setup data is read until the Load event, so m_SlpClient and
		/// m_ScaleModel can still be assigned after construction.
		/// </summary>
		public EditNet4ConfigSetup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit Dispose, not when called from
			// a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Three paths, all of which end by showing the model name and filling the ten size boxes.
        /// A UNI8 or UNI10 model without an entry gets a new one seeded for display from UNI9. A
        /// WMMICRO model without an entry gets a new one seeded from WMAI. Every other case,
        /// including those models when they already have an entry, shows the stored entry, creating
        /// an empty one first if none exists.
        /// </summary>
        private void EditNet4ConfigSetup_Load(object sender, EventArgs e)
        {
            Object oObject;
            // The setup type starts at UNI9CONFIG and each matching test overrides it. For
            // example, UNI8 fails the WMAI test, is set to UNI8CONFIG, and fails the remaining
            // tests. Any model not tested here, UNI9 included, keeps UNI9CONFIG. Most handlers
            // below repeat this same chain.
            SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI)
                nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
                nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;

            // The true argument is paired with the later LockSetupObject(nSetupType, false) calls.
            // On this failure path the method returns with empty boxes, and m_SlpSetupScaleConfig
            // stays null.
            SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
            if (nErrCode != SlpErrCode.SLP_OK)
            {
                ClientUtils.ShowErrorMessage(nErrCode);
                return;
            }
            m_SlpSetupScaleConfigList = (SlpSetupNet4ScaleConfigList)oObject;

            // Null when the list holds no entry tagged with this model. The branches below create
            // one in that case.
            m_SlpSetupScaleConfig = m_SlpSetupScaleConfigList.GetSetupForScale(m_ScaleModel);

            if (m_SlpSetupScaleConfig == null)
            {
                // Only UNI8 and UNI10 enter here. A missing WMMICRO entry falls through to the
                // next block, and any other missing model falls through to the generic block
                // further down.
                if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8 || m_ScaleModel == SlpScaleModel.SLP_SM_UNI10)
                {
                    // The new entry keeps its constructor defaults and is tagged with the model,
                    // so that GetSetupForScale finds it next time. It is appended, stored and
                    // unlocked immediately, before anything is shown.
                    m_SlpSetupScaleConfig = new SlpSetupNet4ScaleConfig();
                    m_SlpSetupScaleConfig.m_nModel = m_ScaleModel; // 'new storage'
                    m_SlpSetupScaleConfigList.m_aScaleConfigSetups.Add(m_SlpSetupScaleConfig); //'add the new list element
                    m_SlpClient.PutSetupObject(nSetupType, m_SlpSetupScaleConfigList);
                    m_SlpClient.LockSetupObject(nSetupType, false);
					
					Object oObject2;
					// The UNI9 list is fetched only to copy its sizes. It is unlocked right after
					// without being put back, because nothing in it changes.
					SlpErrCode nErrCode2 = m_SlpClient.GetSetupObject(SlpSetupType.SLP_SETUP_UNI9CONFIG,true, out oObject2);
					if (nErrCode2 != SlpErrCode.SLP_OK)
					{
						// If this fetch fails, the new UNI8 or UNI10 entry is already stored, but
						// the label and boxes are left unfilled.
						ClientUtils.ShowErrorMessage(nErrCode2);
						return;
					}
					m_SlpSetupScaleConfigList_UNI9 = (SlpSetupNet4ScaleConfigList)oObject2;
					m_SlpSetupScaleConfig_UNI9 = m_SlpSetupScaleConfigList_UNI9.GetSetupForScale(SlpScaleModel.SLP_SM_UNI9);
					m_SlpClient.LockSetupObject(SlpSetupType.SLP_SETUP_UNI9CONFIG, false);

                    // The label text comes from the resource lookup keyed by the enum's name. For
                    // example, SLP_SM_UNI10 is looked up under "SLP_SM_UNI10".
                    labelScaleModel.Text = ResourceManage.GetString(m_ScaleModel.ToString());

					// With no UNI9 entry, the boxes show the new entry's defaults. Otherwise they
					// show UNI9's sizes, while the new entry itself keeps its defaults until Save
					// copies the boxes into it.
					if (m_SlpSetupScaleConfig_UNI9 == null)
					{
                        numTextKeyLockDisSize.NumValue = m_SlpSetupScaleConfig.m_nKeyLockDisplaySize;
						numTextKeyLockFunSize.NumValue = m_SlpSetupScaleConfig.m_nKeyLockFunctionSize;
						numTextKeyLockStrSize.NumValue = m_SlpSetupScaleConfig.m_nKeyLockStrokeSize;
						numTextPluOverSize.NumValue = m_SlpSetupScaleConfig.m_nPluSize;
						numTextDataDistDataSize.NumValue = m_SlpSetupScaleConfig.m_nDataDisDataSize;
						numTextPresetRepCumuSize.NumValue = m_SlpSetupScaleConfig.m_nPresetReportCumuSize;
						numTextPresetRepDailySize.NumValue = m_SlpSetupScaleConfig.m_nPresetReportDailySize;
						numTextPresetRepWeeklySize.NumValue = m_SlpSetupScaleConfig.m_nPresetReportWeeklySize;
						numTextDataStoTotalAddSize.NumValue = m_SlpSetupScaleConfig.m_nDataStorageTotalSize;
						numTextTotalPriSetSize.NumValue = m_SlpSetupScaleConfig.m_nTotalPrintSettingSize;
					}
					else
					{
                        numTextKeyLockDisSize.NumValue = m_SlpSetupScaleConfig_UNI9.m_nKeyLockDisplaySize;
                        numTextKeyLockFunSize.NumValue = m_SlpSetupScaleConfig_UNI9.m_nKeyLockFunctionSize;
                        numTextKeyLockStrSize.NumValue = m_SlpSetupScaleConfig_UNI9.m_nKeyLockStrokeSize;
                        numTextPluOverSize.NumValue = m_SlpSetupScaleConfig_UNI9.m_nPluSize;
                        numTextDataDistDataSize.NumValue = m_SlpSetupScaleConfig_UNI9.m_nDataDisDataSize;
                        numTextPresetRepCumuSize.NumValue = m_SlpSetupScaleConfig_UNI9.m_nPresetReportCumuSize;
                        numTextPresetRepDailySize.NumValue = m_SlpSetupScaleConfig_UNI9.m_nPresetReportDailySize;
                        numTextPresetRepWeeklySize.NumValue = m_SlpSetupScaleConfig_UNI9.m_nPresetReportWeeklySize;
                        numTextDataStoTotalAddSize.NumValue = m_SlpSetupScaleConfig_UNI9.m_nDataStorageTotalSize;
                        numTextTotalPriSetSize.NumValue = m_SlpSetupScaleConfig_UNI9.m_nTotalPrintSettingSize;
					}
					// Returning here skips the generic fill at the end, so the UNI9-derived values
					// stay in the boxes. The model's own list was already unlocked above.
					return;
                }
            }
            // Every model that did not return above reaches this test. It only succeeds for
            // WMMICRO with no entry, because a UNI8 or UNI10 model that arrives here already had
            // an entry.
            if (m_SlpSetupScaleConfig == null && m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO)
            {
                // Same creation steps as the UNI8/UNI10 branch: a default entry tagged with the
                // model is appended, stored and unlocked before the seeding list is read.
                m_SlpSetupScaleConfig = new SlpSetupNet4ScaleConfig();
                m_SlpSetupScaleConfig.m_nModel = m_ScaleModel; // 'new storage'
                m_SlpSetupScaleConfigList.m_aScaleConfigSetups.Add(m_SlpSetupScaleConfig); //'add the new list element
                m_SlpClient.PutSetupObject(nSetupType, m_SlpSetupScaleConfigList);
                m_SlpClient.LockSetupObject(nSetupType, false);

                Object oObject2;
                // The WMAI entry lives in the SCALECONFIG list. That list is only read here and is
                // unlocked without being stored.
                SlpErrCode nErrCode2 = m_SlpClient.GetSetupObject(SlpSetupType.SLP_SETUP_SCALECONFIG, true, out oObject2);
                if (nErrCode2 != SlpErrCode.SLP_OK)
                {
                    ClientUtils.ShowErrorMessage(nErrCode2);
                    return;
                }
                m_SlpSetupScaleConfigList_WMAI = (SlpSetupNet4ScaleConfigList)oObject2;
                m_SlpSetupScaleConfig_WMAI = m_SlpSetupScaleConfigList_WMAI.GetSetupForScale(SlpScaleModel.SLP_SM_WMAI);
                m_SlpClient.LockSetupObject(SlpSetupType.SLP_SETUP_SCALECONFIG, false);

                labelScaleModel.Text = ResourceManage.GetString(m_ScaleModel.ToString());

                // Same choice as in the UNI9 case. WMAI sizes are shown when that entry exists,
                // and the new entry's defaults are shown otherwise.
                if (m_SlpSetupScaleConfig_WMAI == null)
                {
                    numTextKeyLockDisSize.NumValue = m_SlpSetupScaleConfig.m_nKeyLockDisplaySize;
                    numTextKeyLockFunSize.NumValue = m_SlpSetupScaleConfig.m_nKeyLockFunctionSize;
                    numTextKeyLockStrSize.NumValue = m_SlpSetupScaleConfig.m_nKeyLockStrokeSize;
                    numTextPluOverSize.NumValue = m_SlpSetupScaleConfig.m_nPluSize;
                    numTextDataDistDataSize.NumValue = m_SlpSetupScaleConfig.m_nDataDisDataSize;
                    numTextPresetRepCumuSize.NumValue = m_SlpSetupScaleConfig.m_nPresetReportCumuSize;
                    numTextPresetRepDailySize.NumValue = m_SlpSetupScaleConfig.m_nPresetReportDailySize;
                    numTextPresetRepWeeklySize.NumValue = m_SlpSetupScaleConfig.m_nPresetReportWeeklySize;
                    numTextDataStoTotalAddSize.NumValue = m_SlpSetupScaleConfig.m_nDataStorageTotalSize;
                    numTextTotalPriSetSize.NumValue = m_SlpSetupScaleConfig.m_nTotalPrintSettingSize;
                }
                else
                {
                    numTextKeyLockDisSize.NumValue = m_SlpSetupScaleConfig_WMAI.m_nKeyLockDisplaySize;
                    numTextKeyLockFunSize.NumValue = m_SlpSetupScaleConfig_WMAI.m_nKeyLockFunctionSize;
                    numTextKeyLockStrSize.NumValue = m_SlpSetupScaleConfig_WMAI.m_nKeyLockStrokeSize;
                    numTextPluOverSize.NumValue = m_SlpSetupScaleConfig_WMAI.m_nPluSize;
                    numTextDataDistDataSize.NumValue = m_SlpSetupScaleConfig_WMAI.m_nDataDisDataSize;
                    numTextPresetRepCumuSize.NumValue = m_SlpSetupScaleConfig_WMAI.m_nPresetReportCumuSize;
                    numTextPresetRepDailySize.NumValue = m_SlpSetupScaleConfig_WMAI.m_nPresetReportDailySize;
                    numTextPresetRepWeeklySize.NumValue = m_SlpSetupScaleConfig_WMAI.m_nPresetReportWeeklySize;
                    numTextDataStoTotalAddSize.NumValue = m_SlpSetupScaleConfig_WMAI.m_nDataStorageTotalSize;
                    numTextTotalPriSetSize.NumValue = m_SlpSetupScaleConfig_WMAI.m_nTotalPrintSettingSize;
                }
                return;
            }

			// Reached by WMAI, UNI9 and any untested model that has no entry. They get an empty
			// default entry that is stored with no seeding. Models that already had an entry skip
			// this block.
			if (m_SlpSetupScaleConfig == null)
			{
				m_SlpSetupScaleConfig = new SlpSetupNet4ScaleConfig();
				m_SlpSetupScaleConfig.m_nModel = m_ScaleModel; // 'new storage'
				m_SlpSetupScaleConfigList.m_aScaleConfigSetups.Add(m_SlpSetupScaleConfig); //'add the new list element
				m_SlpClient.PutSetupObject(nSetupType, m_SlpSetupScaleConfigList);
			}

			// This unlock covers only this shared path; the created-entry branches above unlock on
			// their own.
			m_SlpClient.LockSetupObject(nSetupType, false);

            labelScaleModel.Text = ResourceManage.GetString(m_ScaleModel.ToString());

			// Ten fields are shown in the boxes. m_nDataDisMachineSize has no box, and Save sets
			// it itself.
			numTextKeyLockDisSize.NumValue = m_SlpSetupScaleConfig.m_nKeyLockDisplaySize;
			numTextKeyLockFunSize.NumValue = m_SlpSetupScaleConfig.m_nKeyLockFunctionSize;
			numTextKeyLockStrSize.NumValue = m_SlpSetupScaleConfig.m_nKeyLockStrokeSize;
			numTextPluOverSize.NumValue = m_SlpSetupScaleConfig.m_nPluSize;
			numTextDataDistDataSize.NumValue = m_SlpSetupScaleConfig.m_nDataDisDataSize;
			numTextPresetRepCumuSize.NumValue = m_SlpSetupScaleConfig.m_nPresetReportCumuSize;
			numTextPresetRepDailySize.NumValue = m_SlpSetupScaleConfig.m_nPresetReportDailySize;
			numTextPresetRepWeeklySize.NumValue = m_SlpSetupScaleConfig.m_nPresetReportWeeklySize;
			numTextDataStoTotalAddSize.NumValue = m_SlpSetupScaleConfig.m_nDataStorageTotalSize;
			numTextTotalPriSetSize.NumValue = m_SlpSetupScaleConfig.m_nTotalPrintSettingSize;
		}

		/// <summary>
		/// Writes the ten box values into the model's entry of a freshly fetched list, stores the
		/// list, and releases the lock. The cached m_SlpSetupScaleConfig is not touched here, so a
		/// later text dump still prints the values captured at load time.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			try
			{
				// This chain starts from SCALECONFIG and tests UNI9 explicitly, instead of
				// defaulting to UNI9CONFIG. For the five models it tests, the result matches the
				// Load mapping; for example, UNI9 goes to UNI9CONFIG and WMAI to SCALECONFIG in
				// both.
				SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
                if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10)
					nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
                if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI9)
					nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
                if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
					nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
                if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO)
					nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;

				Object oObject2;
				SlpErrCode nErrCode2 = m_SlpClient.GetSetupObject(nSetupType, true, out oObject2);
				if (nErrCode2 != SlpErrCode.SLP_OK)
				{
					ClientUtils.ShowErrorMessage(nErrCode2);
					return;
				}

				SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject2;
                // The entry comes from this new fetch. If it is null, the first assignment below
                // throws, and the catch reports the error.
                SlpSetupNet4ScaleConfig oConfig = aList.GetSetupForScale(m_ScaleModel);

                oConfig.m_nKeyLockDisplaySize = numTextKeyLockDisSize.NumValue;
				oConfig.m_nKeyLockFunctionSize = numTextKeyLockFunSize.NumValue;
				oConfig.m_nKeyLockStrokeSize = numTextKeyLockStrSize.NumValue;
				oConfig.m_nPluSize = numTextPluOverSize.NumValue;
				oConfig.m_nDataDisDataSize = numTextDataDistDataSize.NumValue;
				oConfig.m_nPresetReportCumuSize = numTextPresetRepCumuSize.NumValue;
				oConfig.m_nPresetReportDailySize = numTextPresetRepDailySize.NumValue;
				oConfig.m_nPresetReportWeeklySize = numTextPresetRepWeeklySize.NumValue;
				oConfig.m_nDataStorageTotalSize = numTextDataStoTotalAddSize.NumValue;
				oConfig.m_nTotalPrintSettingSize = numTextTotalPriSetSize.NumValue;
                // With no box for this size, every Save writes the fixed value 256 here, whatever
                // the entry held before.
                oConfig.m_nDataDisMachineSize = 256;

				// The wait cursor covers only the store and unlock. Cursor.Current is reset by
				// hand rather than in a finally block.
				Cursor.Current = Cursors.WaitCursor;
				m_SlpClient.PutSetupObject(nSetupType, aList);
				// lock the list - put does not release the lock !!!!
				m_SlpClient.LockSetupObject(nSetupType, false);
				Cursor.Current = Cursors.Default;
			}
			catch (Exception ex)
			{
				// Any exception from the fetch, the cast or the assignments is logged and then
				// shown under SLP_AL_NEWFAILED together with its message.
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLP_AL_NEWFAILED, ex.Message);
				return;
			}
		}

		/// <summary>
		/// Opens the comms data editor in Adjust mode (false) for the model's setup type, mapped
		/// with the same chain as Load.
		/// </summary>
		private void buttonCommsDataSetupAdjust_Click(object sender, System.EventArgs e)
		{
            SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI)
                nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
                nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10)
                nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO)
                nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			DoCommsDataSetup(nSetupType, false);
		}

		/// <summary>
		/// Same as the Adjust button, but passes true so that the editor works on the System comms
		/// fields.
		/// </summary>
		private void buttonCommsDataSetupSystem_Click(object sender, System.EventArgs e)
		{
            SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI)
                nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
                nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			DoCommsDataSetup(nSetupType, true);
		}

		/// <summary>
		/// Shared by both comms buttons. It fetches and locks the list, then hands the model's
		/// entry to MainCommsData. If the dialog reports a change, it stores the list, and in every
		/// non-throwing case it releases the lock. bIsCommsSystem is passed through unchanged and
		/// tells the dialog which field set to edit.
		/// </summary>
		private void DoCommsDataSetup(SlpSetupType nSetupType, bool bIsCommsSystem)
		{
			try
			{
				Object oObject;
				SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
				if (nErrCode != SlpErrCode.SLP_OK)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;
                SlpSetupNet4ScaleConfig net4Config = aList.GetSetupForScale(m_ScaleModel);

				// The dialog receives the client, the Net4 flag, the mode flag and the entry taken
				// from the fetched list. It is shown without an owner window.
				MainCommsData oForm = new MainCommsData();
				oForm.m_SlpClient = m_SlpClient;
				oForm.m_bIsNet4Config = true;
				oForm.m_bIsCommsSystem = bIsCommsSystem;
				oForm.m_ScaleNet4ConfigSetup = net4Config;

				oForm.ShowDialog();

				Cursor.Current = Cursors.WaitCursor;
				// m_bIsModified alone decides whether the fetched list, which contains the entry
				// given to the dialog, is put back. The unlock below runs either way.
				if (oForm.m_bIsModified)
				{
					m_SlpClient.PutSetupObject(nSetupType, oObject);
				}
				// The dialog is disposed only after its m_bIsModified flag has been read.
				oForm.Dispose();
				// lock the list - put does not release the lock !!!!
				m_SlpClient.LockSetupObject(nSetupType, false);
				Cursor.Current = Cursors.Default;
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLP_AL_NEWFAILED, ex.Message);
				return;
			}
		}

		/// <summary>
		/// Opens the general field editor on the Adjust field list, using the same setup-type chain
		/// as Load.
		/// </summary>
		private void btnSetupSettingAdjust_Click(object sender, System.EventArgs e)
		{
            SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			DoSetupFieldSetup(nSetupType, false);
		}

		/// <summary>
		/// Opens the general field editor on the System field list, using the same setup-type chain
		/// as Load.
		/// </summary>
		private void btnSetupSettingSystem_Click(object sender, System.EventArgs e)
		{
            SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			DoSetupFieldSetup(nSetupType, true);
		}

		/// <summary>
		/// Fetches and locks the list, then points EditUni7GeneralFieldStatus at one general field
		/// list of the model's entry. If the editor reports a change, it stores the list, then
		/// unlocks. bIsSystem chooses both the field type sent to the editor and the window title.
		/// </summary>
		private void DoSetupFieldSetup(SlpSetupType nSetupType, bool bIsSystem)
		{
			try
			{
				Object oObject;
				SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
				if (nErrCode != SlpErrCode.SLP_OK)
				{
					ClientUtils.ShowErrorMessage(nErrCode);
					return;
				}
				SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;

				EditUni7GeneralFieldStatus oForm = new EditUni7GeneralFieldStatus();
                // System mode edits m_aGeneralFieldsSystem and Adjust mode edits
                // m_aGeneralFieldsAdjust. Both modes share m_aFieldColumns, and each lookup calls
                // GetSetupForScale again on the same fetched list.
                if (bIsSystem)
                {
					oForm.m_Net4ConfigFieldType = ConfigNet4FieldType.CONFIG_SYSTEM_FIELD;
                    oForm.m_sFormText = "Field Settings - General(System)";
                    oForm.m_SlpClient = m_SlpClient;
					oForm.m_aFields = aList.GetSetupForScale(m_ScaleModel).m_aGeneralFieldsSystem.m_aFields;
					oForm.m_aFieldColumns = aList.GetSetupForScale(m_ScaleModel).m_aFieldColumns;
                    // The editor also receives the setup type and the client. What it does with
                    // them is up to EditUni7GeneralFieldStatus.
                    oForm.m_nSetupType = nSetupType;
                    oForm.m_bIsNet4Config = true;
                }
                else
                {
					oForm.m_Net4ConfigFieldType = ConfigNet4FieldType.CONFIG_ADJUST_FIELD;
                    oForm.m_sFormText = "Field Settings - General(Adjust)";
                    oForm.m_SlpClient = m_SlpClient;
					oForm.m_aFields = aList.GetSetupForScale(m_ScaleModel).m_aGeneralFieldsAdjust.m_aFields;
					oForm.m_aFieldColumns = aList.GetSetupForScale(m_ScaleModel).m_aFieldColumns;
                    oForm.m_nSetupType = nSetupType;
                    oForm.m_bIsNet4Config = true;
                }

				// This editor is owned by this form, unlike the other child dialogs here, which
				// are shown without an owner.
				oForm.ShowDialog(this);

				Cursor.Current = Cursors.WaitCursor;
				// Same rule as the comms editor: the list is stored only when the editor reports a
				// change, and it is unlocked in every non-throwing case.
				if (oForm.m_bIsModified)
				{
					m_SlpClient.PutSetupObject(nSetupType, oObject);
				}
				oForm.Dispose();
				// lock the list - put does not release the lock !!!!
				m_SlpClient.LockSetupObject(nSetupType, false);
				Cursor.Current = Cursors.Default;
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLP_AL_NEWFAILED, ex.Message);
				return;
			}
		}

		/// <summary>
		/// This handler is the first of ten that follow one pattern: map the model, fetch and lock
		/// the list, open Net4ConfigSettingSelection on the model's entry with one area type, store
		/// the list if it was modified, then unlock. These handlers have no try/catch, so an
		/// exception leaves the handler before the unlock.
		/// </summary>
		private void btnKeyLockFunc_Click(object sender, System.EventArgs e)
		{
			SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			Object oObject;
			SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
			if (nErrCode != SlpErrCode.SLP_OK)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;

			Net4ConfigSettingSelection oForm = new Net4ConfigSettingSelection();
			// The field type tells the shared selection dialog which area of the entry to edit,
			// here the key lock function keys.
			oForm.m_nFieldType = ConfigNet4FieldType.CONFIG_KEY_LOCK_FUNCTION_KEY_FIELD;
            oForm.m_aConfig = aList.GetSetupForScale(m_ScaleModel);
			oForm.ShowDialog();

			// The wait cursor is shown only after the dialog closes, while the result is stored
			// and the lock released.
			Cursor.Current = Cursors.WaitCursor;
			if (oForm.m_bIsModified)
			{
				m_SlpClient.PutSetupObject(nSetupType, oObject);
			}
			oForm.Dispose();
			// lock the list - put does not release the lock !!!!
			m_SlpClient.LockSetupObject(nSetupType, false);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same pattern as the function-key handler, for the key lock stroke-key area.
		/// </summary>
		private void btnKeyLockStorke_Click(object sender, System.EventArgs e)
		{
			SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			Object oObject;
			SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
			if (nErrCode != SlpErrCode.SLP_OK)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;

			Net4ConfigSettingSelection oForm = new Net4ConfigSettingSelection();
			// Field type for the stroke-key area of the entry.
			oForm.m_nFieldType = ConfigNet4FieldType.CONFIG_KEY_LOCK_STROKE_KEY_FIELD;
            oForm.m_aConfig = aList.GetSetupForScale(m_ScaleModel);
			oForm.ShowDialog();

			Cursor.Current = Cursors.WaitCursor;
			if (oForm.m_bIsModified)
			{
				m_SlpClient.PutSetupObject(nSetupType, oObject);
			}
			oForm.Dispose();
			// lock the list - put does not release the lock !!!!
			m_SlpClient.LockSetupObject(nSetupType, false);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same pattern, for the key lock display-key area.
		/// </summary>
		private void btnKeyLockDisplay_Click(object sender, System.EventArgs e)
		{
			SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			Object oObject;
			SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
			if (nErrCode != SlpErrCode.SLP_OK)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;

			Net4ConfigSettingSelection oForm = new Net4ConfigSettingSelection();
			// Field type for the display-key area of the entry.
			oForm.m_nFieldType = ConfigNet4FieldType.CONFIG_KEY_LOCK_DISPLAY_KEY_FIELD;
            oForm.m_aConfig = aList.GetSetupForScale(m_ScaleModel);
			oForm.ShowDialog();

			Cursor.Current = Cursors.WaitCursor;
			if (oForm.m_bIsModified)
			{
				m_SlpClient.PutSetupObject(nSetupType, oObject);
			}
			oForm.Dispose();
			// lock the list - put does not release the lock !!!!
			m_SlpClient.LockSetupObject(nSetupType, false);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same pattern, for the PLU overwrite area.
		/// </summary>
		private void btnPlu_Click(object sender, System.EventArgs e)
		{
			SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			Object oObject;
			SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
			if (nErrCode != SlpErrCode.SLP_OK)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;

			Net4ConfigSettingSelection oForm = new Net4ConfigSettingSelection();
			// Field type for the PLU overwrite area of the entry.
			oForm.m_nFieldType = ConfigNet4FieldType.CONFIG_PLU_OVER_WRITE_FIELD;
            oForm.m_aConfig = aList.GetSetupForScale(m_ScaleModel);
			oForm.ShowDialog();

			Cursor.Current = Cursors.WaitCursor;
			if (oForm.m_bIsModified)
			{
				m_SlpClient.PutSetupObject(nSetupType, oObject);
			}
			oForm.Dispose();
			// lock the list - put does not release the lock !!!!
			m_SlpClient.LockSetupObject(nSetupType, false);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same pattern, for the daily preset report area.
		/// </summary>
		private void btnPresetReportDaily_Click(object sender, System.EventArgs e)
		{
			SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			Object oObject;
			SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
			if (nErrCode != SlpErrCode.SLP_OK)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;

			Net4ConfigSettingSelection oForm = new Net4ConfigSettingSelection();
			// Field type for the daily preset report area of the entry.
			oForm.m_nFieldType = ConfigNet4FieldType.CONFIG_PRESET_REPORT_DAILY_AREA_FIELD;
            oForm.m_aConfig = aList.GetSetupForScale(m_ScaleModel);
			oForm.ShowDialog();

			Cursor.Current = Cursors.WaitCursor;
			if (oForm.m_bIsModified)
			{
				m_SlpClient.PutSetupObject(nSetupType, oObject);
			}
			oForm.Dispose();
			// lock the list - put does not release the lock !!!!
			m_SlpClient.LockSetupObject(nSetupType, false);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same pattern, for the weekly preset report area.
		/// </summary>
		private void btnPresetReportWeekly_Click(object sender, System.EventArgs e)
		{
			SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			Object oObject;
			SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
			if (nErrCode != SlpErrCode.SLP_OK)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;

			Net4ConfigSettingSelection oForm = new Net4ConfigSettingSelection();
			// Field type for the weekly preset report area of the entry.
			oForm.m_nFieldType = ConfigNet4FieldType.CONFIG_PRESET_REPORT_WEEKLY_AREA_FIELD;
            oForm.m_aConfig = aList.GetSetupForScale(m_ScaleModel);
			oForm.ShowDialog();

			Cursor.Current = Cursors.WaitCursor;
			if (oForm.m_bIsModified)
			{
				m_SlpClient.PutSetupObject(nSetupType, oObject);
			}
			oForm.Dispose();
			// lock the list - put does not release the lock !!!!
			m_SlpClient.LockSetupObject(nSetupType, false);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same pattern, for the cumulative preset report area.
		/// </summary>
		private void btnPresetReportCum_Click(object sender, System.EventArgs e)
		{
			SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			Object oObject;
			SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
			if (nErrCode != SlpErrCode.SLP_OK)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;

			Net4ConfigSettingSelection oForm = new Net4ConfigSettingSelection();
			// Field type for the cumulative preset report area of the entry.
			oForm.m_nFieldType = ConfigNet4FieldType.CONFIG_PRESET_REPORT_CUMULATIVE_AREA_FIELD;
            oForm.m_aConfig = aList.GetSetupForScale(m_ScaleModel);
			oForm.ShowDialog();

			Cursor.Current = Cursors.WaitCursor;
			if (oForm.m_bIsModified)
			{
				m_SlpClient.PutSetupObject(nSetupType, oObject);
			}
			oForm.Dispose();
			// lock the list - put does not release the lock !!!!
			m_SlpClient.LockSetupObject(nSetupType, false);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same pattern, for the data storage total-add area.
		/// </summary>
		private void btnDataStoTotalAdd_Click(object sender, System.EventArgs e)
		{
			SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			Object oObject;
			SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
			if (nErrCode != SlpErrCode.SLP_OK)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;

			Net4ConfigSettingSelection oForm = new Net4ConfigSettingSelection();
			// Field type for the data storage total-add area of the entry.
			oForm.m_nFieldType = ConfigNet4FieldType.CONFIG_DATA_STORAGE_TOTAL_ADD_AREA_FIELD;
            oForm.m_aConfig = aList.GetSetupForScale(m_ScaleModel);
			oForm.ShowDialog();

			Cursor.Current = Cursors.WaitCursor;
			if (oForm.m_bIsModified)
			{
				m_SlpClient.PutSetupObject(nSetupType, oObject);
			}
			oForm.Dispose();
			// lock the list - put does not release the lock !!!!
			m_SlpClient.LockSetupObject(nSetupType, false);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same pattern, for the data distribution data area.
		/// </summary>
		private void btnDataDisData_Click(object sender, System.EventArgs e)
		{
			SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			Object oObject;
			SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
			if (nErrCode != SlpErrCode.SLP_OK)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;

			Net4ConfigSettingSelection oForm = new Net4ConfigSettingSelection();
			// Field type for the data distribution data area of the entry.
			oForm.m_nFieldType = ConfigNet4FieldType.CONFIG_DATA_DISTRIBUTION_DATA_AREA_FIELD;
            oForm.m_aConfig = aList.GetSetupForScale(m_ScaleModel);
			oForm.ShowDialog();

			Cursor.Current = Cursors.WaitCursor;
			if (oForm.m_bIsModified)
			{
				m_SlpClient.PutSetupObject(nSetupType, oObject);
			}
			oForm.Dispose();
			// lock the list - put does not release the lock !!!!
			m_SlpClient.LockSetupObject(nSetupType, false);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Edits the data distribution machine fields through EditUni7MachineFields rather than the
		/// shared selection dialog. Unlike the other editors, this one passes the entry through
		/// m_aNet4Config and never checks a modified flag.
		/// </summary>
		private void btnDataDisMachine_Click(object sender, System.EventArgs e)
		{
			SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			Object oObject;
			SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
			if (nErrCode != SlpErrCode.SLP_OK)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;

			EditUni7MachineFields oForm = new EditUni7MachineFields();
			oForm.m_bIsNet4Config = true;
			oForm.m_aNet4Config = aList.GetSetupForScale(m_ScaleModel);
			oForm.ShowDialog();

			Cursor.Current = Cursors.WaitCursor;
			// The list is stored on every return from the dialog, whether or not anything was
			// changed, before the dialog is disposed and the lock released.
			m_SlpClient.PutSetupObject(nSetupType, oObject);
			oForm.Dispose();
			// lock the list - put does not release the lock !!!!
			m_SlpClient.LockSetupObject(nSetupType, false);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same pattern as the other selection-dialog handlers, for the total print setting area.
		/// </summary>
		private void btnTotalPrintSetting_Click(object sender, System.EventArgs e)
		{
			SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;
			Object oObject;
			SlpErrCode nErrCode = m_SlpClient.GetSetupObject(nSetupType, true, out oObject);
			if (nErrCode != SlpErrCode.SLP_OK)
			{
				ClientUtils.ShowErrorMessage(nErrCode);
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;

			Net4ConfigSettingSelection oForm = new Net4ConfigSettingSelection();
			// Field type for the total print setting area of the entry.
			oForm.m_nFieldType = ConfigNet4FieldType.CONFIG_DATA_TOTAL_PRINT_SETTING_AREA_FIELD;
            oForm.m_aConfig = aList.GetSetupForScale(m_ScaleModel);
			oForm.ShowDialog();

			Cursor.Current = Cursors.WaitCursor;
			if (oForm.m_bIsModified)
			{
				m_SlpClient.PutSetupObject(nSetupType, oObject);
			}
			oForm.Dispose();
			// lock the list - put does not release the lock !!!!
			m_SlpClient.LockSetupObject(nSetupType, false);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Serializes the model's entry, with the current box values applied, into a binary file
		/// the user picks. The list is fetched and locked, but it is never put back, so the stored
		/// setup is not changed by this handler. It is only unlocked at the end.
		/// </summary>
		private void buttonSave2File_Click(object sender, System.EventArgs e)
		{
            SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI)
                nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8)
                nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10)
                nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO)
                nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;

			// The dialog is disposed when the using block ends. Cancelling returns before anything
			// is fetched or locked.
			using (SaveFileDialog sfdSetup = new SaveFileDialog())
			{
				sfdSetup.RestoreDirectory = true;
				sfdSetup.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
				if (sfdSetup.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				m_sSetupFile = sfdSetup.FileName;
			}

			// Guards against an empty path left in m_sSetupFile before any file work starts.
			if(m_sSetupFile=="") return;

			// The old file is deleted first because FileMode.OpenOrCreate below does not truncate.
			// Without this, writing a shorter archive over a longer older file would leave the old
			// trailing bytes in place.
			if(File.Exists(m_sSetupFile))
				File.Delete(m_sSetupFile);

			Object oObject;
			// On fetch failure the handler unlocks and returns with no message.
			if(m_SlpClient.GetSetupObject(nSetupType, true, out oObject)!=SlpErrCode.SLP_OK)
			{				
				m_SlpClient.LockSetupObject(nSetupType, false);
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;
			// Null when the fetched list has no entry for this model, which leads to the failure
			// message below.
			SlpSetupNet4ScaleConfig sscTmp = aList.GetSetupForScale(m_ScaleModel);
            if (sscTmp != null)
            {
                // The box values are copied into the fetched entry, so the file holds what is on
                // screen rather than what was last stored.
                sscTmp.m_nKeyLockDisplaySize = numTextKeyLockDisSize.NumValue;
                sscTmp.m_nKeyLockFunctionSize = numTextKeyLockFunSize.NumValue;
                sscTmp.m_nKeyLockStrokeSize = numTextKeyLockStrSize.NumValue;
                sscTmp.m_nPluSize = numTextPluOverSize.NumValue;
                sscTmp.m_nDataDisDataSize = numTextDataDistDataSize.NumValue;
                sscTmp.m_nPresetReportCumuSize = numTextPresetRepCumuSize.NumValue;
                sscTmp.m_nPresetReportDailySize = numTextPresetRepDailySize.NumValue;
                sscTmp.m_nPresetReportWeeklySize = numTextPresetRepWeeklySize.NumValue;
                sscTmp.m_nDataStorageTotalSize = numTextDataStoTotalAddSize.NumValue;
                sscTmp.m_nTotalPrintSettingSize = numTextTotalPriSetSize.NumValue;

                Cursor.Current = Cursors.WaitCursor;
                using (FileStream file = new FileStream(m_sSetupFile, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    using (BinaryWriter writer = new BinaryWriter(file))
                    {
                        // Because this archive wraps a writer, SlpSerialize writes the entry. Load
                        // from file calls the same method on an archive over a reader to read it
                        // back.
                        SlpArchive ar = new SlpArchive(writer);
                        sscTmp.SlpSerialize(ar);
                        Cursor.Current = Cursors.Default;
                        ar.Close();
                    }
                }

                // The success message appears only after both using blocks have closed the file.
                MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), theApp.sSoftName);
            }
            else
            {
                // Nothing is written in this case. Any older file at the chosen path has already
                // been deleted above.
                MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), theApp.sSoftName);
            }
			// Releases the lock taken by the fetch, on both the success and the failure path.
			m_SlpClient.LockSetupObject(nSetupType, false);
		}

        /// <summary>
        /// Reads a binary entry from a file into the model's entry of a freshly fetched list. It
        /// then refreshes the boxes, retags the entry with the current model, stores the list and
        /// unlocks. Any exception during the read or store is logged, the lock is released, and a
        /// failure message is shown.
        /// </summary>
        private void buttonLoadFromFile_Click(object sender, System.EventArgs e)
        {
            SlpSetupType nSetupType = SlpSetupType.SLP_SETUP_UNI9CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				nSetupType = SlpSetupType.SLP_SETUP_SCALECONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI8CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				nSetupType = SlpSetupType.SLP_SETUP_UNI10CONFIG;
            if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				nSetupType = SlpSetupType.SLP_SETUP_WMMICROCONFIG;

			using (OpenFileDialog ofdSetup = new OpenFileDialog())
			{
				ofdSetup.RestoreDirectory = true;
				ofdSetup.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";

				if (ofdSetup.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				m_sSetupFile = ofdSetup.FileName;
			}

			// Guards against an empty path before the fetch.
			if(m_sSetupFile=="") return;

			Object oObject;
			// On fetch failure the handler returns with no message.
			if(m_SlpClient.GetSetupObject(nSetupType, true, out oObject)!=SlpErrCode.SLP_OK)
			{				
				return;
			}
			SlpSetupNet4ScaleConfigList aList = (SlpSetupNet4ScaleConfigList)oObject;
			// The entry is overwritten in place by the deserializer. Because this is the object
			// inside aList, storing aList stores the loaded values.
			SlpSetupNet4ScaleConfig sscTmp = aList.GetSetupForScale(m_ScaleModel);
			if (sscTmp != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				try
				{
				using (FileStream file = new FileStream(m_sSetupFile, FileMode.Open, FileAccess.Read))
				{
					using (BinaryReader reader = new BinaryReader(file))
					{
						SlpArchive ar = new SlpArchive(reader);
						// SlpSerialize over a reader fills the existing entry's fields from the
						// file. The boxes are then refreshed from the filled entry.
						sscTmp.SlpSerialize(ar);

						numTextKeyLockDisSize.NumValue = sscTmp.m_nKeyLockDisplaySize;
						numTextKeyLockFunSize.NumValue = sscTmp.m_nKeyLockFunctionSize;
						numTextKeyLockStrSize.NumValue = sscTmp.m_nKeyLockStrokeSize;
						numTextPluOverSize.NumValue = sscTmp.m_nPluSize;
						numTextDataDistDataSize.NumValue = sscTmp.m_nDataDisDataSize;
						numTextPresetRepCumuSize.NumValue = sscTmp.m_nPresetReportCumuSize;
						numTextPresetRepDailySize.NumValue = sscTmp.m_nPresetReportDailySize;
						numTextPresetRepWeeklySize.NumValue = sscTmp.m_nPresetReportWeeklySize;
						numTextDataStoTotalAddSize.NumValue = sscTmp.m_nDataStorageTotalSize;
						numTextTotalPriSetSize.NumValue = sscTmp.m_nTotalPrintSettingSize;
						// A file written for another model is stored under this one. For example,
						// a file saved from a WMAI entry and loaded while m_ScaleModel is UNI8 has
						// m_nModel reset to UNI8 before the put.
						if (sscTmp.m_nModel != m_ScaleModel)
						{
							sscTmp.m_nModel = m_ScaleModel;
						}
						// The store and the unlock happen inside the using blocks, so they run
						// only if the whole read succeeded.
						m_SlpClient.PutSetupObject(nSetupType, aList);
						m_SlpClient.LockSetupObject(nSetupType, false);
						Cursor.Current = Cursors.Default;
						ar.Close();
					}
				}
				}
				catch (Exception ex)
				{
					// Releases the lock and restores the cursor before logging, then returns so
					// that the success message is not shown.
					m_SlpClient.LockSetupObject(nSetupType, false);
					Cursor.Current = Cursors.Default;
					SlpClient.m_EventLog.LogException(ex);
					MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), theApp.sSoftName);
					return;
				}
			    MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), theApp.sSoftName);
            }
            else
            {
			    // With no entry for this model nothing is read, and only the failure message is
			    // shown.
			    MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), theApp.sSoftName);			                            
            }
        }

        /// <summary>
        /// Asks for a text file path, writes the readable dump, and offers to open it.
        /// </summary>
        private void buttonDumpConfig_Click(object sender, System.EventArgs e)
        {
            using (SaveFileDialog sfdDump = new SaveFileDialog())
            {
                sfdDump.FileName = "";
                sfdDump.Filter = "Text Files(*.txt)|*.txt|All Files(*.*)|*.*";
                // The save dialog asks before replacing an existing file. DumpFile itself then
                // overwrites the file without asking again.
                sfdDump.OverwritePrompt = true;
                if (sfdDump.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    DumpFile(sfdDump.FileName);
                    Cursor.Current = Cursors.Default;
                    // The file is opened only if the user answers Yes. The dump has already been
                    // written either way.
                    if (MessageBox.Show(this, ResourceManage.GetString("MsgAskViewFile"),
                        theApp.sSoftName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ViewFile(sfdDump.FileName);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a text report of m_SlpSetupScaleConfig, the entry captured by the Load handler.
        /// The report has a fixed header of title, time, model and eleven sizes, followed by one
        /// table per field or value list.
        /// </summary>
        private void DumpFile(string strFileName)
        {
			string[] sHead = new string[15];

			// The title follows m_ScaleModel, and any model not tested here gets the Uni-9 title.
			if (m_ScaleModel == SlpScaleModel.SLP_SM_WMAI) 
				sHead[0] = "  WM-AI Scale Configuration Setup Data";
			else if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI8) 
				sHead[0] = "  Uni-8 Scale Configuration Setup Data";
			else if (m_ScaleModel == SlpScaleModel.SLP_SM_UNI10) 
				sHead[0] = "  Uni-10 Scale Configuration Setup Data";
			else if (m_ScaleModel == SlpScaleModel.SLP_SM_WMMICRO) 
				sHead[0] = "  WM-MICRO Scale Configuration Setup Data";
			else 
				sHead[0] = "  Uni-9 Scale Configuration Setup Data";

			sHead[1] = "  -----------------------------------\r\n";
			// DateTime.Now is turned into text by string concatenation, so its format follows the
			// current culture.
			sHead[2] = "  Printed: " + DateTime.Now + "   \r\n";
			// The model line names the value stored in the entry's own m_nModel, which may differ
			// from the title chosen from m_ScaleModel.
			sHead[3] = "  Scale: " + Enum.GetName(typeof(SlpScaleModel), (int)m_SlpSetupScaleConfig.m_nModel) + "\r\n";
			sHead[4] = "  Key Lock Display Key Size: " + m_SlpSetupScaleConfig.m_nKeyLockDisplaySize + "\r\n";
			sHead[5] = "  Key Lock Function Key Size: " + m_SlpSetupScaleConfig.m_nKeyLockFunctionSize + "\r\n";
			sHead[6] = "  Key Lock Stroke Key Size: " + m_SlpSetupScaleConfig.m_nKeyLockStrokeSize + "\r\n";
			sHead[7] = "  PLU Overwrite Size: " + m_SlpSetupScaleConfig.m_nPluSize + "\r\n";
			sHead[8] = "  Data Distribution Data Size: " + m_SlpSetupScaleConfig.m_nDataDisDataSize + "\r\n";
			// Data Distribution Machine Size is printed even though it has no box; Save sets it to
			// 256.
			sHead[9] = "  Data Distribution Machine Size: " + m_SlpSetupScaleConfig.m_nDataDisMachineSize + "\r\n";
			sHead[10] = "  Preset Report Cumulative Size: " + m_SlpSetupScaleConfig.m_nPresetReportCumuSize + "\r\n";
			sHead[11] = "  Preset Report Daily Size: " + m_SlpSetupScaleConfig.m_nPresetReportDailySize + "\r\n";
			sHead[12] = "  Preset Report Weekly Size: " + m_SlpSetupScaleConfig.m_nPresetReportWeeklySize + "\r\n";
			sHead[13] = "  Data Storage Total Add Size: " + m_SlpSetupScaleConfig.m_nDataStorageTotalSize + "\r\n";
			sHead[14] = "  Total Print Setting Size: " + m_SlpSetupScaleConfig.m_nTotalPrintSettingSize + "\r\n";

			// Each area's value list is exported together with that area's ID. The machine list
			// uses its own exporter because its elements are grouped records rather than single
			// values.
			string sKeyLockDis = ExportSetupData(m_SlpSetupScaleConfig.m_aKeyLockDisplayFields, "Key Lock Display Key Fields", m_SlpSetupScaleConfig.m_nKeyLockDisplayID.ToString());
			string sKeyLockFun = ExportSetupData(m_SlpSetupScaleConfig.m_aKeyLockFunctionFields, "Key Lock Function Key Fields", m_SlpSetupScaleConfig.m_nKeyLockFunctionID.ToString());
			string sKeyLockStr = ExportSetupData(m_SlpSetupScaleConfig.m_aKeyLockStrokeFields, "Key Lock Stroke Key Fields", m_SlpSetupScaleConfig.m_nKeyLockStrokeID.ToString());
			string sPLU = ExportSetupData(m_SlpSetupScaleConfig.m_aPluFields, "PLU Overwrite Fields", m_SlpSetupScaleConfig.m_nPluID.ToString());
			string sDatDisData = ExportSetupData(m_SlpSetupScaleConfig.m_aDataDistributionDataFields, "Data Distribution Data Fields", m_SlpSetupScaleConfig.m_nDataDisDataID.ToString());
			string sDatDisMach = ExportSetupMachData(m_SlpSetupScaleConfig.m_aDataDistributionMachineFields, "Data Distribution Machine Fields", m_SlpSetupScaleConfig.m_nDataDisMachineID.ToString());
			string sPreRepCum = ExportSetupData(m_SlpSetupScaleConfig.m_aPresetReportCumuFields, "Preset Report Cumulative Fields", m_SlpSetupScaleConfig.m_nPresetReportCumuID.ToString());
			string sPreRepDai = ExportSetupData(m_SlpSetupScaleConfig.m_aPresetReportDailyFields, "Preset Report Daily Fields", m_SlpSetupScaleConfig.m_nPresetReportDailyID.ToString());
			string sPreRepWee = ExportSetupData(m_SlpSetupScaleConfig.m_aPresetReportWeeklyFields, "Preset Report Weekly Fields", m_SlpSetupScaleConfig.m_nPresetReportWeeklyID.ToString());
			string sDataStoTot = ExportSetupData(m_SlpSetupScaleConfig.m_aDataStorageTotalFields, "Data Storage Total Add Fields", m_SlpSetupScaleConfig.m_nDataStorageTotalID.ToString());
			string sDataTotPri = ExportSetupData(m_SlpSetupScaleConfig.m_aDataTotalPrintSettingFields, "Total Print Setting Fields", m_SlpSetupScaleConfig.m_nTotalPrintSettingID.ToString());
			// The general field lists use the SlpFieldList overload, which prints a page column
			// and no ID line.
			string sGenFiledsAdj = ExportSetupData(m_SlpSetupScaleConfig.m_aGeneralFieldsAdjust, "General Adjust Fields");
			string sGenFiledsSys = ExportSetupData(m_SlpSetupScaleConfig.m_aGeneralFieldsSystem, "General System Fields");
            // The comms field lists, for Adjust and for System, get their own three-column table.
            string sCommConfigAdj = ExportCommsFieldSetupData(m_SlpSetupScaleConfig.m_aConfigCommsFieldsAdjust, "Adjust Comms Data Setup");
            string sCommConfigSys = ExportCommsFieldSetupData(m_SlpSetupScaleConfig.m_aConfigCommsFieldsSystem, "System Comms Data Setup");

			// StreamWriter(path) creates the file or overwrites it. The sections are written in a
			// fixed order: header, the eleven area tables, the two general field tables, then the
			// two comms tables.
			using (StreamWriter sw = new StreamWriter(strFileName))
			{
				foreach (string s in sHead)
				{
					sw.WriteLine(s);
				}
				if (sKeyLockDis != "") sw.WriteLine(sKeyLockDis);
				if (sKeyLockFun != "") sw.WriteLine(sKeyLockFun);
				if (sKeyLockStr != "") sw.WriteLine(sKeyLockStr);
				if (sPLU != "") sw.WriteLine(sPLU);
				if (sDatDisData != "") sw.WriteLine(sDatDisData);
				if (sDatDisMach != "") sw.WriteLine(sDatDisMach);
				if (sPreRepCum != "") sw.WriteLine(sPreRepCum);
				if (sPreRepDai != "") sw.WriteLine(sPreRepDai);
				if (sPreRepWee != "") sw.WriteLine(sPreRepWee);
				if (sDataStoTot != "") sw.WriteLine(sDataStoTot);
				if (sDataTotPri != "") sw.WriteLine(sDataTotPri);
				if (sGenFiledsAdj != "") sw.WriteLine(sGenFiledsAdj);
				if (sGenFiledsSys != "") sw.WriteLine(sGenFiledsSys);
                if (sCommConfigAdj != "") sw.WriteLine(sCommConfigAdj);
                if (sCommConfigSys != "") sw.WriteLine(sCommConfigSys);
			}
        }

		/// <summary>
		/// Builds a text table for the data distribution machine list. Each list element becomes a
		/// name line followed by three rows (machine number, send flag, machine address). Every row
		/// has a name, type, enabled, display, BCD, size and config ID column. sConfigID is
		/// accepted but not printed.
		/// </summary>
		public string ExportSetupMachData(SlpArrayList aList, string sTile, string sConfigID)
		{
			string sRtnData;
			// Width of the name column. Every other column is padded to the width of its header
			// text.
			int divide = 50;


			// "Field Name" has 10 characters, so 40 spaces are added to reach 50.
			string FieldHead = CharPadRight("Field Name", divide, ' ');
			string TypeName =		"dbType        ";
			string Enabled =		"Is Enabled";
			string Display =		"Is Display";
			string Bcd =			"Is Bcd";
			string Size =			"Data Size";
			string ConfigId = "Config ID";

			sRtnData = sTile;
			sRtnData += "\r\n";
			sRtnData += "--------------------------------------------";
			sRtnData += "\r\n";

			sRtnData = sRtnData +
				FieldHead + "  " + TypeName + "  " + Enabled + "  " + Display + "  " + Bcd + "  " + Size + "  " + ConfigId + "\r\n";
			sRtnData += "--------------------------------------------";
			sRtnData += "\r\n";

			// An empty list returns the title and column headers only.
			if (aList.Count == 0) return sRtnData;

			// Each element is cast to the nested m_aDataDisMachineChild type, so the list must
			// hold only those records.
			foreach (SlpSetupNet4ScaleConfig.m_aDataDisMachineChild fl in aList)
			{
                sRtnData += fl._sName;
                sRtnData += "\r\n";

                sRtnData += CharPadRight(fl.MachineNo.m_sName, divide, ' ');
                sRtnData += "  ";
                // The type code is printed as its dbType name and padded to the width of the
                // "dbType" header.
                sRtnData += CharPadRight(Enum.GetName(typeof(dbType), (int)fl.MachineNo.m_nType), TypeName.Length, ' ');
                sRtnData += "  ";
                // Booleans print as True or False. For example, "True" padded to the 10-character
                // width of "Is Enabled" gains 6 spaces.
                sRtnData += CharPadRight(fl.MachineNo.m_bIsEnabled.ToString(), Enabled.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.MachineNo.m_bIsDisplay.ToString(), Display.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.MachineNo.m_bIsBcd.ToString(), Bcd.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.MachineNo.m_nSize.ToString(), Size.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.MachineNo.m_nConfigFieldId.ToString(), ConfigId.Length, ' ');
                sRtnData += "\r\n";

                sRtnData += CharPadRight(fl.SendFlag.m_sName, divide, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(Enum.GetName(typeof(dbType), (int)fl.SendFlag.m_nType), TypeName.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.SendFlag.m_bIsEnabled.ToString(), Enabled.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.SendFlag.m_bIsDisplay.ToString(), Display.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.SendFlag.m_bIsBcd.ToString(), Bcd.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.SendFlag.m_nSize.ToString(), Size.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.SendFlag.m_nConfigFieldId.ToString(), ConfigId.Length, ' ');
                sRtnData += "\r\n";

                sRtnData += CharPadRight(fl.MachineAddr.m_sName, divide, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(Enum.GetName(typeof(dbType), (int)fl.MachineAddr.m_nType), TypeName.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.MachineAddr.m_bIsEnabled.ToString(), Enabled.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.MachineAddr.m_bIsDisplay.ToString(), Display.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.MachineAddr.m_bIsBcd.ToString(), Bcd.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.MachineAddr.m_nSize.ToString(), Size.Length, ' ');
                sRtnData += "  ";
                sRtnData += CharPadRight(fl.MachineAddr.m_nConfigFieldId.ToString(), ConfigId.Length, ' ');
                sRtnData += "\r\n";
			}

			return sRtnData;
		}

		/// <summary>
		/// Builds a text table for a field list. It prints one row per SlpField with name, UI page,
		/// type, enabled, display, BCD, size and config ID columns.
		/// </summary>
		public string ExportSetupData(SlpFieldList aList, string sTile)
		{
			string sRtnData;
			int divide = 50;


			string FieldHead = CharPadRight("Field Name", divide, ' ');
			string PageNo =		"Page No.      ";
			string TypeName =		"dbType        ";
			string Enabled =		"Is Enabled";
			string Display =		"Is Display";
			string Bcd =			"Is Bcd";
			string Size =			"Data Size";
			string ConfigId = "Config ID";

			sRtnData = sTile;
			sRtnData += "\r\n";
			sRtnData += "--------------------------------------------";
			sRtnData += "\r\n";

			sRtnData = sRtnData +
				FieldHead + "  " + PageNo + "  " + TypeName + "  " + Enabled + "  " + Display + "  " + Bcd + "  " + Size + "  " + ConfigId + "\r\n";
			sRtnData += "--------------------------------------------";
			sRtnData += "\r\n";

			foreach (SlpField fl in aList.m_aFields)
			{
				sRtnData += CharPadRight(fl.m_sName, divide, ' ');
				sRtnData += "  ";
				// The first flag of each field is read as its UI page and printed as a
				// ConfigNet4UiPage name.
				sRtnData += CharPadRight(Enum.GetName(typeof(ConfigNet4UiPage), fl.m_aFlags[0]), PageNo.Length, ' ');
				sRtnData += "  ";
				sRtnData += CharPadRight(Enum.GetName(typeof(dbType), (int)fl.m_nType), TypeName.Length, ' ');
				sRtnData += "  ";
				sRtnData += CharPadRight(fl.m_bIsEnabled.ToString(), Enabled.Length, ' ');
				sRtnData += "  ";
				sRtnData += CharPadRight(fl.m_bIsDisplay.ToString(), Display.Length, ' ');
				sRtnData += "  ";
				sRtnData += CharPadRight(fl.m_bIsBcd.ToString(), Bcd.Length, ' ');
				sRtnData += "  ";
				sRtnData += CharPadRight(fl.m_nSize.ToString(), Size.Length, ' ');
				sRtnData += "  ";
				// The config ID value is padded to the width of the "Data Size" header text.
				sRtnData += CharPadRight(fl.m_nConfigFieldId.ToString(), Size.Length, ' ');
				sRtnData += "\r\n";
			}

			return sRtnData;
		}

		/// <summary>
		/// Builds a text table for a value list. The title is followed by a config ID line, and
		/// each SlpFieldValue becomes one row of number and name.
		/// </summary>
		public string ExportSetupData(SlpArrayList aList, string sTitle, string sConfigID)
		{
			string sRtnData;
			int divide = 50;
			// Width of the number column, used for both the "No." header and each value.
			int size = 5;

			string def = CharPadRight("No.", size, ' ');
			string DescString = CharPadRight("Name", divide, ' ');
			sRtnData = sTitle;
			sRtnData += "\r\n";
			sRtnData = sRtnData + "Config ID:" + sConfigID;
			sRtnData += "\r\n";
			sRtnData += "--------------------------------------------";
			sRtnData += "\r\n";

			sRtnData = sRtnData + def + "  " + DescString + "\r\n";
			sRtnData += "--------------------------------------------";
			sRtnData += "\r\n";

			foreach (SlpFieldValue fl in aList)
			{
				// Values are padded to 5 characters, so 12 becomes "12" followed by 3 spaces. A
				// longer value is printed whole and pushes the name to the right.
				sRtnData += CharPadRight(fl.m_nValue.ToString(), size, ' ');
				sRtnData += " ";
				sRtnData += CharPadRight(fl.m_sName, divide, ' ');
				sRtnData += "\r\n";
			}

			return sRtnData;
		}

		/// <summary>
		/// Builds a text table for a comms field list, with one row per ScaleConfigNet4CommsField:
		/// field id, field type name and size.
		/// </summary>
		public string ExportCommsFieldSetupData(SlpArrayList aList, string sTitle)
		{
			string sRtnData;
			int divide = 50;
			// The id and size columns are 10 characters wide, and the type column is 50.
			int size = 10;

			string fieldintSize = CharPadRight("Field Id", size, ' ');
			string fieldtype = CharPadRight("ConfigNet4FieldType", divide, ' ');
			string fieldSize = CharPadRight("Field Size", size, ' ');

			sRtnData = sTitle;
			sRtnData += "\r\n";
			sRtnData += "--------------------------------------------";
			sRtnData += "\r\n";

			sRtnData = sRtnData + fieldintSize + "  " + fieldtype + "  " + fieldSize + "\r\n";
			sRtnData += "--------------------------------------------";
			sRtnData += "\r\n";

			foreach (ScaleConfigNet4CommsField comm in aList)
			{
				sRtnData += CharPadRight(comm.m_nFieldId.ToString(), size, ' ');
				sRtnData += " ";
				// The field type is printed by its ConfigNet4FieldType name, padded to 50
				// characters.
				sRtnData += CharPadRight(Enum.GetName(typeof(ConfigNet4FieldType), (int)comm.m_nFieldType), divide, ' ');
				sRtnData += " ";
				sRtnData += CharPadRight(comm.m_nSize.ToString(), size, ' ');
				sRtnData += "\r\n";
			}

			return sRtnData;
		}

        /// <summary>
        /// Opens the dump file for viewing and returns without waiting for the viewer to exit.
        /// </summary>
        private void ViewFile(string dir)
        {
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("notepad");
            // This FileName replaces the "notepad" passed to the constructor. With UseShellExecute
            // set to true, the shell opens the file with whatever program is associated with its
            // extension.
            info.FileName = dir;
            info.UseShellExecute = true;
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo = info;
            p.Start();
        }

		/// <summary>
		/// Left-pads src with c up to length. A string that is already longer is returned whole,
		/// and one of equal length gains no characters.
		/// </summary>
		private string CharPadLeft(string src, int length, char c)
		{
			if (src.Length > length) return src;
			return new string(c, length - src.Length) + src;
		}

		/// <summary>
		/// Right-pads src with c up to length, for example "No." to 5 gives "No." plus 2 spaces.
		/// Strings longer than length are returned uncut, so an over-long value shifts every later
		/// column in its row.
		/// </summary>
		private string CharPadRight(string src, int length, char c)
		{
			if (src.Length > length) return src;
			return src + new string(c, length - src.Length);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Creates and places the controls and wires each button's Click to its handler. The Close
		/// button has no handler and only sets DialogResult to OK, so closing does not store the
		/// box values; only Save does.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNet4ConfigSetup));
			this.numTextPresetRepWeeklySize = new NumTextBoxCtrl();
			this.label8 = new LabelTitleEx();
			this.numTextPresetRepDailySize = new NumTextBoxCtrl();
			this.label7 = new LabelTitleEx();
			this.label6 = new LabelTitleEx();
			this.numTextDataDistDataSize = new NumTextBoxCtrl();
			this.labelScaleModel = new LabelTitleEx();
			this.numTextPresetRepCumuSize = new NumTextBoxCtrl();
			this.label4 = new LabelTitleEx();
			this.numTextPluOverSize = new NumTextBoxCtrl();
			this.label3 = new LabelTitleEx();
			this.numTextKeyLockStrSize = new NumTextBoxCtrl();
			this.label2 = new LabelTitleEx();
			this.numTextKeyLockFunSize = new NumTextBoxCtrl();
			this.label9 = new LabelTitleEx();
			this.label1 = new LabelTitleEx();
			this.numTextKeyLockDisSize = new NumTextBoxCtrl();
			this.label10 = new LabelTitleEx();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label5 = new LabelTitleEx();
			this.numTextDataStoTotalAddSize = new NumTextBoxCtrl();
			this.numTextTotalPriSetSize = new NumTextBoxCtrl();
			this.label11 = new LabelTitleEx();
			this.btnPresetReportWeekly = new ButtonEx();
			this.buttonSave = new ButtonEx();
			this.btnPresetReportDaily = new ButtonEx();
			this.btnPresetReportCum = new ButtonEx();
			this.btnDataDisMachine = new ButtonEx();
			this.btnDataDisData = new ButtonEx();
			this.btnPlu = new ButtonEx();
			this.buttonCommsDataSetupAdjust = new ButtonEx();
			this.btnSetupSettingAdjust = new ButtonEx();
			this.btnKeyLockDisplay = new ButtonEx();
			this.buttonClose = new ButtonEx();
			this.buttonSave2File = new ButtonEx();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.buttonDumpConfig = new ButtonEx();
			this.buttonLoadFromFile = new ButtonEx();
			this.btnKeyLockStorke = new ButtonEx();
			this.btnKeyLockFunc = new ButtonEx();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnTotalPrintSetting = new ButtonEx();
			this.btnDataStoTotalAdd = new ButtonEx();
			this.buttonCommsDataSetupSystem = new ButtonEx();
			this.btnSetupSettingSystem = new ButtonEx();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// numTextPresetRepWeeklySize
			// 
			this.numTextPresetRepWeeklySize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPresetRepWeeklySize.Location = new System.Drawing.Point(227, 222);
			this.numTextPresetRepWeeklySize.Name = "numTextPresetRepWeeklySize";
			this.numTextPresetRepWeeklySize.Size = new System.Drawing.Size(71, 22);
			this.numTextPresetRepWeeklySize.TabIndex = 22;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label8.Location = new System.Drawing.Point(16, 222);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(205, 45);
			this.label8.TabIndex = 21;
			this.label8.Text = "Preset Report Weekly Area Size (bytes)";
			// 
			// numTextPresetRepDailySize
			// 
			this.numTextPresetRepDailySize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPresetRepDailySize.Location = new System.Drawing.Point(227, 177);
			this.numTextPresetRepDailySize.Name = "numTextPresetRepDailySize";
			this.numTextPresetRepDailySize.Size = new System.Drawing.Size(71, 22);
			this.numTextPresetRepDailySize.TabIndex = 20;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label7.Location = new System.Drawing.Point(16, 177);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(205, 45);
			this.label7.TabIndex = 19;
			this.label7.Text = "Preset Report Daily Area Size (bytes)";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label6.Location = new System.Drawing.Point(16, 267);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(205, 45);
			this.label6.TabIndex = 17;
			this.label6.Text = "Preset Report Cumulative Area Size (bytes)";
			// 
			// numTextDataDistDataSize
			// 
			this.numTextDataDistDataSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextDataDistDataSize.Location = new System.Drawing.Point(227, 357);
			this.numTextDataDistDataSize.Name = "numTextDataDistDataSize";
			this.numTextDataDistDataSize.Size = new System.Drawing.Size(71, 22);
			this.numTextDataDistDataSize.TabIndex = 14;
			// 
			// labelScaleModel
			// 
			this.labelScaleModel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelScaleModel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelScaleModel.Location = new System.Drawing.Point(188, 486);
			this.labelScaleModel.Name = "labelScaleModel";
			this.labelScaleModel.Size = new System.Drawing.Size(162, 30);
			this.labelScaleModel.TabIndex = 20;
			// 
			// numTextPresetRepCumuSize
			// 
			this.numTextPresetRepCumuSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPresetRepCumuSize.Location = new System.Drawing.Point(227, 267);
			this.numTextPresetRepCumuSize.Name = "numTextPresetRepCumuSize";
			this.numTextPresetRepCumuSize.Size = new System.Drawing.Size(71, 22);
			this.numTextPresetRepCumuSize.TabIndex = 18;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(16, 357);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(205, 45);
			this.label4.TabIndex = 13;
			this.label4.Text = "Data Distribution Data Area Size (bytes)";
			// 
			// numTextPluOverSize
			// 
			this.numTextPluOverSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextPluOverSize.Location = new System.Drawing.Point(227, 142);
			this.numTextPluOverSize.Name = "numTextPluOverSize";
			this.numTextPluOverSize.Size = new System.Drawing.Size(71, 22);
			this.numTextPluOverSize.TabIndex = 12;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(16, 142);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(205, 40);
			this.label3.TabIndex = 11;
			this.label3.Text = "PLU Overwrite Area Size (bytes)";
			// 
			// numTextKeyLockStrSize
			// 
			this.numTextKeyLockStrSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextKeyLockStrSize.Location = new System.Drawing.Point(227, 62);
			this.numTextKeyLockStrSize.Name = "numTextKeyLockStrSize";
			this.numTextKeyLockStrSize.Size = new System.Drawing.Size(71, 22);
			this.numTextKeyLockStrSize.TabIndex = 10;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(16, 62);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(205, 40);
			this.label2.TabIndex = 9;
			this.label2.Text = "Key Lock Stroke Key Area Size (bytes)";
			// 
			// numTextKeyLockFunSize
			// 
			this.numTextKeyLockFunSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextKeyLockFunSize.Location = new System.Drawing.Point(227, 22);
			this.numTextKeyLockFunSize.Name = "numTextKeyLockFunSize";
			this.numTextKeyLockFunSize.Size = new System.Drawing.Size(71, 22);
			this.numTextKeyLockFunSize.TabIndex = 8;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label9.Location = new System.Drawing.Point(23, 486);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(150, 20);
			this.label9.TabIndex = 19;
			this.label9.Text = "Scale Model:";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(16, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(205, 40);
			this.label1.TabIndex = 7;
			this.label1.Text = "Key Lock Function Key Area Size (bytes)";
			// 
			// numTextKeyLockDisSize
			// 
			this.numTextKeyLockDisSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextKeyLockDisSize.Location = new System.Drawing.Point(227, 102);
			this.numTextKeyLockDisSize.Name = "numTextKeyLockDisSize";
			this.numTextKeyLockDisSize.Size = new System.Drawing.Size(71, 22);
			this.numTextKeyLockDisSize.TabIndex = 6;
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label10.Location = new System.Drawing.Point(16, 102);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(205, 40);
			this.label10.TabIndex = 5;
			this.label10.Text = "Key Lock Display Key Area Size (bytes)";
			// 
			// groupBox5
			// 
			this.groupBox5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox5.Controls.Add(this.numTextPresetRepWeeklySize);
			this.groupBox5.Controls.Add(this.label8);
			this.groupBox5.Controls.Add(this.numTextPresetRepDailySize);
			this.groupBox5.Controls.Add(this.label7);
			this.groupBox5.Controls.Add(this.numTextPresetRepCumuSize);
			this.groupBox5.Controls.Add(this.label5);
			this.groupBox5.Controls.Add(this.label6);
			this.groupBox5.Controls.Add(this.numTextDataStoTotalAddSize);
			this.groupBox5.Controls.Add(this.numTextTotalPriSetSize);
			this.groupBox5.Controls.Add(this.numTextDataDistDataSize);
			this.groupBox5.Controls.Add(this.numTextKeyLockDisSize);
			this.groupBox5.Controls.Add(this.label11);
			this.groupBox5.Controls.Add(this.label4);
			this.groupBox5.Controls.Add(this.label10);
			this.groupBox5.Controls.Add(this.numTextPluOverSize);
			this.groupBox5.Controls.Add(this.label3);
			this.groupBox5.Controls.Add(this.numTextKeyLockStrSize);
			this.groupBox5.Controls.Add(this.label2);
			this.groupBox5.Controls.Add(this.numTextKeyLockFunSize);
			this.groupBox5.Controls.Add(this.label1);
			this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox5.Location = new System.Drawing.Point(23, 19);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(327, 452);
			this.groupBox5.TabIndex = 18;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "General Settings";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label5.Location = new System.Drawing.Point(16, 312);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(205, 45);
			this.label5.TabIndex = 17;
			this.label5.Text = "Data Storage Total Add Area Size (bytes)";
			// 
			// numTextDataStoTotalAddSize
			// 
			this.numTextDataStoTotalAddSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextDataStoTotalAddSize.Location = new System.Drawing.Point(227, 312);
			this.numTextDataStoTotalAddSize.Name = "numTextDataStoTotalAddSize";
			this.numTextDataStoTotalAddSize.Size = new System.Drawing.Size(71, 22);
			this.numTextDataStoTotalAddSize.TabIndex = 14;
			// 
			// numTextTotalPriSetSize
			// 
			this.numTextTotalPriSetSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextTotalPriSetSize.Location = new System.Drawing.Point(227, 402);
			this.numTextTotalPriSetSize.Name = "numTextTotalPriSetSize";
			this.numTextTotalPriSetSize.Size = new System.Drawing.Size(71, 22);
			this.numTextTotalPriSetSize.TabIndex = 14;
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label11.Location = new System.Drawing.Point(16, 402);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(205, 45);
			this.label11.TabIndex = 13;
			this.label11.Text = "Total Print Setting Area Size (bytes)";
			// 
			// btnPresetReportWeekly
			// 
			this.btnPresetReportWeekly.BackImage = null;
			this.btnPresetReportWeekly.ButtonType = ButtonEx.ButtonTypes.PresetReportWeekly;
			this.btnPresetReportWeekly.Image = ((System.Drawing.Image)(resources.GetObject("btnPresetReportWeekly.Image")));
			this.btnPresetReportWeekly.Location = new System.Drawing.Point(167, 78);
			this.btnPresetReportWeekly.Name = "btnPresetReportWeekly";
			this.btnPresetReportWeekly.Size = new System.Drawing.Size(62, 30);
			this.btnPresetReportWeekly.TabIndex = 12;
			this.btnPresetReportWeekly.Text = "Preset Report:Weekly";
			this.btnPresetReportWeekly.UseVisualStyleBackColor = false;
			this.btnPresetReportWeekly.Click += new System.EventHandler(this.btnPresetReportWeekly_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.BackImage = null;
			this.buttonSave.ButtonType = ButtonEx.ButtonTypes.Save;
			this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
			this.buttonSave.Location = new System.Drawing.Point(512, 486);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(62, 30);
			this.buttonSave.TabIndex = 16;
			this.buttonSave.Text = "&Save";
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// btnPresetReportDaily
			// 
			this.btnPresetReportDaily.BackImage = null;
			this.btnPresetReportDaily.ButtonType = ButtonEx.ButtonTypes.PresetReportDaily;
			this.btnPresetReportDaily.Image = ((System.Drawing.Image)(resources.GetObject("btnPresetReportDaily.Image")));
			this.btnPresetReportDaily.Location = new System.Drawing.Point(167, 42);
			this.btnPresetReportDaily.Name = "btnPresetReportDaily";
			this.btnPresetReportDaily.Size = new System.Drawing.Size(62, 30);
			this.btnPresetReportDaily.TabIndex = 11;
			this.btnPresetReportDaily.Text = "Preset Report:Daily";
			this.btnPresetReportDaily.UseVisualStyleBackColor = false;
			this.btnPresetReportDaily.Click += new System.EventHandler(this.btnPresetReportDaily_Click);
			// 
			// btnPresetReportCum
			// 
			this.btnPresetReportCum.BackImage = null;
			this.btnPresetReportCum.ButtonType = ButtonEx.ButtonTypes.PresetReportCumulative;
			this.btnPresetReportCum.Image = ((System.Drawing.Image)(resources.GetObject("btnPresetReportCum.Image")));
			this.btnPresetReportCum.Location = new System.Drawing.Point(167, 114);
			this.btnPresetReportCum.Name = "btnPresetReportCum";
			this.btnPresetReportCum.Size = new System.Drawing.Size(62, 30);
			this.btnPresetReportCum.TabIndex = 10;
			this.btnPresetReportCum.Text = "Preset Report:Cumulative";
			this.btnPresetReportCum.UseVisualStyleBackColor = false;
			this.btnPresetReportCum.Click += new System.EventHandler(this.btnPresetReportCum_Click);
			// 
			// btnDataDisMachine
			// 
			this.btnDataDisMachine.BackImage = null;
			this.btnDataDisMachine.ButtonType = ButtonEx.ButtonTypes.DataDistributionMachine;
			this.btnDataDisMachine.Image = ((System.Drawing.Image)(resources.GetObject("btnDataDisMachine.Image")));
			this.btnDataDisMachine.Location = new System.Drawing.Point(167, 222);
			this.btnDataDisMachine.Name = "btnDataDisMachine";
			this.btnDataDisMachine.Size = new System.Drawing.Size(62, 30);
			this.btnDataDisMachine.TabIndex = 9;
			this.btnDataDisMachine.Text = "Data Distribution:Machine";
			this.btnDataDisMachine.UseVisualStyleBackColor = false;
			this.btnDataDisMachine.Click += new System.EventHandler(this.btnDataDisMachine_Click);
			// 
			// btnDataDisData
			// 
			this.btnDataDisData.BackImage = null;
			this.btnDataDisData.ButtonType = ButtonEx.ButtonTypes.DataDistributionData;
			this.btnDataDisData.Image = ((System.Drawing.Image)(resources.GetObject("btnDataDisData.Image")));
			this.btnDataDisData.Location = new System.Drawing.Point(167, 186);
			this.btnDataDisData.Name = "btnDataDisData";
			this.btnDataDisData.Size = new System.Drawing.Size(62, 30);
			this.btnDataDisData.TabIndex = 8;
			this.btnDataDisData.Text = "Data Distribution:Data";
			this.btnDataDisData.UseVisualStyleBackColor = false;
			this.btnDataDisData.Click += new System.EventHandler(this.btnDataDisData_Click);
			// 
			// btnPlu
			// 
			this.btnPlu.BackImage = null;
			this.btnPlu.ButtonType = ButtonEx.ButtonTypes.PluOverwrite;
			this.btnPlu.Image = ((System.Drawing.Image)(resources.GetObject("btnPlu.Image")));
			this.btnPlu.Location = new System.Drawing.Point(40, 294);
			this.btnPlu.Name = "btnPlu";
			this.btnPlu.Size = new System.Drawing.Size(62, 30);
			this.btnPlu.TabIndex = 7;
			this.btnPlu.Text = "PLU Overwrite";
			this.btnPlu.UseVisualStyleBackColor = false;
			this.btnPlu.Click += new System.EventHandler(this.btnPlu_Click);
			// 
			// buttonCommsDataSetupAdjust
			// 
			this.buttonCommsDataSetupAdjust.BackImage = null;
			this.buttonCommsDataSetupAdjust.ButtonType = ButtonEx.ButtonTypes.CommsDataSetup;
			this.buttonCommsDataSetupAdjust.Image = ((System.Drawing.Image)(resources.GetObject("buttonCommsDataSetupAdjust.Image")));
			this.buttonCommsDataSetupAdjust.Location = new System.Drawing.Point(40, 42);
			this.buttonCommsDataSetupAdjust.Name = "buttonCommsDataSetupAdjust";
			this.buttonCommsDataSetupAdjust.Size = new System.Drawing.Size(62, 30);
			this.buttonCommsDataSetupAdjust.TabIndex = 4;
			this.buttonCommsDataSetupAdjust.Text = "Comms Data Setup (Adjust)";
			this.buttonCommsDataSetupAdjust.UseVisualStyleBackColor = false;
			this.buttonCommsDataSetupAdjust.Click += new System.EventHandler(this.buttonCommsDataSetupAdjust_Click);
			// 
			// btnSetupSettingAdjust
			// 
			this.btnSetupSettingAdjust.BackImage = null;
			this.btnSetupSettingAdjust.ButtonType = ButtonEx.ButtonTypes.FieldSettings;
			this.btnSetupSettingAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSetupSettingAdjust.Image = ((System.Drawing.Image)(resources.GetObject("btnSetupSettingAdjust.Image")));
			this.btnSetupSettingAdjust.Location = new System.Drawing.Point(40, 114);
			this.btnSetupSettingAdjust.Name = "btnSetupSettingAdjust";
			this.btnSetupSettingAdjust.Size = new System.Drawing.Size(62, 30);
			this.btnSetupSettingAdjust.TabIndex = 6;
			this.btnSetupSettingAdjust.Text = "General Fields (Adjust)";
			this.btnSetupSettingAdjust.UseVisualStyleBackColor = false;
			this.btnSetupSettingAdjust.Click += new System.EventHandler(this.btnSetupSettingAdjust_Click);
			// 
			// btnKeyLockDisplay
			// 
			this.btnKeyLockDisplay.BackImage = null;
			this.btnKeyLockDisplay.ButtonType = ButtonEx.ButtonTypes.KeyLockDisplay;
			this.btnKeyLockDisplay.Image = ((System.Drawing.Image)(resources.GetObject("btnKeyLockDisplay.Image")));
			this.btnKeyLockDisplay.Location = new System.Drawing.Point(40, 258);
			this.btnKeyLockDisplay.Name = "btnKeyLockDisplay";
			this.btnKeyLockDisplay.Size = new System.Drawing.Size(62, 30);
			this.btnKeyLockDisplay.TabIndex = 1;
			this.btnKeyLockDisplay.Text = "Key Lock:Display Key";
			this.btnKeyLockDisplay.UseVisualStyleBackColor = false;
			this.btnKeyLockDisplay.Click += new System.EventHandler(this.btnKeyLockDisplay_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.BackImage = null;
			this.buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
			this.buttonClose.Location = new System.Drawing.Point(580, 486);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(62, 30);
			this.buttonClose.TabIndex = 17;
			this.buttonClose.Text = "&Close";
			this.buttonClose.UseVisualStyleBackColor = false;
			// 
			// buttonSave2File
			// 
			this.buttonSave2File.BackImage = null;
			this.buttonSave2File.ButtonType = ButtonEx.ButtonTypes.SaveToFile;
			this.buttonSave2File.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave2File.Image")));
			this.buttonSave2File.Location = new System.Drawing.Point(40, 37);
			this.buttonSave2File.Name = "buttonSave2File";
			this.buttonSave2File.Size = new System.Drawing.Size(62, 30);
			this.buttonSave2File.TabIndex = 4;
			this.buttonSave2File.Text = "&Save Config to File...";
			this.buttonSave2File.UseVisualStyleBackColor = false;
			this.buttonSave2File.Click += new System.EventHandler(this.buttonSave2File_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox4.Controls.Add(this.buttonSave2File);
			this.groupBox4.Controls.Add(this.buttonDumpConfig);
			this.groupBox4.Controls.Add(this.buttonLoadFromFile);
			this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox4.Location = new System.Drawing.Point(375, 379);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(267, 92);
			this.groupBox4.TabIndex = 15;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "File Maintenance";
			// 
			// buttonDumpConfig
			// 
			this.buttonDumpConfig.BackImage = null;
			this.buttonDumpConfig.ButtonType = ButtonEx.ButtonTypes.DumpToText;
			this.buttonDumpConfig.Image = ((System.Drawing.Image)(resources.GetObject("buttonDumpConfig.Image")));
			this.buttonDumpConfig.Location = new System.Drawing.Point(176, 37);
			this.buttonDumpConfig.Name = "buttonDumpConfig";
			this.buttonDumpConfig.Size = new System.Drawing.Size(62, 30);
			this.buttonDumpConfig.TabIndex = 3;
			this.buttonDumpConfig.Text = "&Dump Config to Text...";
			this.buttonDumpConfig.UseVisualStyleBackColor = false;
			this.buttonDumpConfig.Click += new System.EventHandler(this.buttonDumpConfig_Click);
			// 
			// buttonLoadFromFile
			// 
			this.buttonLoadFromFile.BackImage = null;
			this.buttonLoadFromFile.ButtonType = ButtonEx.ButtonTypes.LoadFromFile;
			this.buttonLoadFromFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonLoadFromFile.Image")));
			this.buttonLoadFromFile.Location = new System.Drawing.Point(108, 37);
			this.buttonLoadFromFile.Name = "buttonLoadFromFile";
			this.buttonLoadFromFile.Size = new System.Drawing.Size(62, 30);
			this.buttonLoadFromFile.TabIndex = 5;
			this.buttonLoadFromFile.Text = "&Load From Config File...";
			this.buttonLoadFromFile.UseVisualStyleBackColor = false;
			this.buttonLoadFromFile.Click += new System.EventHandler(this.buttonLoadFromFile_Click);
			// 
			// btnKeyLockStorke
			// 
			this.btnKeyLockStorke.BackImage = null;
			this.btnKeyLockStorke.ButtonType = ButtonEx.ButtonTypes.KeyLockStroke;
			this.btnKeyLockStorke.Image = ((System.Drawing.Image)(resources.GetObject("btnKeyLockStorke.Image")));
			this.btnKeyLockStorke.Location = new System.Drawing.Point(40, 222);
			this.btnKeyLockStorke.Name = "btnKeyLockStorke";
			this.btnKeyLockStorke.Size = new System.Drawing.Size(62, 30);
			this.btnKeyLockStorke.TabIndex = 3;
			this.btnKeyLockStorke.Text = "Key Lock:Stroke Key";
			this.btnKeyLockStorke.UseVisualStyleBackColor = false;
			this.btnKeyLockStorke.Click += new System.EventHandler(this.btnKeyLockStorke_Click);
			// 
			// btnKeyLockFunc
			// 
			this.btnKeyLockFunc.BackImage = null;
			this.btnKeyLockFunc.ButtonType = ButtonEx.ButtonTypes.KeyLockFunction;
			this.btnKeyLockFunc.Image = ((System.Drawing.Image)(resources.GetObject("btnKeyLockFunc.Image")));
			this.btnKeyLockFunc.Location = new System.Drawing.Point(40, 186);
			this.btnKeyLockFunc.Name = "btnKeyLockFunc";
			this.btnKeyLockFunc.Size = new System.Drawing.Size(62, 30);
			this.btnKeyLockFunc.TabIndex = 2;
			this.btnKeyLockFunc.Text = "Key Lock:Function Key";
			this.btnKeyLockFunc.UseVisualStyleBackColor = false;
			this.btnKeyLockFunc.Click += new System.EventHandler(this.btnKeyLockFunc_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox2.Controls.Add(this.btnPresetReportWeekly);
			this.groupBox2.Controls.Add(this.btnPresetReportDaily);
			this.groupBox2.Controls.Add(this.btnPresetReportCum);
			this.groupBox2.Controls.Add(this.btnTotalPrintSetting);
			this.groupBox2.Controls.Add(this.btnDataDisMachine);
			this.groupBox2.Controls.Add(this.btnDataStoTotalAdd);
			this.groupBox2.Controls.Add(this.btnDataDisData);
			this.groupBox2.Controls.Add(this.btnPlu);
			this.groupBox2.Controls.Add(this.buttonCommsDataSetupSystem);
			this.groupBox2.Controls.Add(this.buttonCommsDataSetupAdjust);
			this.groupBox2.Controls.Add(this.btnSetupSettingSystem);
			this.groupBox2.Controls.Add(this.btnSetupSettingAdjust);
			this.groupBox2.Controls.Add(this.btnKeyLockDisplay);
			this.groupBox2.Controls.Add(this.btnKeyLockFunc);
			this.groupBox2.Controls.Add(this.btnKeyLockStorke);
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox2.Location = new System.Drawing.Point(375, 19);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(267, 354);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Scale Configuration Data";
			// 
			// btnTotalPrintSetting
			// 
			this.btnTotalPrintSetting.BackImage = null;
			this.btnTotalPrintSetting.ButtonType = ButtonEx.ButtonTypes.DataDistributionMachine;
			this.btnTotalPrintSetting.Image = ((System.Drawing.Image)(resources.GetObject("btnTotalPrintSetting.Image")));
			this.btnTotalPrintSetting.Location = new System.Drawing.Point(167, 258);
			this.btnTotalPrintSetting.Name = "btnTotalPrintSetting";
			this.btnTotalPrintSetting.Size = new System.Drawing.Size(62, 30);
			this.btnTotalPrintSetting.TabIndex = 9;
			this.btnTotalPrintSetting.Text = "Total Print Setting";
			this.btnTotalPrintSetting.UseVisualStyleBackColor = false;
			this.btnTotalPrintSetting.Click += new System.EventHandler(this.btnTotalPrintSetting_Click);
			// 
			// btnDataStoTotalAdd
			// 
			this.btnDataStoTotalAdd.BackImage = null;
			this.btnDataStoTotalAdd.ButtonType = ButtonEx.ButtonTypes.DataDistributionData;
			this.btnDataStoTotalAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnDataStoTotalAdd.Image")));
			this.btnDataStoTotalAdd.Location = new System.Drawing.Point(167, 150);
			this.btnDataStoTotalAdd.Name = "btnDataStoTotalAdd";
			this.btnDataStoTotalAdd.Size = new System.Drawing.Size(62, 30);
			this.btnDataStoTotalAdd.TabIndex = 8;
			this.btnDataStoTotalAdd.Text = "Data Storage Total Add";
			this.btnDataStoTotalAdd.UseVisualStyleBackColor = false;
			this.btnDataStoTotalAdd.Click += new System.EventHandler(this.btnDataStoTotalAdd_Click);
			// 
			// buttonCommsDataSetupSystem
			// 
			this.buttonCommsDataSetupSystem.BackImage = null;
			this.buttonCommsDataSetupSystem.ButtonType = ButtonEx.ButtonTypes.CommsDataSetup;
			this.buttonCommsDataSetupSystem.Image = ((System.Drawing.Image)(resources.GetObject("buttonCommsDataSetupSystem.Image")));
			this.buttonCommsDataSetupSystem.Location = new System.Drawing.Point(40, 78);
			this.buttonCommsDataSetupSystem.Name = "buttonCommsDataSetupSystem";
			this.buttonCommsDataSetupSystem.Size = new System.Drawing.Size(62, 30);
			this.buttonCommsDataSetupSystem.TabIndex = 4;
			this.buttonCommsDataSetupSystem.Text = "Comms Data Setup (System)";
			this.buttonCommsDataSetupSystem.UseVisualStyleBackColor = false;
			this.buttonCommsDataSetupSystem.Click += new System.EventHandler(this.buttonCommsDataSetupSystem_Click);
			// 
			// btnSetupSettingSystem
			// 
			this.btnSetupSettingSystem.BackImage = null;
			this.btnSetupSettingSystem.ButtonType = ButtonEx.ButtonTypes.FieldSettings;
			this.btnSetupSettingSystem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSetupSettingSystem.Image = ((System.Drawing.Image)(resources.GetObject("btnSetupSettingSystem.Image")));
			this.btnSetupSettingSystem.Location = new System.Drawing.Point(40, 150);
			this.btnSetupSettingSystem.Name = "btnSetupSettingSystem";
			this.btnSetupSettingSystem.Size = new System.Drawing.Size(62, 30);
			this.btnSetupSettingSystem.TabIndex = 6;
			this.btnSetupSettingSystem.Text = "General Fields (System)";
			this.btnSetupSettingSystem.UseVisualStyleBackColor = false;
			this.btnSetupSettingSystem.Click += new System.EventHandler(this.btnSetupSettingSystem_Click);
			// 
			// EditNet4ConfigSetup
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(665, 529);
			this.Controls.Add(this.labelScaleModel);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditNet4ConfigSetup";
			this.ShowInTaskbar = false;
			this.Text = "Edit Net4 Config Setup";
			this.Load += new System.EventHandler(this.EditNet4ConfigSetup_Load);
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
