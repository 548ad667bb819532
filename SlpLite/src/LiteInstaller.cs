/*
 * Asks for a license file during setup and lets the installation continue only once one has been
 * accepted. Install hands the installer's "installpath" parameter to the SlpLiteSelect dialog and
 * shows it on top. Any result other than OK raises InstallException, so the base installer never
 * runs and setup aborts.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;


namespace SlpLite
{
	[RunInstaller(true)]
	public class LiteInstaller : System.Configuration.Install.Installer
	{
		private System.ComponentModel.Container components = null;

		public LiteInstaller()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}

		/// <summary>
		/// The base Install runs only after the dialog returns OK, because the throw on any other
		/// result ends this method first. The form gets installpath before ShowDialog, since every
		/// file it touches is built from that path.
		/// </summary>
		public override void Install(IDictionary stateSaver) 
		{
			string installpath = Context.Parameters["installpath"];
			SlpLiteSelect frmselect = new SlpLiteSelect();
			frmselect.installpath = installpath;
			frmselect.TopMost = true;
			
			if(frmselect.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				throw new System.Configuration.Install.InstallException("No license file specified. Click OK to abort the installation.");
			base.Install(stateSaver);
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
