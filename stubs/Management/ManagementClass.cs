// Stand-in for the WMI classes of System.Management (Windows Management Instrumentation, which
// Mono has only as calls that throw NotImplementedException). The client asks WMI only how many
// printers are installed (the Win32_Printer class's instances); the stand-in answers with the
// printers the print system lists. Only the members the client calls.
using System.Drawing.Printing;

namespace System.Management
{
	/// <summary>
	/// A WMI class, by its path.
	/// </summary>
	public class ManagementClass
	{
		private string m_sPath;

		public ManagementClass(string path)
		{
			m_sPath = path;
		}

		/// <summary>
		/// The instances of the class: the installed printers for Win32_Printer, none of any other.
		/// </summary>
		public ManagementObjectCollection GetInstances()
		{
			return new ManagementObjectCollection(m_sPath == "Win32_Printer" ? PrinterSettings.InstalledPrinters.Count : 0);
		}
	}

	/// <summary>
	/// The instances of a WMI class (only their number).
	/// </summary>
	public class ManagementObjectCollection
	{
		private int m_nCount;

		public ManagementObjectCollection(int nCount)
		{
			m_nCount = nCount;
		}

		public int Count
		{
			get { return m_nCount; }
		}
	}
}
