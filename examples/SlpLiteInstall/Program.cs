using System;
using System.Collections;
using System.Configuration.Install;

// Does the installer host's part (InstallUtil / the MSI custom action) and no more:
// hands the install folder to LiteInstaller and calls Install.
class Program
{
	static int Main(string[] args)
	{
		SlpLite.LiteInstaller installer = new SlpLite.LiteInstaller();
		installer.Context = new InstallContext();
		installer.Context.Parameters["installpath"] = args.Length > 0 ? args[0] : Environment.CurrentDirectory;
		try
		{
			installer.Install(new Hashtable());
			Console.WriteLine("Installed.");
			return 0;
		}
		catch (InstallException e)
		{
			Console.WriteLine(e.Message);
			return 1;
		}
	}
}
