// Stand-in for GrapeCity ActiveReports' SectionReport (the third-party report renderer, which
// can't be had here). A report's DataSource is a list of objects; Run lays it out as text: one
// heading line of the objects' public property names and one line a record, tab separated,
// split into pages of PageSettings' paper, in Document. Run also writes that text to
// ReportOutput/<report name>.txt beside the program, so a run's report can be read.
// Only the members the client calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;

using GrapeCity.ActiveReports.Document;

namespace GrapeCity.ActiveReports
{
	/// <summary>
	/// A report laid out from its data source; see the file's head.
	/// </summary>
	public class SectionReport : Component
	{
		/// <summary>Folder beside the program the laid-out reports are written to.</summary>
		public const string OUTPUT_FOLDER = "ReportOutput";

		private SectionDocument m_document = new SectionDocument();
		private PageSettings m_pageSettings = new PageSettings();

		/// <summary>
		/// The records: an enumerable of objects whose public properties are the columns.
		/// </summary>
		public object DataSource { get; set; }

		/// <summary>Paper the report is laid out for.</summary>
		public PageSettings PageSettings
		{
			get { return m_pageSettings; }
		}

		/// <summary>The laid-out report (after Run).</summary>
		public SectionDocument Document
		{
			get { return m_document; }
		}

		/// <summary>
		/// Name of the report in its title and its output file; the class name by default.
		/// </summary>
		public virtual string ReportName
		{
			get { return GetType().Name; }
		}

		/// <summary>
		/// Lays the data source out into Document's pages and writes the text to the output
		/// folder.
		/// </summary>
		public void Run()
		{
			List<string> lines = new List<string>();
			lines.Add(ReportName);
			lines.Add(string.Empty);

			IEnumerable records = DataSource as IEnumerable;
			PropertyInfo[] columns = null;
			if (records != null)
			{
				foreach (object record in records)
				{
					if (record == null)
						continue;
					if (columns == null)
					{
						columns = GetColumns(record.GetType());
						lines.Add(JoinNames(columns));
					}
					lines.Add(JoinValues(columns, record));
				}
			}

			m_document.SetPages(lines, m_pageSettings.LinesPerPage);
			WriteOutput(lines);
		}

		private static PropertyInfo[] GetColumns(Type type)
		{
			List<PropertyInfo> columns = new List<PropertyInfo>();
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.CanRead && property.GetIndexParameters().Length == 0)
					columns.Add(property);
			}
			return columns.ToArray();
		}

		private static string JoinNames(PropertyInfo[] columns)
		{
			StringBuilder sb = new StringBuilder();
			foreach (PropertyInfo column in columns)
			{
				if (sb.Length > 0)
					sb.Append('\t');
				sb.Append(column.Name);
			}
			return sb.ToString();
		}

		private static string JoinValues(PropertyInfo[] columns, object record)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < columns.Length; i++)
			{
				if (i > 0)
					sb.Append('\t');
				object value;
				try
				{
					value = columns[i].GetValue(record, null);
				}
				catch (TargetInvocationException)
				{
					value = null;
				}
				sb.Append(Convert.ToString(value).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' '));
			}
			return sb.ToString();
		}

		private void WriteOutput(List<string> lines)
		{
			string sFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OUTPUT_FOLDER);
			Directory.CreateDirectory(sFolder);
			File.WriteAllLines(Path.Combine(sFolder, ReportName + ".txt"), lines.ToArray(), new UTF8Encoding(false));
		}
	}
}
