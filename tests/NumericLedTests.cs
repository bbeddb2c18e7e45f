using System.Drawing;
using GALDALOR.Instruments.Common;
using Xunit;

// The controls share one message loop under Mono, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALDALOR.Instruments.NumericLed.Tests
{
	public class NumericLedTests
	{
		// One cell 66 x 100 with no border or spacing: a 60 x 100 glyph beside a 6-pixel strip,
		// so the anchor points stand at x 2, 30, 58 and y 2, 50, 98.
		private static Bitmap Render(NumericLedDisplayMode mode, string text, int digits)
		{
			NumericLed led = new NumericLed();
			led.Size = new Size(66 * digits, 100);
			led.BorderWidth = 0;
			led.Spacing = 0;
			led.SegmentWidth = 4;
			led.SegmentSeparation = 1;
			led.Digits = digits;
			led.DisplayMode = mode;
			led.BackColor = Color.Black;
			led.OnColor = Color.Red;
			led.OffColor = Color.Blue;
			led.Text = text;
			Bitmap bitmap = new Bitmap(led.Width, led.Height);
			led.DrawToBitmap(bitmap, new Rectangle(Point.Empty, led.Size));
			return bitmap;
		}

		private static void AssertColor(Color expected, Bitmap bitmap, int x, int y)
		{
			Assert.Equal(expected.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
		}

		[Fact]
		public void EachModeLightsTheSegmentsOfItsCharacterAndDrawsTheOthersOff()
		{
			using (Bitmap normal = Render(NumericLedDisplayMode.Normal, "F", 1))
			{
				AssertColor(Color.Red, normal, 30, 2);   // top
				AssertColor(Color.Blue, normal, 58, 26); // upper right
				AssertColor(Color.Red, normal, 30, 50);  // middle
				AssertColor(Color.Black, normal, 30, 26);
			}
			using (Bitmap text = Render(NumericLedDisplayMode.Text, "x", 1))
			{
				AssertColor(Color.Red, text, 16, 26);   // upper left diagonal
				AssertColor(Color.Blue, text, 30, 26);  // upper centre
				AssertColor(Color.Blue, text, 30, 2);   // top
			}
			using (Bitmap character = Render(NumericLedDisplayMode.Character, "T", 1))
			{
				// Dots stand 12 across and 100/7 down, the first centred at (6, 7).
				AssertColor(Color.Red, character, 6, 7);
				AssertColor(Color.Blue, character, 6, 21);
				AssertColor(Color.Red, character, 30, 21);
				AssertColor(Color.Black, character, 12, 14);
			}
		}

		[Fact]
		public void TextIsRightAlignedAndAPointTakesNoCell()
		{
			using (Bitmap bitmap = Render(NumericLedDisplayMode.Normal, "1.2", 3))
			{
				AssertColor(Color.Blue, bitmap, 58, 26);       // the first cell is unused
				AssertColor(Color.Red, bitmap, 66 + 58, 26);   // "1"
				AssertColor(Color.Red, bitmap, 66 + 63, 98);   // its decimal point
				AssertColor(Color.Red, bitmap, 132 + 30, 2);   // "2"
			}
		}
	}
}
