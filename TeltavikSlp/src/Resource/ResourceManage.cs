using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Teltavik.Slp.Resource
{
	/// <summary>
	/// The client's string table. Screens ask it for their texts by key; a key it does not hold
	/// comes back as it is, so texts written in plain English need no entry.
	/// The table shipped with the program (StringTable.txt, embedded) is used until
	/// <see cref="ChangeResource"/> loads a resource file fetched from the server; entries of that
	/// file come first, the shipped table fills in what it lacks.
	/// </summary>
	public static class ResourceManage
	{
		/// <summary>Name of the shipped table inside the assembly.</summary>
		private const string BUILT_IN_TABLE = "Teltavik.Slp.Resource.StringTable.txt";

		private static readonly object m_Lock = new object();

		/// <summary>The shipped table, read at first use.</summary>
		private static Dictionary<string, string> m_aBuiltIn;

		/// <summary>The table of the resource file loaded by ChangeResource, or null.</summary>
		private static Dictionary<string, string> m_aLoaded;

		/// <summary>
		/// Returns the text for a key: from the loaded resource file, else the shipped table,
		/// else the key itself.
		/// </summary>
		/// <param name="sKey">The key (often the English text itself)</param>
		/// <returns>The text to show</returns>
		public static string GetString(string sKey)
		{
			if (sKey == null)
			{
				return string.Empty;
			}
			string sText;
			lock (m_Lock)
			{
				if (m_aLoaded != null && m_aLoaded.TryGetValue(sKey, out sText))
				{
					return sText;
				}
				if (BuiltIn.TryGetValue(sKey, out sText))
				{
					return sText;
				}
			}
			return sKey;
		}

		/// <summary>
		/// Translates the texts of the given controls and of all controls inside them (and the
		/// items of tool and menu strips among them). Called by a form after InitializeComponent.
		/// </summary>
		/// <param name="controls">The form's (or a container's) controls</param>
		public static void ChangeControlText(Control.ControlCollection controls)
		{
			if (controls == null)
			{
				return;
			}
			foreach (Control control in controls)
			{
				// Only changed texts are assigned: a combo box or text box re-selects on every set.
				if (!string.IsNullOrEmpty(control.Text))
				{
					string sText = GetString(control.Text);
					if (sText != control.Text)
					{
						control.Text = sText;
					}
				}
				ToolStrip strip = control as ToolStrip;
				if (strip != null)
				{
					ChangeToolStripText(strip.Items);
				}
				if (control.HasChildren)
				{
					ChangeControlText(control.Controls);
				}
			}
		}

		/// <summary>
		/// Translates the texts of the given menu items and their sub-items.
		/// </summary>
		/// <param name="items">A main or context menu's items</param>
		public static void ChangeMenuText(Menu.MenuItemCollection items)
		{
			if (items == null)
			{
				return;
			}
			foreach (MenuItem item in items)
			{
				if (!string.IsNullOrEmpty(item.Text))
				{
					item.Text = GetString(item.Text);
				}
				if (item.MenuItems.Count > 0)
				{
					ChangeMenuText(item.MenuItems);
				}
			}
		}

		/// <summary>
		/// Loads a resource file (same form as the shipped table) and uses it before the shipped
		/// table. The file is read whole and closed at once.
		/// </summary>
		/// <param name="sPathName">Path of the resource file</param>
		public static void ChangeResource(string sPathName)
		{
			if (string.IsNullOrEmpty(sPathName) || !File.Exists(sPathName))
			{
				return;
			}
			Dictionary<string, string> aTable;
			using (StreamReader reader = new StreamReader(sPathName, Encoding.UTF8, true))
			{
				aTable = ReadTable(reader);
			}
			lock (m_Lock)
			{
				m_aLoaded = aTable;
			}
		}

		/// <summary>
		/// Drops the resource file loaded by ChangeResource; texts come from the shipped table
		/// until another file is loaded.
		/// </summary>
		public static void ReleaseResource()
		{
			lock (m_Lock)
			{
				m_aLoaded = null;
			}
		}

		/// <summary>
		/// Returns the text for a menu title without its access-key marks: "&amp;File" gives
		/// "File", "&amp;&amp;" stays one "&amp;".
		/// </summary>
		/// <param name="sTitle">Menu title (a key of the table or plain text)</param>
		/// <returns>The translated title without '&amp;' marks</returns>
		public static string RemoveAndItem(string sTitle)
		{
			string sText = GetString(sTitle);
			StringBuilder sb = new StringBuilder(sText.Length);
			for (int i = 0; i < sText.Length; i++)
			{
				if (sText[i] == '&')
				{
					if (i + 1 < sText.Length && sText[i + 1] == '&')
					{
						sb.Append('&');
						i++;
					}
					continue;
				}
				sb.Append(sText[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Translates tool strip and menu strip items, and their drop-down items.
		/// </summary>
		private static void ChangeToolStripText(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				if (!string.IsNullOrEmpty(item.Text))
				{
					item.Text = GetString(item.Text);
				}
				ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
				if (dropDown != null && dropDown.HasDropDownItems)
				{
					ChangeToolStripText(dropDown.DropDownItems);
				}
			}
		}

		/// <summary>The shipped table, read from the assembly at first use.</summary>
		private static Dictionary<string, string> BuiltIn
		{
			get
			{
				if (m_aBuiltIn == null)
				{
					Stream stream = typeof(ResourceManage).Assembly.GetManifestResourceStream(BUILT_IN_TABLE);
					if (stream == null)
					{
						m_aBuiltIn = new Dictionary<string, string>();
					}
					else
					{
						using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, true))
						{
							m_aBuiltIn = ReadTable(reader);
						}
					}
				}
				return m_aBuiltIn;
			}
		}

		/// <summary>
		/// Reads "key TAB text" lines. Empty lines, lines starting with '#' and lines without a
		/// tab are skipped; a later entry for the same key replaces the earlier one.
		/// </summary>
		private static Dictionary<string, string> ReadTable(TextReader reader)
		{
			Dictionary<string, string> aTable = new Dictionary<string, string>(StringComparer.Ordinal);
			string sLine;
			while ((sLine = reader.ReadLine()) != null)
			{
				if (sLine.Length == 0 || sLine[0] == '#')
				{
					continue;
				}
				int nTab = sLine.IndexOf('\t');
				if (nTab <= 0)
				{
					continue;
				}
				aTable[sLine.Substring(0, nTab)] = Unescape(sLine.Substring(nTab + 1));
			}
			return aTable;
		}

		/// <summary>Turns \n, \t and \\ in a table text into a line break, a tab and a backslash.</summary>
		private static string Unescape(string sText)
		{
			if (sText.IndexOf('\\') < 0)
			{
				return sText;
			}
			StringBuilder sb = new StringBuilder(sText.Length);
			for (int i = 0; i < sText.Length; i++)
			{
				char c = sText[i];
				if (c == '\\' && i + 1 < sText.Length)
				{
					char cNext = sText[i + 1];
					if (cNext == 'n')
					{
						sb.Append("\r\n");
						i++;
						continue;
					}
					if (cNext == 't')
					{
						sb.Append('\t');
						i++;
						continue;
					}
					if (cNext == '\\')
					{
						sb.Append('\\');
						i++;
						continue;
					}
				}
				sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
