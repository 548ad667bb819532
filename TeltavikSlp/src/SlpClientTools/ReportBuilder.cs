using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;

using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Lays out a list report: the subclass chooses its fields (InitReportBuilderTitle), the
	/// relative width and alignment of each column (colWidthList, colAlignList), the title and
	/// the print condition; Write then stores the column names and the rows a generator made
	/// in the report file named at construction, from which PreviewControl prints.
	/// </summary>
	public class ReportBuilder
	{
		/// <summary>
		/// Width given to a column the subclass set no width for.
		/// </summary>
		private const int DEFAULT_COL_WIDTH = 10;

		/// <summary>
		/// The report file Write creates.
		/// </summary>
		protected string m_sXmlName;

		/// <summary>
		/// Title printed on top of each page.
		/// </summary>
		protected string reportTitle = string.Empty;

		/// <summary>
		/// Condition lines printed under the title; a tab or a line break starts a new line.
		/// </summary>
		protected string printCondition = string.Empty;

		/// <summary>
		/// Height of a body line in points (as text; empty for the default), written to the
		/// report file; PreviewControl prints the rows at that size.
		/// </summary>
		protected string bodyEachLineHeight = string.Empty;

		/// <summary>
		/// Relative width of each column (ints), in column order.
		/// </summary>
		protected ArrayList colWidthList = new ArrayList();

		/// <summary>
		/// Alignment of each column (StringAlignment), in column order.
		/// </summary>
		protected ArrayList colAlignList = new ArrayList();

		/// <summary>
		/// The report's fields (SlpField) in column order.
		/// </summary>
		protected ArrayList m_aFields = new ArrayList();

		/// <param name="xml_name">Path of the report file Write creates.</param>
		public ReportBuilder(string xml_name)
		{
			m_sXmlName = xml_name;
		}

		/// <summary>
		/// Default column set-up: the printed fields in print order, each as wide as its edit
		/// width and aligned right; when the first is a calculated field a 15-wide column goes
		/// first for the total row's label. Errors leave the columns made so far.
		/// </summary>
		protected virtual void InitReportBuilderTitle(ArrayList aReportFileds)
		{
			try
			{
				foreach (SlpField field in aReportFileds)
				{
					if (field.m_bIsPrint)
						m_aFields.Add(field);
				}
				m_aFields.Sort(new ProdReportFieldComparer());

				if (m_aFields.Count > 0 && ((SlpField)m_aFields[0]).m_bIsEdit)
				{
					colWidthList.Add(15);
					colAlignList.Add(StringAlignment.Far);
				}
				foreach (SlpField field in m_aFields)
				{
					colWidthList.Add(field.m_nEditWidth);
					colAlignList.Add(StringAlignment.Far);
				}
			}
			catch (Exception)
			{
				// A field list that can't be read leaves the columns made so far.
			}
		}

		/// <summary>
		/// Writes the report file: title, condition, one column for each name (with its width
		/// and alignment) and the rows, each cell as text. A folder missing on the path is made.
		/// </summary>
		/// <param name="aFieldNames">Column names (what the generator's GetDisplay...FieldNames gave).</param>
		/// <param name="aRecords">Rows (ArrayLists of cells) the generator made.</param>
		public void Write(ArrayList aFieldNames, ArrayList aRecords)
		{
			string sFolder = Path.GetDirectoryName(Path.GetFullPath(m_sXmlName));
			if (!string.IsNullOrEmpty(sFolder))
				Directory.CreateDirectory(sFolder);

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = new UTF8Encoding(false);
			using (XmlWriter writer = XmlWriter.Create(m_sXmlName, settings))
			{
				writer.WriteStartElement("Report");
				writer.WriteAttributeString("Title", reportTitle ?? string.Empty);
				writer.WriteAttributeString("Condition", printCondition ?? string.Empty);
				if (!string.IsNullOrEmpty(bodyEachLineHeight))
					writer.WriteAttributeString("BodyEachLineHeight", bodyEachLineHeight);

				writer.WriteStartElement("Columns");
				int nCols = aFieldNames != null ? aFieldNames.Count : 0;
				for (int nCol = 0; nCol < nCols; nCol++)
				{
					writer.WriteStartElement("Column");
					writer.WriteAttributeString("Name", CellText(aFieldNames[nCol]));
					writer.WriteAttributeString("Width", GetColumnWidth(nCol).ToString());
					writer.WriteAttributeString("Align", GetColumnAlign(nCol).ToString());
					writer.WriteEndElement();
				}
				writer.WriteEndElement();

				writer.WriteStartElement("Rows");
				if (aRecords != null)
				{
					foreach (object oRecord in aRecords)
					{
						writer.WriteStartElement("Row");
						IList aCells = oRecord as IList;
						if (aCells != null)
						{
							foreach (object oCell in aCells)
								writer.WriteElementString("Cell", CellText(oCell));
						}
						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();

				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Relative width of a column; DEFAULT_COL_WIDTH for a column without one, at least 1.
		/// </summary>
		private int GetColumnWidth(int nCol)
		{
			if (nCol < 0 || nCol >= colWidthList.Count)
				return DEFAULT_COL_WIDTH;
			return Math.Max(1, Convert.ToInt32(colWidthList[nCol]));
		}

		/// <summary>
		/// Alignment of a column; Near for a column without one.
		/// </summary>
		private StringAlignment GetColumnAlign(int nCol)
		{
			if (nCol < 0 || nCol >= colAlignList.Count || !(colAlignList[nCol] is StringAlignment))
				return StringAlignment.Near;
			return (StringAlignment)colAlignList[nCol];
		}

		/// <summary>
		/// Text of a cell: empty for null, the text of anything else; control characters other
		/// than line breaks and tabs can't be stored in the file and are left out.
		/// </summary>
		private static string CellText(object oCell)
		{
			if (oCell == null || oCell is DBNull)
				return string.Empty;
			string sText = Convert.ToString(oCell);
			StringBuilder sb = new StringBuilder(sText.Length);
			foreach (char ch in sText)
			{
				if (ch >= ' ' || ch == '\t' || ch == '\n' || ch == '\r')
					sb.Append(ch);
			}
			return sb.ToString();
		}
	}
}
