/*
 * Shows the license-file dialog used by the installer and applies the chosen license to the
 * install folder. The OK button runs ProcessLicenseFile. It reads the license line by line, writes
 * a rebuilt copy to the temp folder, copies locale and language files, and decides whether the
 * license is valid or expired. On success the handler widens folder permissions, writes the
 * sconfig flag and closes the dialog with OK. Every path comes from installpath, and diagnostics
 * go to Logs\InstallLog.txt through LogEvent, which never throws.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Management;
using Microsoft.Win32;

namespace SlpLite
{
	public class SlpLiteSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textLicenseFile;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by ProcessLicenseFile when a time-limited license has lapsed and neither of the
		/// other function flags is "1". button1_Click reads it afterwards to keep the dialog open.
		/// </summary>
		private bool bExpireDate;
		private System.Windows.Forms.Button button3;
		/// <summary>
		/// Set by LiteInstaller before the dialog is shown. Empty would make every built path start
		/// at "\".
		/// </summary>
		public string  installpath = "";
		
		public SlpLiteSelect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button3 = new System.Windows.Forms.Button();
			this.textLicenseFile = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button3);
			this.groupBox1.Controls.Add(this.textLicenseFile);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(464, 152);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// button3
			// 
			this.button3.Font = new System.Drawing.Font("Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.button3.Location = new System.Drawing.Point(371, 95);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(46, 23);
			this.button3.TabIndex = 3;
			this.button3.Text = ". . .";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// textLicenseFile
			// 
			this.textLicenseFile.Location = new System.Drawing.Point(112, 96);
			this.textLicenseFile.Name = "textLicenseFile";
			this.textLicenseFile.Size = new System.Drawing.Size(256, 21);
			this.textLicenseFile.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(73, 15);
			this.label2.TabIndex = 1;
			this.label2.Text = "License File";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(432, 56);
			this.label1.TabIndex = 0;
			this.label1.Text = "Click the [...] button to specify your license file. \r\nThe license file should hav" +
				"e been supplied by your Teltavik agent. \r\nIf you do not have a license file, click " +
				"Cancel to abort the installation.";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(120, 192);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(90, 25);
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(256, 192);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(90, 25);
			this.button2.TabIndex = 2;
			this.button2.Text = "Cancel";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// SlpLiteSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(482, 240);
			this.ControlBox = false;
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SlpLiteSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select License File";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Load += new System.EventHandler(this.SlpLiteSelect_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.SlpLiteSelect_Paint);
			this.Activated += new System.EventHandler(this.SlpLiteSelect_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SlpLiteSelect_FormClosed);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			// Only calls Application.Exit when more than one argument is given. No form is shown
			// from here.
			if(args.Length > 1){
				Application.Exit();
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// A rejected license gives two choices. OK in the message box sets Cancel, which makes the
		/// installer abort. Cancel leaves the dialog open so another file can be picked. An expired
		/// license also returns without a DialogResult, so the dialog stays open.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{	
			if(textLicenseFile.Text.Trim() == "")
			{
				MessageBox.Show("Please select License File.", "SLP-V Lite");
				return;
			}
			
			if(!ProcessLicenseFile(textLicenseFile.Text))
			{	
				if(MessageBox.Show("License File is not valid! Click OK to cancle install, or click Cancel and select a valid license file.", "SLP-V Lite", MessageBoxButtons.OKCancel)== DialogResult.Cancel)
					return;
				else
				{
					DialogResult = DialogResult.Cancel;
					return;
				}
			}
			if(bExpireDate)
			{
				MessageBox.Show("MsgLicenseExpireDate", "SLP-V", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}

			try
			{
				// Only PlatformNotSupportedException is caught and logged here. Any other
				// exception from the permission change leaves the handler before sconfig is
				// written.
				ChangeFolderPopedom();
			}
			catch(PlatformNotSupportedException ex)
			{
				LogEvent("ChangeFolderPopedom error:" + ex.Message);
			}
			
			SetConfigFlag("TRUE");
			
			// Setting DialogResult on a modal form closes it, which hands OK back to
			// LiteInstaller.Install.
			DialogResult = DialogResult.OK;
		}

		private void ChangeFolderPopedom()
		{
			
			string sInstallDir = installpath;
			DirectoryInfo dInfo = new DirectoryInfo(sInstallDir);
			DirectorySecurity dSecurity = dInfo.GetAccessControl();
			// Grants the "Users" group full control on the install folder. ContainerInherit and
			// ObjectInherit with PropagationFlags.None pass the rule to the folder itself and to
			// all subfolders and files.
			dSecurity.AddAccessRule(new FileSystemAccessRule("Users", FileSystemRights.FullControl
				, (InheritanceFlags.ContainerInherit|InheritanceFlags.ObjectInherit), PropagationFlags.None, AccessControlType.Allow));
			dInfo.SetAccessControl(dSecurity);

		}

		private void SetConfigFlag(string sFlag)
		{
			string sConfigFile = installpath + "\\sconfig";
			StreamWriter fileout = null;
			try
			{
				// Overwrites sconfig with the system ANSI code page. Write errors are logged and
				// not raised, so the dialog still closes with OK.
				fileout = new StreamWriter(sConfigFile, false, Encoding.Default);
				fileout.WriteLine(sFlag);				
			}
			catch(Exception e)
			{
				LogEvent("SetConfigFlag error:" + e.Message);
			}
			finally
			{
				if(fileout != null)
					fileout.Close();
			}
		}

		/// <summary>
		/// Line layout: 1 user name, 2 encoded expiry date, 3 encoded lite flag, 4 encoded
		/// three-character function flag, 5 copied as is, 6 encoded value that must be "1", 7
		/// encoded model index 0–24, 8 copied, 9 encoded language code. Returning early from the
		/// try still runs finally, but skips the copy to the install folder below.
		/// </summary>
		private bool ProcessLicenseFile(string sFile)
		{
			StreamReader objSr = null;
			StreamWriter objSw = null;
			bool retval = true;
			string sDisableFile = "";
			string sNewFile = Path.Combine(Path.GetTempPath(), "ScaleUser.slp");
			string sLiteFlag = "";
			try
			{
				
				// Deletes any temp copy left from an earlier attempt, so a stale file is never
				// copied to the install folder.
				if(File.Exists(sNewFile))
					File.Delete(sNewFile);
				
				objSr = new StreamReader(sFile, Encoding.Default);
				objSw = new StreamWriter(sNewFile, false, Encoding.Default);
				objSw.WriteLine(objSr.ReadLine());		//User Name
				
				string sExpireDate = SlpEncodeLite.Decode(objSr.ReadLine());//Expire Date
				objSw.WriteLine(SlpEncodeLite.Encode(sExpireDate));

				// An expiry line that does not parse as a date throws here, and the catch turns
				// that into false.
				DateTime dtDate = Convert.ToDateTime(sExpireDate);
				sLiteFlag = SlpEncodeLite.Decode(objSr.ReadLine());	//Light Limitation

				if(sLiteFlag == null)
					return false;
				// "1" binds the rebuilt license to this machine's CPU ID. Any other non-empty
				// value that sorts after "0" is logged as invalid but still kept, so the rebuilt
				// file is copied despite the failure.
				if(sLiteFlag.Trim() == "1")
					sDisableFile = SlpEncodeLite.GetCpuId();
				
				else if(sLiteFlag.Trim().CompareTo("0") > 0 && sLiteFlag.Trim() != "")
				{
					sDisableFile = sLiteFlag.Trim();
					
					LogEvent("Licence file is invalid!");
					retval = false;
				}
				else
					sDisableFile = "";
			
				objSw.WriteLine(SlpEncodeLite.Encode(sDisableFile));
				string sFuncFlag = SlpEncodeLite.Decode(objSr.ReadLine()); //function flag
				objSw.WriteLine(SlpEncodeLite.Encode(sFuncFlag));

				if(sFuncFlag.Length == 3)
				{
					DateTime dtFirstRunTime = GetFirstRunTime();
					if(sFuncFlag.Substring(0,1) != "1")
					{
						if(System.DateTime.Compare(dtDate.Date, System.DateTime.Now.Date) < 0
							||System.DateTime.Compare(dtFirstRunTime.AddDays(30), System.DateTime.Now) < 0) 
						{//exceed 
							if(sFuncFlag.Substring(1,1) != "1" && sFuncFlag.Substring(2,1) != "1")
							{
								//Disable Slpv as License expire
								bExpireDate = true;
							}
							else
								bExpireDate = false;
							LogEvent("Slp-V main application excluded by licence file");
						} 
					} 
					
					if(sFuncFlag.Substring(1,1) != "1" && sFuncFlag.Substring(2,1) != "1") 
					{ 
						//Disable I-Support as License
						LogEvent("i-Support excluded by licence file");
					}
				}
				else
				{
					LogEvent("Shortcuts not created because licence file invalid");
				}

				//line5:need write "1"
				objSw.WriteLine(objSr.ReadLine());

				//line6:Weight Decimal Numbers
				string sWDN = objSr.ReadLine();
				if(sWDN == null || sWDN.Trim() == "")
					return false;
				if(SlpEncodeLite.Decode(sWDN) != "1")
					return false;
				objSw.WriteLine(sWDN);

				//line7:Model Name
				string sLine8 = objSr.ReadLine();
				if(sLine8 == null || sLine8 == "")
					return false;
				string sIndex = SlpEncodeLite.Decode(sLine8);

				// A non-numeric value makes Convert.ToInt32 throw, which counts as invalid through
				// the catch.
				if(Convert.ToInt32(sIndex) < 0 || Convert.ToInt32(sIndex) > 24)
					return false;

				CopySetupFile(Convert.ToInt32(sIndex)); 
				objSw.WriteLine(sLine8);
				objSw.WriteLine(objSr.ReadLine());
	
				//line9:Language style
				string sLang = objSr.ReadLine();
				if(sLang == null || sLang == "")
					return false;

				string sLangSign = SlpEncodeLite.Decode(sLang);
				CopyLanguageFile(sLangSign);
			}
			catch(Exception e)
			{
				retval = false;
				MessageBox.Show(e.Message);
				LogEvent("ProcessLicenseFile error:" + e.Message);
			}
			finally
			{
				if(objSr != null)
					objSr.Close();
				if(objSw != null)
					objSw.Close();	
			}

			if(retval)
			{
				if(File.Exists(sNewFile))
				{
					File.Copy(sNewFile, installpath +"\\ScaleUser.slp", true);
					File.Delete(sNewFile);
				}
			}
			// A failed check still installs the rebuilt file when sDisableFile holds a CPU ID or
			// the unexpected lite flag.
			if(!retval)
			{
				if(sDisableFile != "")
				{
					if(File.Exists(sNewFile))
					{
						File.Copy(sNewFile, installpath + "\\ScaleUser.slp", true);
						File.Delete(sNewFile);
					}
				}
			}

			// A machine-bound license ("1") deletes the selected source file after processing,
			// whether or not it was accepted.
			if(sLiteFlag.Trim() == "1")
			{
				if(File.Exists(sFile))
					File.Delete(sFile);
			}
			return retval;
		}

		private void CopySetupFile(int idx)
		{
			// Holds 27 names, but the caller only passes indexes 0–24. For example, index 0 copies
			// Setupfile\Lite_USA.set over Setup.ser. "None" entries and missing source files copy
			// nothing.
			string[] pLocale = {"USA", "NZ", "Australia", "Thailand", "SouthAmerica", 
								   "Hongkong", "Indonesia", "China", "None", "Philippines",
								   "Taiwan", "Singapore", "Malaysia", "SouthAfrica", "None",
								   "Turkey", "None", "WesternEurope", "None", "None", "BalticCountries", "Canada", "EasternEurope", 
								   "Cyrille", "Greece", "Mexico", "India"};

			try
			{
				
				if(pLocale[idx] != "None")
				{
					string sFileName = "Lite_" + pLocale[idx] + ".set";
					string sFileName_C = installpath + "\\Setupfile\\" + sFileName;

					if(File.Exists(sFileName_C))
					{
						File.Copy(sFileName_C, installpath + "\\Setup.ser",true);
					}
				}
			}
			catch
			{
				// Any failure comes out as a plain Exception, which ProcessLicenseFile catches and
				// counts as an invalid license.
				throw new Exception();
			}
		}

		private void CopyLanguageFile( string nidx)
		{
			try
			{
				string sResFile = "";
				string sUIFile  = "";
				// Codes 0–7 pick a resource and UI-settings pair, and any other integer falls back
				// to English. A non-numeric code throws and is rethrown.
				switch(Convert.ToInt32(nidx))
				{
					case 0:
						sResFile = "Slp.resources";
						sUIFile  = "UISettings_EN.slp";
						break;
					case 1:
						sResFile = "slp.zh-cn.resources";
						sUIFile  = "UISettings_zh-CN.slp";
						break;
					case 2:
						sResFile = "slp.zh-TW.resources";
						sUIFile  = "UISettings_zh-TW.slp";
						break;
					case 3:
						sResFile = "slp.RU.resources";
						sUIFile  = "UISettings_RU.slp";
						break;
					case 4:
						sResFile = "slp.ES.resources";
						sUIFile  = "UISettings_ES.slp";
						break;
					case 5:
						sResFile = "slp.FR.resources";
						sUIFile  = "UISettings_FR.slp";
						break;
					case 6:
						sResFile = "slp.nl.resources";
						sUIFile  = "UISettings_NL.slp";
						break;
					case 7:
						sResFile = "slp.bg.resources";
						sUIFile  = "UISettings_BG.slp";
						break;
					default :
						sResFile = "Slp.resources";
						sUIFile  = "UISettings_EN.slp";
						break;
				}

				string pResSrc = installpath + "\\LanguageFile\\" + sResFile;

				if(File.Exists(pResSrc))
				{
					File.Copy(pResSrc, installpath + "\\slp.resources",true);
				}

				string pUISrc = installpath + "\\UIFile\\" + sUIFile;

				if(File.Exists(pUISrc))
				{
					File.Copy(pUISrc, installpath + "\\UISettings.slp",true);
				}
			}
			catch
			{
				throw new Exception();
			}
		}

		/// <summary>
		/// Opens the HKLM key with write access. On the first call it creates the key and stamps
		/// FirstRunDate with the current time, so later installs measure the 30-day window from
		/// then. A missing or unparseable value logs an error, returns now, and rewrites
		/// FirstRunDate when the key is open.
		/// </summary>
		private DateTime GetFirstRunTime()
		{
			DateTime dtReturn;
			RegistryKey rkSlp = null;
			try
			{
				rkSlp = Registry.LocalMachine.OpenSubKey("Software\\Teltavik\\Slp4", true);
				if(rkSlp == null)
				{
					rkSlp = Registry.LocalMachine.CreateSubKey("Software\\Teltavik\\Slp4");
					rkSlp.SetValue("FirstRunDate", System.DateTime.Now.ToString());
				}
				dtReturn = Convert.ToDateTime(rkSlp.GetValue("FirstRunDate").ToString());
			}
			catch(Exception e)
			{
				LogEvent("Error in GetFirstRunTime");
				LogEvent(e.Message);
				dtReturn = System.DateTime.Now;
				if(rkSlp != null)
					rkSlp.SetValue("FirstRunDate", dtReturn.ToString());
			}

			return dtReturn;
		}


		/// <summary>
		/// Appends one timestamped line per call and creates the Logs folder if needed. Every error
		/// is swallowed so that logging can never interrupt the install.
		/// </summary>
		private void LogEvent(string sMsg)
		{
			FileStream fs = null;
			StreamWriter sw = null;
			try
			{
				string sLogDir = installpath + "\\Logs";
				if(!Directory.Exists(sLogDir))
					Directory.CreateDirectory(sLogDir);

				DateTime dt = DateTime.Now;
				fs = new FileStream(sLogDir + "\\InstallLog.txt", FileMode.Append, FileAccess.Write, FileShare.Read);
				sw = new StreamWriter(fs);
				sw.WriteLine(dt.ToString("G") + " " + sMsg);
			}
			catch{}
			finally
			{
				if(sw != null)
					sw.Close();
				if(fs != null)
					fs.Close();
			}
		}

		private void SlpLiteSelect_Load(object sender, System.EventArgs e)
		{
			// The designer starts the form minimized. Load restores it and centres it in the
			// working area: a 1920-pixel-wide area and a 490-pixel form give Left = 960 − 245 =
			// 715.
			this.WindowState = FormWindowState.Normal;
			this.Left = SystemInformation.WorkingArea.Width/2 - this.Width/2;
			this.Top = SystemInformation.WorkingArea.Height/2 - this.Height/2;
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fdlg = new OpenFileDialog();
			fdlg.AutoUpgradeEnabled = false;
			fdlg.Filter = "Licence File (*.slp)|*.slp";
			fdlg.FileName = "ScaleUserLite.slp";
			if(fdlg.ShowDialog() == DialogResult.OK)
			{
				if(fdlg.FileName != "")
				{
					// Only a file named ScaleUserLite.slp is accepted, compared without regard to
					// case. Any other choice clears the path box.
					if(Path.GetFileName(fdlg.FileName).Trim().ToUpper() != "SCALEUSERLITE.SLP")
					{
						MessageBox.Show("Please Select ScaleUserLite.slp as license file!", "SLP-V");
						textLicenseFile.Text = "";
						return;
					}
					textLicenseFile.Text = fdlg.FileName;
				}
			}
		}

		private void SlpLiteSelect_Activated(object sender, System.EventArgs e)
		{
		}

		private void SlpLiteSelect_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void SlpLiteSelect_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		}

	}
}
