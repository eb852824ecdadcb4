using System.Drawing;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class FlexBarTests
	{
		static int CountColor(Bitmap bmp, int y, Color color)
		{
			int count = 0;
			for (int x = 0; x < bmp.Width; x++)
				if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb())
					count++;
			return count;
		}

		static Bitmap Draw(Control control)
		{
			Bitmap bmp = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bmp, new Rectangle(0, 0, control.Width, control.Height));
			return bmp;
		}

		[Fact]
		public void BarLengthsFollowValuesAndCarryTooltips()
		{
			FlexBar bar = new FlexBar { Width = 300, Height = 100, BackColor = Color.White };
			bar.Bars.Add(new BarItem(10, Color.Red, "a", "10", "ten"));
			bar.Bars.Add(new BarItem(5, Color.Blue, "b", "5", "five"));
			Bitmap bmp = Draw(bar);
			int red = CountColor(bmp, 15, Color.Red);
			int blue = CountColor(bmp, 45, Color.Blue);
			Assert.True(red > 100);
			Assert.InRange(blue * 2, red - 4, red + 4);
			Assert.Equal(2, bar.Controls.Count);
			BarDraw first = (BarDraw)bar.Controls[0];
			ToolTip tip = (ToolTip)typeof(BarDraw).GetField("tp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(first);
			Assert.Equal("ten", tip.GetToolTip(first));
			Assert.True(first.Bounds.IntersectsWith(new Rectangle(0, 15, 300, 1)));
		}

		[Fact]
		public void NoBarsOrZeroValuesDrawNothing()
		{
			FlexBar bar = new FlexBar { Width = 200, Height = 60, BackColor = Color.White, AxisBorderColor = Color.Black };
			bar.Bars.Add(new BarItem(0, Color.Red, "", "", ""));
			AssertBlank(Draw(bar));
			bar.Bars.Add(new BarItem(3, Color.Red, "", "", ""));
			Draw(bar);
			Assert.Equal(2, bar.Controls.Count);
			bar.Bars.Clear();
			AssertBlank(Draw(bar));
			Assert.Empty(bar.Controls);
		}

		static void AssertBlank(Bitmap bmp)
		{
			for (int y = 0; y < bmp.Height; y++)
				Assert.Equal(bmp.Width, CountColor(bmp, y, Color.White));
		}
	}
}
