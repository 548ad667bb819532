/*
 * Checks the helpers the screens rely on: number text conversion, description text control codes,
 * SlpUtils rules, the string table, list comparers and table helper rules. Culture-dependent
 * number tests wrap their assertions in Invariant.Run, so '.' is always the decimal point. The
 * test that loads a string file releases it in finally, so later tests see the shipped texts
 * again. The test classes share no state apart from the process-wide ResourceManage table and the
 * thread's culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Xunit;

namespace Slp.Tests
{
	/// <summary>
	/// Runs a piece of code with the invariant culture (decimal point '.'), since the
	/// number texts follow the current culture.
	/// </summary>
	internal static class Invariant
	{
		/// <summary>
		/// The old culture is put back in finally, so a failing assertion inside action does not
		/// leave the thread in the invariant culture for later tests.
		/// </summary>
		public static void Run(Action action)
		{
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				action();
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = old;
			}
		}
	}

	/// <summary>
	/// Number boxes show stored whole numbers with an implied decimal point and read typed
	/// text back (SlpConvert).
	/// </summary>
	public class SlpConvertTests
	{
		/// <summary>
		/// nDigits is the count of implied decimal places. For example, 1234 with 2 gives "12.34",
		/// and 5 with 2 is padded to "0.05" with its sign kept when negative. With 0 digits there
		/// is no point at all, and a zero still shows its places ("0.0").
		/// </summary>
		[Theory]
		[InlineData(1234, 2, "12.34")]
		[InlineData(5, 2, "0.05")]
		[InlineData(-5, 2, "-0.05")]
		[InlineData(-1234, 3, "-1.234")]
		[InlineData(7, 0, "7")]
		[InlineData(0, 1, "0.0")]
		public void Int2StringPlacesTheDecimalPoint(long nValue, int nDigits, string sExpected)
		{
			Invariant.Run(() => Assert.Equal(sExpected, SlpConvert.Int2String(nValue, nDigits)));
		}

		/// <summary>
		/// Text is scaled up by nDigits places, and missing places are filled with zeros: "12.3"
		/// with 2 gives 1230 and "12" gives 1200. A bare ".5" is read as 0.5, empty text gives 0
		/// with bOK true, and surrounding spaces are ignored.
		/// </summary>
		[Theory]
		[InlineData("12.34", 2, 1234)]
		[InlineData("12.3", 2, 1230)]
		[InlineData("12", 2, 1200)]
		[InlineData("-0.05", 2, -5)]
		[InlineData(".5", 1, 5)]
		[InlineData("", 2, 0)]
		[InlineData(" 42 ", 0, 42)]
		public void String2IntReadsValidText(string sText, int nDigits, int nExpected)
		{
			Invariant.Run(() =>
			{
				bool bOK;
				Assert.Equal(nExpected, SlpConvert.String2Int(sText, nDigits, out bOK));
				Assert.True(bOK);
			});
		}

		/// <summary>
		/// Every rejection gives 0 and bOK false. Rejected cases include more decimals than nDigits
		/// ("12.345" with 2, or any point with 0), letters, a lone sign, two points, and a number
		/// of eleven digits.
		/// </summary>
		[Theory]
		[InlineData("12.345", 2)]
		[InlineData("1.5", 0)]
		[InlineData("abc", 2)]
		[InlineData("-", 0)]
		[InlineData("1.2.3", 2)]
		[InlineData("99999999999", 0)]
		public void String2IntRejectsInvalidText(string sText, int nDigits)
		{
			Invariant.Run(() =>
			{
				bool bOK;
				Assert.Equal(0, SlpConvert.String2Int(sText, nDigits, out bOK));
				Assert.False(bOK);
			});
		}

		[Fact]
		public void String2IntAndInt2StringRoundTrip()
		{
			Invariant.Run(() =>
			{
				// With three implied places, 1 goes to "0.001" and back to 1, and -98765 goes to
				// "-98.765" and back to -98765.
				foreach (int nValue in new[] { 0, 1, -1, 99, 100, 123456, -98765 })
				{
					bool bOK;
					Assert.Equal(nValue, SlpConvert.String2Int(SlpConvert.Int2String(nValue, 3), 3, out bOK));
					Assert.True(bOK);
				}
			});
		}

		/// <summary>
		/// GetDecString drops leading zeros and adds a zero before a bare point. It drops the sign
		/// of a zero value and keeps the decimals as typed.
		/// </summary>
		[Theory]
		[InlineData("007.50", "7.50")]
		[InlineData(".5", "0.5")]
		[InlineData("-0.00", "0.00")]
		[InlineData("-12.3", "-12.3")]
		public void GetDecStringTidiesTypedDecimals(string sText, string sExpected)
		{
			Invariant.Run(() => Assert.Equal(sExpected, SlpConvert.GetDecString(sText)));
		}

		[Fact]
		public void GetDecStringThrowsOnNonNumbers()
		{
			// A letter inside the number makes GetDecString throw instead of returning a value.
			Invariant.Run(() => Assert.Throws<FormatException>(() => SlpConvert.GetDecString("1a.5")));
		}

		[Fact]
		public void Long2nlWritesNetworkOrder()
		{
			byte[] aBytes = new byte[6];
			// Long2nl writes the value's four bytes high byte first, starting at the index given
			// last (1). Byte 0 and byte 5 stay zero.
			SlpConvert.Long2nl(aBytes, 0xC0A80001L, 1);
			Assert.Equal(new byte[] { 0, 192, 168, 0, 1, 0 }, aBytes);
		}

		[Fact]
		public void ScaleDescTextLengthCountsCodesAsOneByte()
		{
			// "\x0d\x05" is two codes (two bytes), then five ASCII letters.
			Assert.Equal(7, SlpConvert.GetScaleDescTextLength(Encoding.ASCII, "\\x0d\\x05Apple", default(Teltavik.Slp.Setup.SlpScaleModel)));
			// Empty text has length 0.
			Assert.Equal(0, SlpConvert.GetScaleDescTextLength(Encoding.ASCII, "", default(Teltavik.Slp.Setup.SlpScaleModel)));
		}

		[Fact]
		public void FullCharMakesAsciiFullWidth()
		{
			// ASCII letters, digits and the space map to their full-width forms: A becomes U+FF21,
			// 1 becomes U+FF11 and the space becomes U+3000. A non-ASCII character such as é under
			// UTF-8 comes back unchanged.
			Assert.Equal("\uFF21\uFF11\u3000", SlpConvert.GetFullChar("A1 ", Encoding.ASCII));
			Assert.Equal("\u00E9", SlpConvert.GetFullChar("\u00E9", Encoding.UTF8));
		}
	}

	/// <summary>
	/// Description texts: control codes "\xNN", each line starting with the end-of-line code
	/// and its font (SlpDescTextUtils).
	/// </summary>
	public class DescTextTests
	{
		/// <summary>
		/// Two lines, each opening with \x0d and a font code (5, then 3). The \x02 codes around
		/// Apples carry no text and vanish in plain text.
		/// </summary>
		private const string TWO_LINES = "\\x0d\\x05Fresh \\x02Apples\\x02\\x0d\\x03per kg";

		[Fact]
		public void ControlCodesAreRecognisedAndRead()
		{
			// 'a' sits at index 0, a code "\x0D" at indexes 1 to 4, and "\xzz" at 5. Upper-case
			// hex is accepted (0x0D reads as 13). Non-hex characters after \x make no code, and
			// ControlCharValue then gives -1.
			char[] aChars = "a\\x0D\\xzz".ToCharArray();
			Assert.False(SlpDescTextUtils.IsControlChar(aChars, 0));
			Assert.True(SlpDescTextUtils.IsControlChar(aChars, 1));
			Assert.Equal(13, SlpDescTextUtils.ControlCharValue(aChars, 1));
			Assert.False(SlpDescTextUtils.IsControlChar(aChars, 5));
			Assert.Equal(-1, SlpDescTextUtils.ControlCharValue(aChars, 5));
		}

		[Fact]
		public void PlainTextDropsCodesAndSplitsLines()
		{
			// GetAsText removes the codes and joins lines with CRLF. GetFirstLine stops at the
			// second line start. Text without codes is returned unchanged.
			Assert.Equal("Fresh Apples\r\nper kg", SlpDescTextUtils.GetAsText(TWO_LINES));
			Assert.Equal("Fresh Apples", SlpDescTextUtils.GetFirstLine(TWO_LINES));
			Assert.Equal("plain", SlpDescTextUtils.GetAsText("plain"));
		}

		[Fact]
		public void NextLineTextWalksTheLines()
		{
			char[] aChars = TWO_LINES.ToCharArray();
			int nIdx = 0;
			// nIdx is moved past each line read. After the last line it equals the array length,
			// and a further call gives an empty string.
			Assert.Equal("Fresh Apples", SlpDescTextUtils.GetNextLineText(aChars, ref nIdx));
			Assert.Equal("per kg", SlpDescTextUtils.GetNextLineText(aChars, ref nIdx));
			Assert.Equal(aChars.Length, nIdx);
			Assert.Equal("", SlpDescTextUtils.GetNextLineText(aChars, ref nIdx));
		}

		[Fact]
		public void OldKeyTextsHaveAOneCharacterFont()
		{
			// UNI-3 key texts: line start, then the font as one character ('5').
			Assert.Equal("Beef", SlpDescTextUtils.GetFirstLine("\\x0d5Beef"));
		}

		[Fact]
		public void ControlCodesCompareInLowerCase()
		{
			// Only the codes are lowered ("\X0D" becomes "\x0d" and "\x0F" becomes "\x0f"). The
			// letters AB between them keep their case.
			Assert.Equal("\\x0dAB\\x0f", SlpDescTextUtils.ConvertCtrlToLower("\\X0DAB\\x0F".ToCharArray()));
		}

		[Fact]
		public void Uni7KeyTextGivesFontAndText()
		{
			string sRealText;
			// A leading \x14 followed by a font code gives that font (7), and a later line start
			// becomes CRLF in the returned text. Text with no leading code gives -1 and comes back
			// unchanged.
			int nFont = SlpDescTextUtils.GetUni7FontAsText("\\x14\\x07Pork\\x0d\\x07Chops", out sRealText);
			Assert.Equal(7, nFont);
			Assert.Equal("Pork\r\nChops", sRealText);
			Assert.Equal(-1, SlpDescTextUtils.GetUni7FontAsText("Pork", out sRealText));
			Assert.Equal("Pork", sRealText);
		}

		[Fact]
		public void ScaleFontStringStartsALine()
		{
			// The font is written as two hex digits after the line start code, so font 10 becomes
			// \x0a.
			Assert.Equal("\\x0d\\x0a", SlpDescTextUtils.GetScaleFontString(10));
		}

		[Fact]
		public void DefaultFontComesFromTheLineList()
		{
			ArrayList aFonts = new ArrayList { 4, 6 };
			Assert.Equal(6, SlpDescTextUtils.GetDefaultFont(aFonts, 1, 9));
			Assert.Equal(9, SlpDescTextUtils.GetDefaultFont(aFonts, 2, 9));
			Assert.Equal(9, SlpDescTextUtils.GetDefaultFont(null, 0, 9));
		}
	}

	/// <summary>
	/// Rules of SlpUtils the screens rest on.
	/// </summary>
	public class SlpUtilsTests
	{
		[Fact]
		public void ActivationIsNeverSkipped()
		{
			Assert.False(SlpUtils.IsSkipActivation());
		}

		/// <summary>
		/// The weights 3 and 1 alternate starting from the rightmost digit. For 1234567, the sum is
		/// 7·3 + 6 + 5·3 + 4 + 3·3 + 2 + 1·3 = 60, so the check digit is 0. For 123456789012 the
		/// sum is 92, and 10 − 2 gives 8.
		/// </summary>
		[Theory]
		[InlineData("123456789012", "1234567890128")]
		[InlineData("400638133393", "4006381333931")]
		[InlineData("1234567", "12345670")]
		public void Modulus10Weight3AppendsTheCheckDigit(string sDigits, string sExpected)
		{
			Assert.Equal(sExpected, SlpUtils.SetModulus10Weight3(sDigits));
		}

		[Fact]
		public void CheckBitReadsBitPositions()
		{
			// 0x5 is binary 101, so bits 0 and 2 are set and bit 1 is clear. Position 64 lies past
			// a 64-bit value and reads false.
			Assert.True(SlpUtils.CheckBit(0x5, 0));
			Assert.False(SlpUtils.CheckBit(0x5, 1));
			Assert.True(SlpUtils.CheckBit(0x5, 2));
			Assert.False(SlpUtils.CheckBit(0x5, 64));
		}

		[Fact]
		public void LimitCheckIncludesBothEnds()
		{
			// Both bounds count as inside the range. One step beyond either end is outside.
			Assert.True(SlpUtils.LimitCheck(1, 1, 10));
			Assert.True(SlpUtils.LimitCheck(10, 1, 10));
			Assert.False(SlpUtils.LimitCheck(11, 1, 10));
			Assert.False(SlpUtils.LimitCheck(0, 1, 10));
		}

		[Fact]
		public void SearchMarksCanBeRemovedAgain()
		{
			string sDesc = "\\x0d\\x05Apple pie, apple tart";
			// DoSearch compares without regard to case: "APPLE" finds both "Apple" and "apple" and
			// wraps them in marks. GetAsText drops the marks along with the other codes, and
			// removeSearchWordTag gives back the exact original.
			string sMarked = SlpUtils.DoSearch(sDesc, "APPLE");
			Assert.NotEqual(sDesc, sMarked);
			Assert.Equal("Apple pie, apple tart", SlpDescTextUtils.GetAsText(sMarked));
			Assert.Equal(sDesc, SlpUtils.removeSearchWordTag(sMarked));
			// Searching again does not mark twice.
			Assert.Equal(sMarked, SlpUtils.DoSearch(sMarked, "apple"));
		}

		[Fact]
		public void SearchDoesNotMatchInsideCodes()
		{
			// "x0" occurs only inside the text of the codes, so nothing is marked.
			Assert.Equal("\\x0d\\x05ab", SlpUtils.DoSearch("\\x0d\\x05ab", "x0"));
		}

		[Fact]
		public void ImageFormatIsToldFromTheFirstBytes()
		{
			// The first bytes 'B','M' give Bmp, and FF D8 FF gives Jpeg. Bytes of neither kind
			// give another format and no image.
			Assert.Equal(System.Drawing.Imaging.ImageFormat.Bmp, SlpUtils.GetImageFormatFromBytes(new byte[] { (byte)'B', (byte)'M', 0 }));
			Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, SlpUtils.GetImageFormatFromBytes(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 }));
			Assert.NotEqual(System.Drawing.Imaging.ImageFormat.Bmp, SlpUtils.GetImageFormatFromBytes(new byte[] { 1, 2, 3 }));
			Assert.Null(SlpUtils.GetImageFromBytes(new byte[] { 1, 2, 3 }));
		}

		[Fact]
		public void WeightsConvertBetweenUnits()
		{
			// Grams are divided by 1000, and pounds are multiplied by 0.45359237. GetLbWeight
			// divides by the same factor, so 0.45359237 kg gives exactly 1.
			Assert.Equal(1.5M, IzUtils.GetKgWeight(1500M, "g"));
			Assert.Equal(2M, IzUtils.GetKgWeight(2M, "kg"));
			Assert.Equal(0.45359237M, IzUtils.GetKgWeight(1M, "lb"));
			Assert.Equal(1M, IzUtils.GetLbWeight(0.45359237M, "kg"));
		}

		[Fact]
		public void UnusedRecordNoIsTheFirstGap()
		{
			// The search starts from the second argument and stops at the third. From 1, the first
			// gap in 1, 2, 4 is 3; from 4 the next free number is 5. In 1..2 both numbers are
			// used, so the result is -1.
			List<long> aUsed = new List<long> { 1, 2, 4 };
			Assert.Equal(3, IzUtils.FindUnusedRecordNo(aUsed, 1, 10));
			Assert.Equal(5, IzUtils.FindUnusedRecordNo(aUsed, 4, 10));
			Assert.Equal(-1, IzUtils.FindUnusedRecordNo(aUsed, 1, 2));
		}
	}

	/// <summary>
	/// The string table behind ResourceManage.
	/// </summary>
	public class StringTableTests
	{
		[Fact]
		public void KeysGiveTheirTexts()
		{
			Assert.Equal("Delete the selected keyboard?", ResourceManage.GetString("MsgAskDelKeyboard"));
			Assert.Equal("All Departments", ResourceManage.GetString("TitleAllDepartments"));
		}

		[Fact]
		public void PlainEnglishKeysComeBackAsTheyAre()
		{
			// A key missing from the table is returned as given, so plain English passes through.
			// Null gives an empty string rather than throwing.
			Assert.Equal("Scale Group", ResourceManage.GetString("Scale Group"));
			Assert.Equal("", ResourceManage.GetString(null));
		}

		[Fact]
		public void LineBreaksAndPlaceholdersAreKept()
		{
			// MsgValOutOfRange holds two placeholders and a line break, and both survive the
			// lookup.
			string sText = string.Format(ResourceManage.GetString("MsgValOutOfRange"), "1", "99");
			Assert.Contains("\r\n", sText);
			Assert.Contains("1", sText);
			Assert.Contains("99", sText);
		}

		[Fact]
		public void AccessKeyMarksAreRemoved()
		{
			// A single & is removed, while && becomes one literal &.
			Assert.Equal("Back", ResourceManage.RemoveAndItem("&Back"));
			Assert.Equal("Salt & Pepper", ResourceManage.RemoveAndItem("Salt && Pepper"));
		}

		[Fact]
		public void ALoadedResourceFileComesFirst()
		{
			string sFile = Path.Combine(Path.GetTempPath(), "SlpStringTable_" + Guid.NewGuid().ToString("N") + ".txt");
			// In the file, lines starting with # are skipped. Every other line is a key, a tab and
			// a text, and a written \n becomes CRLF.
			File.WriteAllText(sFile, "# test\nTitleAllGroups\tAlle Gruppen\nMsgSaveChanges\tSpeichern?\\nJa oder nein\n", Encoding.UTF8);
			try
			{
				ResourceManage.ChangeResource(sFile);
				Assert.Equal("Alle Gruppen", ResourceManage.GetString("TitleAllGroups"));
				Assert.Equal("Speichern?\r\nJa oder nein", ResourceManage.GetString("MsgSaveChanges"));
				// Keys the file lacks still come from the shipped table.
				Assert.Equal("All Departments", ResourceManage.GetString("TitleAllDepartments"));
				// ReleaseResource drops the loaded file, and the shipped text comes back.
				ResourceManage.ReleaseResource();
				Assert.Equal("All Groups", ResourceManage.GetString("TitleAllGroups"));
			}
			finally
			{
				// The file is released again in finally, so a failed assertion does not leave the
				// loaded texts in the process-wide table for other tests.
				ResourceManage.ReleaseResource();
				File.Delete(sFile);
			}
		}

		[Fact]
		public void FormTextsAreTranslated()
		{
			TestHelpers.OnWindowThread(() =>
			{
				using (System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel())
				using (System.Windows.Forms.Label label = new System.Windows.Forms.Label())
				using (System.Windows.Forms.Label inner = new System.Windows.Forms.Label())
				{
					label.Text = "TitleName";
					inner.Text = "Keep me";
					panel.Controls.Add(inner);
					// A ControlCollection needs an owner, and a new Control serves. Only the label
					// and the panel are passed to ChangeControlText.
					System.Windows.Forms.Control.ControlCollection controls = new System.Windows.Forms.Control.ControlCollection(new System.Windows.Forms.Control());
					controls.Add(label);
					controls.Add(panel);
					ResourceManage.ChangeControlText(controls);
					// "TitleName" is a key and becomes "Name". "Keep me" is no key and stays as it
					// is.
					Assert.Equal("Name", label.Text);
					Assert.Equal("Keep me", inner.Text);
				}
			});
		}

		/// <summary>
		/// Names of ids come from the table by the id's number: an id with several names
		/// (SlpSetupType.ScaleSettings is also SS_SETUP_SCALEDEF, SCALES, ...) has no one name the
		/// runtime returns, so a name taken from the enum shows whichever alias it picks.
		/// </summary>
		[Fact]
		public void SetupTypesAndScaleModelsShowNamesNotIds()
		{
			// These are the names that read as ids: any containing '_' or a lower-case letter
			// followed by an upper-case one, with '_' turned into a space. For example,
			// SS_SETUP_SCALEDEF becomes "SS SETUP SCALEDEF". No shown name may equal one of them.
			string[] aIdNames = Enum.GetNames(typeof(SlpSetupType))
				.Where(s => s.Contains("_") || Regex.IsMatch(s, "[a-z][A-Z]"))
				.Select(s => s.Replace('_', ' ')).ToArray();
			foreach (SlpSetupType nType in Enum.GetValues(typeof(SlpSetupType)))
			{
				Assert.DoesNotContain(SlpUtils.GetSlpSetupTypeName(nType), aIdNames);
			}
			// The lookup goes by the id's number, so this alias also shows "Scales".
			Assert.Equal("Scales", SlpUtils.GetSlpSetupTypeName(SlpSetupType.SS_SETUP_SCALEDEF));

			// Models have keys of their own: "Scale16".."Scale23" name the UNI-10 key categories.
			Assert.Equal("WM-Micro", SlpUtils.GetScaleModelName(SlpScaleModel.SLP_SM_WMMICRO));
			Assert.Equal("UNI-7", SlpUtils.GetScaleModelName(SlpScaleModel.UNI_7));
			// Every model number from 0 up to UpperLimit must have its own name, so no two models
			// may fall back to the same text.
			string[] aModels = Enumerable.Range(0, (int)SlpScaleModel.UpperLimit)
				.Select(n => SlpUtils.GetScaleModelName((SlpScaleModel)n)).ToArray();
			Assert.Equal(aModels.Length, aModels.Distinct().Count());
		}
	}

	/// <summary>
	/// Orders the lists rest on.
	/// </summary>
	public class ComparerTests
	{
		[Fact]
		public void FileNamesSortByTheirNumbers()
		{
			// Names are ordered by the number in them, giving 1, 2, 10 rather than 1, 10, 2. The
			// .bmp names come before the img names, and img1 comes before IMG02 by its number,
			// whatever the letter case.
			ArrayList aFiles = new ArrayList { "10.bmp", "2.bmp", "img1.png", "1.bmp", "IMG02.png" };
			aFiles.Sort(new FileNameComparer());
			Assert.Equal(new object[] { "1.bmp", "2.bmp", "10.bmp", "img1.png", "IMG02.png" }, aFiles.ToArray());
		}

		[Fact]
		public void RecordsSortByANumericColumn()
		{
			ArrayList aRecords = new ArrayList
			{
				new ArrayList { "b", 10 },
				new ArrayList { "a", 9 },
				new ArrayList { "c", (short)100 },
			};
			// Column 1 mixes int and short, and the values are compared as numbers (9 < 10 < 100),
			// so the order is a, b, c.
			aRecords.Sort(new ArrayComparerByNumeric(1));
			Assert.Equal("a", ((ArrayList)aRecords[0])[0]);
			Assert.Equal("c", ((ArrayList)aRecords[2])[0]);
		}

		[Fact]
		public void TwoFieldKeysMatchWhateverTheNumberType()
		{
			ArrayList aRecords = new ArrayList
			{
				new ArrayList { 1, 0, (short)62, 500 },
				new ArrayList { 1, 0, (short)2, 1 },
				new ArrayList { 2, 0, (short)62, 700 },
			};
			// Only fields 0 and 2 are compared, by value, so the int 62 in the search key matches
			// the short 62 of the record. BinarySearch needs the list to be sorted with this same
			// comparer first.
			IComparer comparer = new Fields2Comparer(0, 2);
			aRecords.Sort(comparer);
			int n = aRecords.BinarySearch(new ArrayList { 1, 0, 62 }, comparer);
			Assert.True(n >= 0);
			Assert.Equal(500, ((ArrayList)aRecords[n])[3]);
		}

		[Fact]
		public void NamesSortEitherWay()
		{
			List<string> aNames = new List<string> { "Scale 10", "scale 2", "Scale 1" };
			// true sorts ascending by the numbers in the names and ignores case; false gives the
			// reverse order.
			aNames.Sort(new TextNameComparer(true).Compare);
			Assert.Equal(new[] { "Scale 1", "scale 2", "Scale 10" }, aNames.ToArray());
			aNames.Sort(new TextNameComparer(false).Compare);
			Assert.Equal(new[] { "Scale 10", "scale 2", "Scale 1" }, aNames.ToArray());
		}
	}

	/// <summary>
	/// Rules of the table helpers (SlpApp) the screens rest on.
	/// </summary>
	public class TableRulesTests
	{
		[Fact]
		public void MessageTablesAreIds2To27()
		{
			// Ids 2 and 27 are the inclusive ends of the range, and 1 and 101 fall outside it.
			Assert.True(Teltavik.Slp.SlpApp.MsgTextTable.IsMsgTable((Teltavik.Slp.Setup.SlpDataTableId)2));
			Assert.True(Teltavik.Slp.SlpApp.MsgTextTable.IsMsgTable((Teltavik.Slp.Setup.SlpDataTableId)27));
			Assert.False(Teltavik.Slp.SlpApp.MsgTextTable.IsMsgTable((Teltavik.Slp.Setup.SlpDataTableId)1));
			Assert.False(Teltavik.Slp.SlpApp.MsgTextTable.IsMsgTable((Teltavik.Slp.Setup.SlpDataTableId)101));
		}

		[Fact]
		public void WeeklyEndIsTheNextEndDayAfterTheStart()
		{
			// The table is made with null as its first argument, and only GetNextWeeklyEnd is
			// used.
			Teltavik.Slp.SlpApp.PriceChangeTable table = new Teltavik.Slp.SlpApp.PriceChangeTable(null, Teltavik.Slp.Setup.SlpDataTableId.PRICE_CHANGES);
			// Started on Monday 2024-01-01 at 09:00; ends on Wednesdays and Fridays at 18:00.
			DateTime dtStart = new DateTime(2024, 1, 1, 9, 0, 0);
			// Only dtEnd's time of day matters here; its date part is replaced by the day that is
			// found.
			DateTime dtEnd = new DateTime(2000, 1, 1, 18, 0, 0);
			// The day flags are indexed like DayOfWeek, Sunday first, so "NNNYNYN" marks Wednesday
			// and Friday. From a Monday 09:00 start, the nearest end is the Wednesday at 18:00,
			// two days later.
			Assert.True(table.GetNextWeeklyEnd("NNNYNYN".ToCharArray(), dtStart, ref dtEnd));
			Assert.Equal(new DateTime(2024, 1, 3, 18, 0, 0), dtEnd);
			// An end day the same day but before the start time moves on a week.
			dtEnd = new DateTime(2000, 1, 1, 8, 0, 0);
			// Only Monday is flagged, and 08:00 falls before the 09:00 start, so the end is seven
			// days later.
			Assert.True(table.GetNextWeeklyEnd("NYNNNNN".ToCharArray(), dtStart, ref dtEnd));
			Assert.Equal(new DateTime(2024, 1, 8, 8, 0, 0), dtEnd);
			// With no day flagged there is no end to find, and the call returns false.
			Assert.False(table.GetNextWeeklyEnd("NNNNNNN".ToCharArray(), dtStart, ref dtEnd));
		}

		[Fact]
		public void ControlFlagBitsSetAndClear()
		{
			// Setting PLUDISABLED makes the PLU inactive. Clearing it again gives back 0, which
			// shows that no other bit was touched.
			long nFlags = Teltavik.Slp.SlpApp.PluTable.ChangeControlFlag(0, Teltavik.Slp.SlpApp.PluCtrlFlagIdx.PLUDISABLED, true);
			Assert.False(Teltavik.Slp.SlpApp.PluTable.IsActive(nFlags));
			nFlags = Teltavik.Slp.SlpApp.PluTable.ChangeControlFlag(nFlags, Teltavik.Slp.SlpApp.PluCtrlFlagIdx.PLUDISABLED, false);
			Assert.True(Teltavik.Slp.SlpApp.PluTable.IsActive(nFlags));
			Assert.Equal(0, nFlags);
		}

		[Fact]
		public void DefaultKeyboardsAreKeptByModelAndKind()
		{
			Teltavik.Slp.SlpApp.DefaultKbdList list = new Teltavik.Slp.SlpApp.DefaultKbdList();
			Teltavik.Slp.SlpApp.DefaultKbd hanging = new Teltavik.Slp.SlpApp.DefaultKbd();
			hanging.m_nModel = Teltavik.Slp.Setup.SlpScaleModel.UNI3;
			list.SetDefaultKbd(hanging, Teltavik.Slp.SlpApp.SlpUni3Type.HANGING);
			Teltavik.Slp.SlpApp.DefaultKbd bench = new Teltavik.Slp.SlpApp.DefaultKbd();
			bench.m_nModel = Teltavik.Slp.Setup.SlpScaleModel.UNI3;
			list.SetDefaultKbd(bench, Teltavik.Slp.SlpApp.SlpUni3Type.BENCH);
			// The assign screen asks by the terminal's model and the UNI-3 kind names.
			Assert.Same(hanging, list.GetDefaultKbd(Teltavik.Slp.Setup.SlpScaleModel.UT_V4500, Teltavik.Slp.SlpApp.SlpUni3Type.UNI3));
			Assert.Same(bench, list.GetDefaultKbd(Teltavik.Slp.Setup.SlpScaleModel.UT_V4500, Teltavik.Slp.SlpApp.SlpUni3Type.UNI3_SELF));
			// Saving again replaces the kind's keyboard.
			Teltavik.Slp.SlpApp.DefaultKbd hanging2 = new Teltavik.Slp.SlpApp.DefaultKbd();
			hanging2.m_nModel = Teltavik.Slp.Setup.SlpScaleModel.UNI3;
			// Saving under the same model and kind replaces the earlier keyboard instead of adding
			// a second one.
			list.SetDefaultKbd(hanging2, Teltavik.Slp.SlpApp.SlpUni3Type.HANGING);
			Assert.Same(hanging2, list.GetDefaultKbd(Teltavik.Slp.Setup.SlpScaleModel.UNI3, Teltavik.Slp.SlpApp.SlpUni3Type.HANGING));
			// Nothing was saved for UNI_7, so the lookup gives null.
			Assert.Null(list.GetDefaultKbd(Teltavik.Slp.Setup.SlpScaleModel.UNI_7));
		}
	}
}
