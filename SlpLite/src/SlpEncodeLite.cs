/*
 * Offers a reversible text encoding and a processor identifier. Encode turns a string into UTF-8
 * bytes, encrypts them with DES under a fixed key and IV, and returns Base64. Decode undoes those
 * steps, so Decode(Encode(s)) gives back s. GetCpuId reads the processor ID through WMI. All three
 * return a value rather than throw: null from the codec and an empty string from GetCpuId.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Management;

namespace SlpLite
{
	public class SlpEncodeLite
	{

		//Initialization vector
		private static byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef};
		//Key data
		private const string KEY = "CHANGEME";

		/// <summary>
		/// Any failure returns null, including a null input, which makes UTF8.GetBytes throw.
		/// Callers must be ready for a null result.
		/// </summary>
		public static string Encode(string encode_source)
		{
			MemoryStream ms = null;
			CryptoStream cs = null;
			DESCryptoServiceProvider des = null;

			try
			{
				des = new DESCryptoServiceProvider();
				ms = new MemoryStream();

				// The DES key is the UTF-8 bytes of KEY, so KEY must encode to exactly 8 bytes.
				// Otherwise CreateEncryptor throws and the method returns null.
				byte[] strKey = System.Text.Encoding.UTF8.GetBytes(KEY);
				cs = new CryptoStream(
					ms,
					des.CreateEncryptor(strKey, IV),
					CryptoStreamMode.Write
					);
				byte[] strData = System.Text.Encoding.UTF8.GetBytes(encode_source);
				cs.Write(strData,0,strData.Length);
				// FlushFinalBlock writes the padded last block. Without it the MemoryStream would
				// be missing the final ciphertext bytes.
				cs.FlushFinalBlock();
				byte[] strResultData = ms.ToArray();
				return Convert.ToBase64String(strResultData);
			}
			catch
			{
				return null;
			}
			finally
			{
				des.Clear();
			}
		}

		/// <summary>
		/// Returns null for null input, invalid Base64, or ciphertext that fails to decrypt or
		/// unpad. ProcessLicenseFile relies on that null to spot a missing or damaged license line.
		/// </summary>
		public static string Decode(string decode_source)
		{
			DESCryptoServiceProvider des = null;
			MemoryStream ms = null;
			CryptoStream cs = null;
			try
			{
				des = new DESCryptoServiceProvider();
				ms = new MemoryStream();
				byte[] strKey = System.Text.Encoding.UTF8.GetBytes(KEY);
				cs = new CryptoStream(
					ms,
					des.CreateDecryptor(strKey, IV),
					CryptoStreamMode.Write
					);

				byte[] strData = Convert.FromBase64String(decode_source);
				cs.Write(strData, 0, strData.Length);
				cs.FlushFinalBlock();
				byte[] strResultData = ms.ToArray();

				System.Text.Encoding encoding = new System.Text.UTF8Encoding();
				return encoding.GetString(strResultData);
			}
			catch
			{
				return null;
			}
			finally
			{
				des.Clear();
			}
		}

		/// <summary>
		/// Gives an empty string when WMI is unavailable or ProcessorId has no value, because the
		/// null Value throws and is caught.
		/// </summary>
		public static string GetCpuId()
		{
			string cpuid = "";
			ManagementClass mc = null;
			ManagementObjectCollection moc = null;
			try
			{
				mc = new ManagementClass("Win32_Processor");
				moc = mc.GetInstances();
				// With several processors the loop keeps overwriting cpuid, so the last instance's
				// ID is the one returned.
				foreach (ManagementObject mo in moc)
				{
					cpuid = mo.Properties["ProcessorId"].Value.ToString();
				}				
			}
			catch
			{
				cpuid = "";
			}
			finally
			{
				if(mc != null)
					mc.Dispose();
				if(moc != null)
					moc.Dispose();
			}
			return cpuid;
		}
	}
}
