using System.IO;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Xunit;

namespace Slp.Tests
{
	public class SetupObjectsTests
	{
		/// <summary>
		/// Save / Load of a setup file (ImportOrExportSetup): a marker string is written, the
		/// object serialized right after it; loading positions the reader after the marker and
		/// reads into an existing object, which then holds the saved values (and no list shared
		/// with the saved object).
		/// </summary>
		[Fact]
		public void SetupSavedAfterMarkerLoadsIntoExistingObject()
		{
			SlpGeneralSetup saved = new SlpGeneralSetup();
			saved.m_sCustomerCode = "KOREAN";
			saved.m_nMaxPluNo = 4711;
			saved.m_aSettings.SetSetting(60, true);
			saved.m_aPriceZones.Add(new SlpFieldValue(3, "Zone 3"));

			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write("GeneralSettingsSlpFlag");
			long nDataPos = stream.Position;
			saved.SlpSerialize(new SlpArchive(writer));
			writer.Write("ScaleSettingsSlpFlag");
			writer.Flush();

			SlpGeneralSetup loaded = new SlpGeneralSetup();
			MemoryStream input = new MemoryStream(stream.ToArray());
			BinaryReader reader = new BinaryReader(input);
			input.Position = nDataPos;
			loaded.SlpSerialize(new SlpArchive(reader));

			Assert.Equal("KOREAN", loaded.m_sCustomerCode);
			Assert.Equal(4711, loaded.m_nMaxPluNo);
			Assert.True(loaded.m_aSettings.GetSetting(60));
			Assert.False(loaded.m_aSettings.GetSetting(61));
			Assert.True(loaded.IsPriceZonesEnabled);
			Assert.NotSame(saved.m_aPriceZones, loaded.m_aPriceZones);
			// The reader stops at the end of the object: the next marker follows.
			Assert.Equal("ScaleSettingsSlpFlag", reader.ReadString());
		}

		/// <summary>
		/// The UNI-7 configuration screen adds a value through the list and selects the position
		/// returned: a value goes in front of the first equal or greater value.
		/// </summary>
		[Fact]
		public void Uni7ConfigValueIsAddedInOrderOfValue()
		{
			SlpSetupUni7ScaleConfigList list = new SlpSetupUni7ScaleConfigList();
			SlpSetupUni7ScaleConfig config = new SlpSetupUni7ScaleConfig();

			Assert.Equal(0, list.AddKeyLockDisplayField(config, new SlpFieldValue(4, "four")));
			Assert.Equal(1, list.AddKeyLockDisplayField(config, new SlpFieldValue(9, "nine")));
			Assert.Equal(0, list.AddKeyLockDisplayField(config, new SlpFieldValue(1, "one")));
			Assert.Equal(2, list.AddKeyLockDisplayField(config, new SlpFieldValue(5, "five")));
			Assert.Equal(4, list.AddKeyLockDisplayField(config, new SlpFieldValue(12, "twelve")));

			int[] aExpected = { 1, 4, 5, 9, 12 };
			Assert.Equal(aExpected.Length, config.m_aKeyLockDisplayFields.Count);
			for (int i = 0; i < aExpected.Length; i++)
			{
				Assert.Equal(aExpected[i], ((SlpFieldValue)config.m_aKeyLockDisplayFields[i]).m_nValue);
			}
			Assert.Empty(config.m_aPluFields);
		}

		/// <summary>
		/// The user settings take hidden profiles out while listing (so list rows match the
		/// list) and put them back where they were when the screen closes.
		/// </summary>
		[Fact]
		public void HiddenUsersComeBackInTheirPlaces()
		{
			SlpUsers users = new SlpUsers();
			SlpUser hidden1 = new SlpUser();
			hidden1.m_sName = "Service";
			hidden1.m_bIsHidden = true;
			SlpUser shop = new SlpUser();
			shop.m_sName = "Shop";
			SlpUser hidden2 = new SlpUser();
			hidden2.m_sName = "Maintenance";
			hidden2.m_bIsHidden = true;
			users.m_aUserDefs.Insert(0, hidden1);
			users.m_aUserDefs.Add(shop);
			users.m_aUserDefs.Add(hidden2);

			users.RemoveHiddenUsers();
			users.RemoveHiddenUsers();
			Assert.Equal(2, users.m_aUserDefs.Count);
			Assert.Equal(SlpUsers.ADMINISTRATOR, ((SlpUser)users.m_aUserDefs[0]).m_sName);
			Assert.Same(shop, users.m_aUserDefs[1]);

			users.AddHiddenUsers();
			Assert.Equal(4, users.m_aUserDefs.Count);
			Assert.Same(hidden1, users.m_aUserDefs[0]);
			Assert.Same(shop, users.m_aUserDefs[2]);
			Assert.Same(hidden2, users.m_aUserDefs[3]);
		}

		/// <summary>
		/// The PLU profile of a user is kept sorted by filter type, then first record, and a
		/// department is seen only when a department range of the profile holds it.
		/// </summary>
		[Fact]
		public void PluProfileIsSortedAndLimitsDepartments()
		{
			SlpUser user = new SlpUser();
			Assert.True(user.IsPermittedDeptByProfile(7));

			user.m_aPluProfile.Add(new SlpRecordRange(SlpUser.DEPT_FILTER_TYPE, 20, 29));
			user.m_aPluProfile.Add(new SlpRecordRange(0, 100, 200));
			user.m_aPluProfile.Add(new SlpRecordRange(SlpUser.DEPT_FILTER_TYPE, 1, 5));
			user.m_aPluProfile = SlpUser.SortPluProfile(user.m_aPluProfile);

			Assert.Equal(100, ((SlpRecordRange)user.m_aPluProfile[0]).m_nStartRecNo);
			Assert.Equal(1, ((SlpRecordRange)user.m_aPluProfile[1]).m_nStartRecNo);
			Assert.Equal(20, ((SlpRecordRange)user.m_aPluProfile[2]).m_nStartRecNo);

			Assert.True(user.IsPermittedDeptByProfile(3));
			Assert.True(user.IsPermittedDeptByProfile(29));
			Assert.False(user.IsPermittedDeptByProfile(7));
			Assert.False(user.IsPermittedDeptByProfile(150));
		}
	}
}
