using System.Drawing;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.SlpClientTools.Indicator;
using Teltavik.Slp.UI.WinControls;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	public class UiControlsTests
	{
		/// <summary>
		/// The designer code ORs a colour flag with a style flag (SelectTableUni10Image's Bulk Load
		/// button: GREEN | NODEFAULT); the button must keep both and paint the green face, while a
		/// button with the same back colour and a plain kind paints that back colour.
		/// </summary>
		[Fact]
		public void ButtonTypeCombinationPicksTheLook()
		{
			OnWindowThread(() =>
			{
				using (ButtonEx buttonBulkLoad = new ButtonEx())
				using (ButtonEx buttonCancel = new ButtonEx())
				{
					buttonBulkLoad.BackImage = null;
					buttonBulkLoad.ButtonType = ((ButtonEx.ButtonTypes)((ButtonEx.ButtonTypes.GREEN | ButtonEx.ButtonTypes.NODEFAULT)));
					buttonBulkLoad.BackColor = Color.WhiteSmoke;
					buttonBulkLoad.Font = new Font("Tahoma", 9F);
					buttonBulkLoad.ImageSize = new Size(62, 30);
					buttonBulkLoad.Size = new Size(62, 30);
					buttonBulkLoad.Text = "Bulk Load";
					buttonBulkLoad.UseVisualStyleBackColor = false;

					buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
					buttonCancel.BackColor = Color.WhiteSmoke;
					buttonCancel.Size = new Size(62, 30);
					buttonCancel.Text = "Cancel";

					Assert.Equal(ButtonEx.ButtonTypes.NODEFAULT, buttonBulkLoad.ButtonType & ButtonEx.ButtonTypes.NODEFAULT);
					Assert.Equal(ButtonEx.ButtonTypes.GREEN, buttonBulkLoad.ButtonType & ButtonEx.ButtonTypes.GREEN);

					Color colorGreen = FacePixel(buttonBulkLoad);
					Assert.True(colorGreen.G > colorGreen.R + 40 && colorGreen.G > colorGreen.B + 40, "face " + colorGreen);

					Color colorPlain = FacePixel(buttonCancel);
					Assert.True(colorPlain.R > 200 && colorPlain.G > 200 && colorPlain.B > 200, "face " + colorPlain);

					Assert.Equal("Cancel", ButtonEx.GetToolTip(buttonCancel.ButtonType));
				}
			});
		}

		/// <summary>
		/// The indicator tare's weight box (7 long, 1 decimal: at most 99999.9) refuses a weight
		/// above that typed without decimals or ending in the point, and takes the largest.
		/// </summary>
		[Fact]
		public void IndicatorDecimalBoxRefusesWholeWeightsAboveItsMaximum()
		{
			OnWindowThread(() =>
			{
				using (IzDecimalTextBox box = new IzDecimalTextBox())
				{
					box.FieldLength = 7;
					box.CreateControl();
					foreach (string sText in new[] { "999999", "999999." })
					{
						box.Text = sText;
						Assert.False(box.DoOnValidating(false), sText);
					}
					foreach (string sText in new[] { "99999", "99999.9" })
					{
						box.Text = sText;
						Assert.True(box.DoOnValidating(false), sText);
					}
				}
			});
		}

		/// <summary>
		/// A number typed without a point in the decimal box is shown, on leaving it, with the
		/// box's count of decimals (kept negative).
		/// </summary>
		[Fact]
		public void UserTextBoxShowsAWholeNumberWithItsDecimals()
		{
			OnWindowThread(() =>
			{
				foreach (int nDecCount in new[] { 1, 2, 3 })
				{
					using (UserTextBoxCtrl box = new UserTextBoxCtrl())
					{
						box.nDecCount = nDecCount;
						box.TextValue = "1250";
						CallHandler(box, "textBox1_Leave", null, System.EventArgs.Empty);
						Assert.Equal(new[] { "-125.0", "-12.50", "-1.250" }[nDecCount - 1], box.TextValue);
					}
				}
			});
		}

		/// <summary>A pixel of the face, clear of the frame and the text.</summary>
		private static Color FacePixel(ButtonEx button)
		{
			using (Bitmap bitmap = new Bitmap(button.Width, button.Height))
			{
				button.DrawToBitmap(bitmap, new Rectangle(0, 0, button.Width, button.Height));
				return bitmap.GetPixel(3, 3);
			}
		}
	}
}
