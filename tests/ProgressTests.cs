/*
 * Checks that the vertical progress bar lights boxes in proportion to its value, clamps the value
 * to the maximum, sizes its box count from the height, and draws captions beside and below the
 * boxes.
 */
using System.Drawing;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class ProgressTests
	{
		/// <summary>
		/// Counts runs of red pixels down one column 12 pixels in from the right edge, and each run
		/// is one lit box.
		/// </summary>
		static int LitBoxes(VProgressBar bar)
		{
			Bitmap bmp = Ui.Draw(bar);
			int boxes = 0;
			bool inBox = false;
			for (int y = 0; y < bmp.Height; y++)
			{
				bool lit = bmp.GetPixel(bmp.Width - 12, y).ToArgb() == Color.Red.ToArgb();
				if (lit && !inBox)
					boxes++;
				inBox = lit;
			}
			return boxes;
		}

		[Fact]
		public void LitBoxesFollowTheValueAndHoldAtTheMaximum()
		{
			// At height 100 the bar holds 5 boxes, and 60 of 100 lights 3 of them; at height 200
			// it holds 10.
			VProgressBar bar = new VProgressBar { Size = new Size(40, 100), BoxWidth = 20, BoxHeight = 10, Margin = 10, BoxColor = Color.Red, MaximumValue = 100 };
			bar.CurrentValue = 60;
			Assert.Equal(5, bar.MaximumBoxes);
			Assert.Equal(3, LitBoxes(bar));
			// A value above MaximumValue is stored as the maximum, and lowering MaximumValue below
			// the value pulls the value down to it.
			bar.CurrentValue = 150;
			Assert.Equal(100, bar.CurrentValue);
			Assert.Equal(5, LitBoxes(bar));
			bar.Height = 200;
			Assert.Equal(10, LitBoxes(bar));
			bar.MaximumValue = 50;
			Assert.Equal(50, bar.CurrentValue);

			// A caption takes its strip from the boxes, and every box still shows.
			bar.Height = 100;
			bar.Caption = "Load";
			Assert.Equal(bar.CurrentBoxes, LitBoxes(bar));
			Assert.True(bar.MaximumBoxes < 5);
		}

		[Fact]
		public void CaptionsAreDrawnBesideTheBoxes()
		{
			VProgressBar bar = new VProgressBar { Size = new Size(120, 100), BoxWidth = 20, BoxHeight = 10, Margin = 10, BoxColor = Color.Red,
				BackColor = Color.White, ForeColor = Color.Black, MaximumValue = 100, Caption = "Load" };
			bar.Captions.Add("High");
			bar.Captions.Add("Low");
			Bitmap bmp = Ui.Draw(bar);
			// Dark pixels count as caption ink; the test only requires text in the top-left area
			// and in the bottom 15-pixel strip.
			System.Func<Color, bool> ink = c => c.GetBrightness() < 0.4f;
			Assert.True(Ui.Count(bmp, new Rectangle(0, 0, 80, 80), ink) > 10);
			Assert.True(Ui.Count(bmp, new Rectangle(0, 85, 120, 15), ink) > 10);

			// Fewer captions than ShowCaptions asks for draws them all one line high.
			bar.Captions.Add("Mid");
			bar.ShowCaptions = 2;
			bar.Captions = new System.Collections.ArrayList { "Only" };
			// Drawing must not throw when ShowCaptions asks for more lines than Captions holds.
			Ui.Draw(bar);
		}
	}
}
