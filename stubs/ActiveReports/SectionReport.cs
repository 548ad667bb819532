// Stand-in for GrapeCity ActiveReports' SectionReport (the third-party report renderer, which
// can't be had here). A report's DataSource is a list of objects; Run lays it out as text: the
// report's header lines, one heading line of the objects' fields (their public properties, or
// the fields a report binds) and one line a record, tab separated, split into pages of
// PageSettings' paper, in Document. Run also writes that text to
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
			List<string> lines = new List<string>(GetHeader());

			IEnumerable records = DataSource as IEnumerable;
			bool bFirst = true;
			if (records != null)
			{
				foreach (object record in records)
				{
					if (record == null)
						continue;
					IList<KeyValuePair<string, object>> fields = GetFields(record);
					if (bFirst)
					{
						lines.Add(JoinNames(fields));
						bFirst = false;
					}
					lines.Add(JoinValues(fields));
				}
			}

			m_document.SetPages(lines, m_pageSettings.LinesPerPage);
			WriteOutput(lines);
		}

		/// <summary>
		/// Lines above the records: the report name and an empty line. A report with a page
		/// header of its own gives its lines.
		/// </summary>
		protected virtual IList<string> GetHeader()
		{
			return new string[] { ReportName, string.Empty };
		}

		/// <summary>
		/// The columns of a record, each a heading and a value: its public properties by default.
		/// A report that binds its own fields gives those.
		/// </summary>
		protected virtual IList<KeyValuePair<string, object>> GetFields(object record)
		{
			List<KeyValuePair<string, object>> fields = new List<KeyValuePair<string, object>>();
			foreach (PropertyInfo property in record.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!property.CanRead || property.GetIndexParameters().Length != 0)
					continue;
				object value;
				try
				{
					value = property.GetValue(record, null);
				}
				catch (TargetInvocationException)
				{
					value = null;
				}
				fields.Add(new KeyValuePair<string, object>(property.Name, value));
			}
			return fields;
		}

		private static string JoinNames(IList<KeyValuePair<string, object>> fields)
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> field in fields)
			{
				if (sb.Length > 0)
					sb.Append('\t');
				sb.Append(Clean(field.Key));
			}
			return sb.ToString();
		}

		private static string JoinValues(IList<KeyValuePair<string, object>> fields)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < fields.Count; i++)
			{
				if (i > 0)
					sb.Append('\t');
				sb.Append(Clean(Convert.ToString(fields[i].Value)));
			}
			return sb.ToString();
		}

		private static string Clean(string sText)
		{
			return (sText ?? string.Empty).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
		}

		private void WriteOutput(List<string> lines)
		{
			string sFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OUTPUT_FOLDER);
			Directory.CreateDirectory(sFolder);
			File.WriteAllLines(Path.Combine(sFolder, ReportName + ".txt"), lines.ToArray(), new UTF8Encoding(false));
		}
	}
}
