using System;
using System.IO;
using System.Reflection;
using SlpLite;
using Xunit;

namespace Slp.Tests
{
	public class SlpLiteTests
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

		[Theory]
		[InlineData(-10, true)]
		[InlineData(100, false)]
		public void LicenceFileIsCheckedForExpiry(int days, bool expired)
		{
			string dir = Path.Combine(Path.GetTempPath(), "slplite_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// The code writes its work copy to C:\ScaleUser.slp, which MONO_IOMAP maps into the current folder (Mono's
			// File.Exists doesn't map the drive letter, so the copy into the install folder is not checked here);
			// the first-run date goes to a registry of this test's own.
			Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, "C:"));
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(dir, "registry"));
			SlpLiteSelect form = new SlpLiteSelect();
			form.installpath = dir;
			MethodInfo process = typeof(SlpLiteSelect).GetMethod("ProcessLicenseFile", BindingFlags.NonPublic | BindingFlags.Instance);
			bool ok = (bool)process.Invoke(form, new object[] { WriteLicence(dir, DateTime.Now.AddDays(days)) });
			Assert.True(ok, "licence file refused");
			Assert.Equal(expired, (bool)typeof(SlpLiteSelect).GetField("bExpireDate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
		}
	}
}
