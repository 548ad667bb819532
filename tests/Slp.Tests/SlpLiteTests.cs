using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Windows.Forms;
using SlpLite;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The Lite installer step as its host runs it, the test's folder as the install folder: the
	/// licence file is picked through "..." and OK pressed, as a user does.
	/// </summary>
	public class SlpLiteTests : DataFolderTests
	{
		// Writes a ScaleUserLite.slp as the agent's tool would: user, then encoded expiry date, Lite flag,
		// function flags, "1", weight decimals, model index, a spare line and the language.
		static string WriteLicence(string dir, DateTime expiry)
		{
			string file = Path.Combine(dir, "ScaleUserLite.slp");
			File.WriteAllLines(file, new[] {
				"Test user",
				SlpEncodeLite.Encode(expiry.ToString("yyyy-MM-dd")),
				SlpEncodeLite.Encode("0"),
				SlpEncodeLite.Encode("000"),
				"1",
				SlpEncodeLite.Encode("1"),
				SlpEncodeLite.Encode("0"),
				"",
				SlpEncodeLite.Encode("0"),
			});
			return file;
		}

		/// <summary>
		/// Installs with a licence expiring in some days: picked through "...", OK pressed, and Cancel
		/// when the step is still open. Whether the install went on; the messages shown.
		/// </summary>
		private bool Install(int nDays, out List<string> aBoxTexts)
		{
			string sLicence = WriteLicence(m_sFolder, DateTime.Now.AddDays(nDays));
			// the first-run date goes to a registry of the test's own
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(m_sFolder, "registry"));
			bool bInstalled = false;
			List<string> aTexts = null;
			OnWindowThread(() =>
			{
				LiteInstaller installer = new LiteInstaller();
				installer.Context = new InstallContext();
				installer.Context.Parameters["installpath"] = m_sFolder;
				using (Driver driver = new Driver(null))
				{
					driver.On("SlpLiteSelect", form =>
					{
						DataScreensTests.ChooseFile(driver, sLicence);
						Click(form, "button3");
						Click(form, "button1");
						if (form.DialogResult != DialogResult.OK)
							Click(form, "button2");
					});
					try
					{
						installer.Install(new Hashtable());
						bInstalled = true;
					}
					catch (InstallException)
					{
					}
					aTexts = driver.m_aBoxTexts;
				}
			});
			aBoxTexts = aTexts;
			return bInstalled;
		}

		[Fact]
		public void OkInstallsAValidLicence()
		{
			List<string> aBoxTexts;
			Assert.True(Install(90, out aBoxTexts), string.Join("\n", aBoxTexts));
			Assert.Equal("TRUE", File.ReadAllText(Path.Combine(m_sFolder, "sconfig")).Trim());
			Assert.Equal("Test user", File.ReadAllLines(Path.Combine(m_sFolder, "ScaleUser.slp"))[0]);
		}

		[Fact]
		public void OkRefusesAnExpiredLicence()
		{
			List<string> aBoxTexts;
			Assert.False(Install(-10, out aBoxTexts));
			Assert.Contains("MsgLicenseExpireDate", string.Join("\n", aBoxTexts));
			Assert.False(File.Exists(Path.Combine(m_sFolder, "sconfig")));
		}
	}
}
