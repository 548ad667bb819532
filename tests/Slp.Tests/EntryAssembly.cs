using System;
using System.IO;
using System.Reflection;

namespace Slp.Tests
{
	static class EntryAssembly
	{
		/// <summary>
		/// The folder the code under test keeps its files in: its entry assembly's (the test host's).
		/// Where the domain has none, the first call runs a program's Main without arguments (DalleZo's returns
		/// at once outside mono-service, the AldeLor example's prints its usage), which makes that
		/// program the entry assembly.
		/// </summary>
		public static string Folder(Assembly program)
		{
			lock (typeof(EntryAssembly))
			{
				if (Assembly.GetEntryAssembly() == null)
					AppDomain.CurrentDomain.ExecuteAssembly(program.Location);
			}
			return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
		}
	}
}
