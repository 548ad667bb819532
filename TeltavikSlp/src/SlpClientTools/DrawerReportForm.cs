using System;
using System.Collections;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Drawer open report, opened from ReportSelect: each opening of a cash drawer in the date
	/// range, scale and scale group, in time order, with the number of openings on the total
	/// row (DrawerOpenReportBuilder). The columns follow the builder: the drawer (after the
	/// scale it belongs to) first, then the other fields, the time after its date, the
	/// operator last.
	/// </summary>
	public class DrawerReportForm : ReportFormBase
	{
		public DrawerReportForm()
			: base("Drawer Open Report", true)
		{
		}

		protected override ReportBuilder CreateReport(string sXmlFile)
		{
			DrawerOpen total = new DrawerOpen(m_SlpClient, this);
			SetConditions(total);
			m_aTotalRecords = total.GetProdReportData();
			m_aFieldNameList = total.GetDisplayProdReportFieldNames();
			return new DrawerOpenReportBuilder(sXmlFile, m_sCondition);
		}

		/// <summary>
		/// The drawer open records (SlpProdTableId.DRAWER_OPEN): columns DrawerReportField
		/// (0 operator, 1 drawer, 2 date and time, 3 customer name) and 4 the scale.
		/// </summary>
		private class DrawerOpen : BaseGenerator
		{
			private const int COL_SCALE = 4;

			private DrawerReportForm m_Form;

			public DrawerOpen(SlpClient slp_client, DrawerReportForm form)
				: base(slp_client)
			{
				m_Form = form;
				InitReportFileds(theApp.theSetup.m_SlpSetupProdReport.m_aDrawerReportFields.m_aFields);
			}

			/// <summary>
			/// The printed fields in the builder's order: the drawer first, the operator last,
			/// each other field put in second place.
			/// </summary>
			protected override void InitReportFileds(ArrayList aReportFileds)
			{
				m_aFields = new ArrayList();
				bFirstColumnIsCalColumn = false;
				foreach (SlpField field in aReportFileds)
				{
					if (!field.m_bIsPrint)
						continue;
					if (field.m_nId == (int)DrawerReportField.Operator)
						m_aFields.Add(field);
					else if (field.m_nId == (int)DrawerReportField.Drawer)
						m_aFields.Insert(0, field);
					else
						m_aFields.Insert(Math.Min(1, m_aFields.Count), field);
				}
			}

			protected override void GetSourceList()
			{
				dateColId = (int)DrawerReportField.Time;
				scaleColId = COL_SCALE;
				pluColId = -1;
				GetRecordsOfDays(SlpProdTableId.DRAWER_OPEN);
			}

			protected override ArrayList GetTotalRecords(ArrayList array_list)
			{
				array_list.Sort(new TimeComparer());
				return array_list;
			}

			public override ArrayList GetDisplayProdReportFieldNames()
			{
				ArrayList names = new ArrayList();
				foreach (SlpField field in m_aFields)
				{
					if (field.m_nId == (int)DrawerReportField.Drawer)
						names.Add(ResourceManage.GetString("Scale"));
					else if (field.m_nId == (int)DrawerReportField.Time)
						names.Add(ResourceManage.GetString("Date"));
					names.Add(field.m_sName);
				}
				return names;
			}

			protected override ArrayList GetDisplayRecords(ArrayList array_list)
			{
				ArrayList rows = new ArrayList();
				foreach (ArrayList record in array_list)
				{
					ArrayList row = new ArrayList();
					foreach (SlpField field in m_aFields)
					{
						object oValue = (field.m_nId >= 0 && field.m_nId < record.Count) ? record[field.m_nId] : null;
						if (field.m_nId == (int)DrawerReportField.Drawer)
						{
							int nScaleId = COL_SCALE < record.Count ? Convert.ToInt32(record[COL_SCALE]) : -1;
							row.Add(m_Form.GetScaleName(nScaleId));
							row.Add(Convert.ToString(oValue));
						}
						else if (field.m_nId == (int)DrawerReportField.Time)
						{
							DateTime dt = (oValue is DateTime) ? (DateTime)oValue : Convert.ToDateTime(oValue);
							row.Add(dt.ToShortDateString());
							row.Add(dt.ToString("HH:mm:ss"));
						}
						else
						{
							row.Add(Convert.ToString(oValue));
						}
					}
					rows.Add(row);
				}
				return rows;
			}

			/// <summary>
			/// "Total" and the number of openings under the drawer.
			/// </summary>
			protected override void CalculateProdReportSummary(ArrayList data_list)
			{
				if (data_list.Count <= 0 || m_aFields.Count == 0)
					return;
				ArrayList total = new ArrayList();
				int nCells = ((ArrayList)data_list[0]).Count;
				total.Add(ResourceManage.GetString("Total"));
				total.Add(data_list.Count);
				while (total.Count < nCells)
					total.Add(string.Empty);
				data_list.Add(total);
			}

			/// <summary>
			/// The cells are text already.
			/// </summary>
			protected override void FormatProdReportLines(ArrayList source_list)
			{
			}

			/// <summary>
			/// Orders records by the time of the opening.
			/// </summary>
			private class TimeComparer : IComparer
			{
				public int Compare(object x, object y)
				{
					return Time(x).CompareTo(Time(y));
				}

				private static DateTime Time(object record)
				{
					ArrayList list = (ArrayList)record;
					int nCol = (int)DrawerReportField.Time;
					return (nCol < list.Count && list[nCol] is DateTime) ? (DateTime)list[nCol] : DateTime.MinValue;
				}
			}
		}
	}
}
