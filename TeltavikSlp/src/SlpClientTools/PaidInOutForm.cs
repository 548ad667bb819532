using System;
using System.Collections;
using System.IO;

using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Paid in / paid out report, opened from ReportSelect: the production log of one day, for
	/// one scale or all, one sheet a scale (PaidInOutGenerator): the report's heading lines,
	/// the operator lines and the item and value pairs of the sheet. Export writes the
	/// generator's export list, the field names first.
	/// </summary>
	public class PaidInOutForm : ReportFormBase
	{
		/// <summary>The export list of the last run (field names, then one line a scale)</summary>
		private ArrayList m_aExportList = new ArrayList();

		public PaidInOutForm()
			: base("PAID IN/OUT REPORT", false, false)
		{
		}

		/// <summary>
		/// The sheets have no total row.
		/// </summary>
		protected override bool HasTotalRow
		{
			get { return false; }
		}

		protected override ReportBuilder CreateReport(string sXmlFile)
		{
			PaidInOutGenerator generator = new PaidInOutGenerator(m_SlpClient);
			generator.StartDate = datePickerFrom.Value.Date;
			generator.ScaleId = ScaleId;

			ArrayList aExportList, aScaleIds, aOptNames, aOptNos;
			ArrayList aSheets = generator.GetProdReportData(out aExportList, out aScaleIds, out aOptNames, out aOptNos);
			m_aExportList = aExportList ?? new ArrayList();

			m_aFieldNameList = new ArrayList(new string[] { string.Empty, string.Empty, string.Empty, string.Empty });
			m_aTotalRecords = new ArrayList();
			for (int i = 0; i < aSheets.Count; i++)
			{
				generator.strScaleName = GetScaleName(Convert.ToInt32(aScaleIds[i]));
				foreach (string sLine in generator.GetDisplayHeader())
				{
					if (sLine.Length > 0)
						m_aTotalRecords.Add(new ArrayList(new string[] { sLine, string.Empty, string.Empty, string.Empty }));
				}
				// The operator's name and number lines come one a scale when printed.
				if (aOptNames.Count == aSheets.Count)
					m_aTotalRecords.Add(new ArrayList(new string[] { Convert.ToString(aOptNames[i]), string.Empty, string.Empty, string.Empty }));
				if (aOptNos.Count == aSheets.Count)
					m_aTotalRecords.Add(new ArrayList(new string[] { Convert.ToString(aOptNos[i]), string.Empty, string.Empty, string.Empty }));
				foreach (ArrayList aLine in (ArrayList)aSheets[i])
				{
					ArrayList row = new ArrayList();
					foreach (object oCell in aLine)
					{
						// "--" marks a ruled line of the sheet; it prints as an empty line.
						string sCell = Convert.ToString(oCell);
						row.Add(sCell == "--" ? string.Empty : sCell);
					}
					m_aTotalRecords.Add(row);
				}
			}
			return null;
		}

		protected override void WriteExport(TextWriter writer)
		{
			WriteCsv(writer, null, m_aExportList);
		}
	}
}
