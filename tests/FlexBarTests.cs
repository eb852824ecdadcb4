/*
 * Checks FlexBar's drawing: bar lengths in proportion to their values, one BarDraw child per bar
 * holding its tooltip, and a blank control when there are no bars or every value is zero.
 */
using System.Drawing;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class FlexBarTests
	{
		[Fact]
		public void BarLengthsFollowValuesAndCarryTooltips()
		{
			FlexBar bar = new FlexBar { Width = 300, Height = 100, BackColor = Color.White };
			bar.Bars.Add(new BarItem(10, Color.Red, "a", "10", "ten"));
			bar.Bars.Add(new BarItem(5, Color.Blue, "b", "5", "five"));
			Bitmap bmp = Ui.Draw(bar);
			int red = Ui.Count(bmp, new Rectangle(0, 15, bmp.Width, 1), Ui.Is(Color.Red));
			int blue = Ui.Count(bmp, new Rectangle(0, 45, bmp.Width, 1), Ui.Is(Color.Blue));
			Assert.True(red > 100);
			// Bars scale to the largest value, so the bar for 5 should be half the bar for 10,
			// within 4 pixels either way.
			Assert.InRange(blue * 2, red - 4, red + 4);
			Assert.Equal(2, bar.Controls.Count);
			BarDraw first = (BarDraw)bar.Controls[0];
			// The tooltip is read from BarDraw's private field tp.
			ToolTip tip = (ToolTip)typeof(BarDraw).GetField("tp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(first);
			Assert.Equal("ten", tip.GetToolTip(first));
			Ui.Raise(first, "OnMouseEnter", System.EventArgs.Empty);
			Ui.Raise(first, "OnMouseLeave", System.EventArgs.Empty);
			// The tooltip text survives the mouse entering and leaving the bar.
			Assert.Equal("ten", tip.GetToolTip(first));
			Assert.True(first.Bounds.IntersectsWith(new Rectangle(0, 15, 300, 1)));
		}

		[Fact]
		public void NoBarsOrZeroValuesDrawNothing()
		{
			FlexBar bar = new FlexBar { Width = 200, Height = 60, BackColor = Color.White, AxisBorderColor = Color.Black };
			// A lone zero value makes the largest value 0, so nothing is drawn, not even the axis
			// whose colour is set.
			bar.Bars.Add(new BarItem(0, Color.Red, "", "", ""));
			AssertBlank(Ui.Draw(bar));
			bar.Bars.Add(new BarItem(3, Color.Red, "", "", ""));
			Ui.Draw(bar);
			// The zero bar also gets its own BarDraw once another bar has a value.
			Assert.Equal(2, bar.Controls.Count);
			bar.Bars.Clear();
			AssertBlank(Ui.Draw(bar));
			// Clearing the bars leaves a blank control with no BarDraw children.
			Assert.Empty(bar.Controls);
		}

		static void AssertBlank(Bitmap bmp)
		{
			Assert.Equal(bmp.Width * bmp.Height, Ui.Count(bmp, new Rectangle(Point.Empty, bmp.Size), Ui.Is(Color.White)));
		}
	}
}
