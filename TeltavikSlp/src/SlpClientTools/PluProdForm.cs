using System;
using System.Collections;

using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// PLU production total report, opened from ReportSelect: the PLU production records of the
	/// date range, scale and scale group (production, sales or both), one row for each PLU with
	/// its description and the price master fields, sorted by the chosen field (PluProd,
	/// PluProdReportBuilder). The IPEM ZHK customer gets the production transaction data
	/// instead, as the builder does.
	/// </summary>
	public class PluProdForm : ReportFormBase
	{
		/// <summary>Column of the PLU number in a PLU production record</summary>
		private const int FIELD_PLU = 3;
		/// <summary>Column of the PLU number in a production transaction record</summary>
		private const int FIELD_TRAN_PLU = 4;

		private ComboBoxEx comboType;

		public PluProdForm()
			: base("PLU Totals", true)
		{
			// 0 production and sales, 1 production only, 2 sales only (PluProd.nProdorSales).
			comboType = NewCombo("comboType");
			comboType.Items.Add(ResourceManage.GetString("Production and Sales Totals"));
			comboType.Items.Add(ResourceManage.GetString("Production Totals only"));
			comboType.Items.Add(ResourceManage.GetString("Sales Totals only"));
			comboType.SelectedIndex = 0;
			if (!SlpUtils.IsIPEMZHK)
			{
				AddConditionRow("Type:", comboType);
				AddSortBy(theApp.theSetup.m_SlpSetupProdReport.GetPluProdFieldsWithExtension().m_aFields, FIELD_PLU);
			}
			else
			{
				AddSortBy(theApp.theSetup.m_SlpSetupProdTransaction.m_aTransactionProdFields.m_aFields, FIELD_TRAN_PLU);
			}
		}

		protected override string[] ExtraConditions()
		{
			if (SlpUtils.IsIPEMZHK)
				return new string[0];
			return new string[] { ResourceManage.GetString("Type:") + comboType.Text };
		}

		protected override ReportBuilder CreateReport(string sXmlFile)
		{
			PluProd total = new PluProd(m_SlpClient, SlpUtils.IsIPEMZHK);
			SetConditions(total);
			total.orderField = OrderField;
			total.nProdorSales = Math.Max(0, comboType.SelectedIndex);
			// The price master fields (902 to 905) read the second to fifth price tables.
			total.m_PriceMasterTableList.Add(m_SlpClient.GetTable(SlpDataTableId.PRICE2));
			total.m_PriceMasterTableList.Add(m_SlpClient.GetTable(SlpDataTableId.PRICE3));
			total.m_PriceMasterTableList.Add(m_SlpClient.GetTable(SlpDataTableId.PRICE4));
			total.m_PriceMasterTableList.Add(m_SlpClient.GetTable(SlpDataTableId.PRICE5));
			m_aTotalRecords = total.GetProdReportData();
			m_aFieldNameList = total.GetDisplayProdReportFieldNames();
			PluProdReportBuilder.m_bLandscapeFlag = previewControl1.m_bPageSetting;
			return new PluProdReportBuilder(sXmlFile, m_sCondition);
		}
	}
}
