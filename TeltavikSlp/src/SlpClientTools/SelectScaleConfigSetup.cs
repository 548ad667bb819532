using System;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The scale configuration setups: one row a configuration, with whether the site has scales
	/// that use it, opening its editor. The NET4-family models (WM-AI, UNI-9, UNI-8, UNI-10,
	/// WM-Micro) are set up in EditNet4ConfigSetup and UNI-7 (also as UNI-3) in
	/// EditUni7ConfigSetup, which lock and store their setups themselves. The cassette fields and
	/// the cassette comms data belong to the scale configuration setup (SlpSetupType
	/// ScaleConfig); this dialog locks it, has EditCassetteFields or CassetteCommsDataSetup edit
	/// it, puts it back when they changed it and releases it.
	/// </summary>
	public class SelectScaleConfigSetup : SelectionListFormBase
	{
		/// <summary>The configurations listed, one a row</summary>
		private enum ConfigRow
		{
			WmAi,
			Uni9,
			Uni8,
			Uni10,
			WmMicro,
			Uni7,
			Uni7AsUni3,
			CassetteFields,
			CassetteComms
		}

		/// <summary>The model of each NET4 and UNI-7 row, in ConfigRow order</summary>
		private static readonly SlpScaleModel[] s_aRowModels =
		{
			SlpScaleModel.SLP_SM_WMAI, SlpScaleModel.UNI9, SlpScaleModel.SLP_SM_UNI8, SlpScaleModel.SLP_SM_UNI10,
			SlpScaleModel.SLP_SM_WMMICRO, SlpScaleModel.UNI7, SlpScaleModel.UNI7
		};

		/// <summary>The site's scales as read when the dialog opened</summary>
		private SlpScaleSettings m_Scales;

		public SelectScaleConfigSetup()
			: base(4, 418, 330, SelectionListMode.Edit)
		{
			AddColumn(70, "Configuration");
			AddColumn(27, "In Use");
			this.selectionList.IsShowRecordCount = false;
			this.Text = SlpUtils.GetSlpSetupTypeName(SlpSetupType.ScaleConfig);
			this.Load += new EventHandler(this.SelectScaleConfigSetup_Load);
		}

		private void SelectScaleConfigSetup_Load(object sender, EventArgs e)
		{
			object obj;
			m_Scales = (m_SlpClient.GetSetupObject(SlpSetupType.ScaleSettings, false, out obj) == SlpErrCode.ERR_NONE)
				? obj as SlpScaleSettings : null;
			if (m_Scales == null)
			{
				m_Scales = new SlpScaleSettings();
			}
			ShowItems();
		}

		private static string RowName(ConfigRow nRow)
		{
			switch (nRow)
			{
				case ConfigRow.Uni7AsUni3:
					return SlpUtils.GetScaleModelName(SlpScaleModel.UNI7) + " (" + ResourceManage.GetString("UNI3") + ")";
				case ConfigRow.CassetteFields:
					return ResourceManage.GetString("Cassette Fields");
				case ConfigRow.CassetteComms:
					return ResourceManage.GetString("Cassette Comms Data");
				default:
					return SlpUtils.GetScaleModelName(s_aRowModels[(int)nRow]);
			}
		}

		/// <summary>True when the site has a scale of the row's model (for UNI-7: used as UNI-3 or not).</summary>
		private bool IsInUse(ConfigRow nRow)
		{
			foreach (SlpScaleDef scale in m_Scales.m_aScaleDefs)
			{
				if (nRow == ConfigRow.Uni7 || nRow == ConfigRow.Uni7AsUni3)
				{
					if (scale.m_nModel == SlpScaleModel.UNI7 && scale.m_bUNI_3 == (nRow == ConfigRow.Uni7AsUni3))
					{
						return true;
					}
				}
				else if (nRow < ConfigRow.CassetteFields && scale.m_nModel == s_aRowModels[(int)nRow])
				{
					return true;
				}
			}
			return false;
		}

		protected override bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			if (nIdx > (int)ConfigRow.CassetteComms)
			{
				return false;
			}
			ConfigRow nRow = (ConfigRow)nIdx;
			aStrings[0] = RowName(nRow);
			aStrings[1] = (nRow >= ConfigRow.CassetteFields) ? string.Empty : SlpUtils.GetYesNoString(IsInUse(nRow));
			listViewItemTag = nRow;
			return true;
		}

		protected override bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx > (int)ConfigRow.CassetteComms)
			{
				return false;
			}
			ConfigRow nRow = (ConfigRow)nIdx;
			bIsNew = false;
			if (nRow == ConfigRow.Uni7 || nRow == ConfigRow.Uni7AsUni3)
			{
				using (EditUni7ConfigSetup dlg = new EditUni7ConfigSetup())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_ScaleModel = SlpScaleModel.UNI7;
					dlg.m_bIsUserForUni3 = (nRow == ConfigRow.Uni7AsUni3);
					dlg.ShowDialog(this);
				}
				return true;
			}
			if (nRow < ConfigRow.CassetteFields)
			{
				using (EditNet4ConfigSetup dlg = new EditNet4ConfigSetup())
				{
					dlg.m_SlpClient = m_SlpClient;
					dlg.m_ScaleModel = s_aRowModels[(int)nRow];
					dlg.ShowDialog(this);
				}
				return true;
			}
			return EditCassetteConfig(nRow);
		}

		/// <summary>
		/// Locks the scale configuration setup, has the cassette editor edit its (first) entry,
		/// puts it back when it was changed and releases it.
		/// </summary>
		private bool EditCassetteConfig(ConfigRow nRow)
		{
			object obj;
			SlpErrCode nErr = m_SlpClient.GetSetupObject(SlpSetupType.ScaleConfig, true, out obj);
			if (nErr != SlpErrCode.ERR_NONE)
			{
				MessageBox.Show(this, m_SlpClient.GetErrorMessage(nErr), this.Text);
				return false;
			}
			bool bIsModified = false;
			try
			{
				SlpSetupScaleConfigList aConfigs = (SlpSetupScaleConfigList)obj;
				if (aConfigs.m_aScaleConfigSetups.Count == 0)
				{
					aConfigs.m_aScaleConfigSetups.Add(new SlpSetupScaleConfig());
				}
				SlpSetupScaleConfig config = (SlpSetupScaleConfig)aConfigs.m_aScaleConfigSetups[0];
				if (nRow == ConfigRow.CassetteFields)
				{
					using (EditCassetteFields dlg = new EditCassetteFields())
					{
						dlg.m_SlpClient = m_SlpClient;
						dlg.m_aFields = config.m_aCassetteFields.m_aFields;
						dlg.m_nSetupType = SlpSetupType.ScaleConfig;
						dlg.ShowDialog(this);
						bIsModified = dlg.m_bIsModified;
					}
				}
				else
				{
					using (CassetteCommsDataSetup dlg = new CassetteCommsDataSetup())
					{
						dlg.m_ScaleConfigSetup = config;
						dlg.ShowDialog(this);
						bIsModified = dlg.m_bIsModified;
					}
				}
				if (bIsModified)
				{
					m_SlpClient.PutSetupObject(SlpSetupType.ScaleConfig, aConfigs);
				}
			}
			finally
			{
				m_SlpClient.LockSetupObject(SlpSetupType.ScaleConfig, false);
			}
			return bIsModified;
		}
	}
}
