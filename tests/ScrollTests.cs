using System;
using System.Drawing;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class ScrollTests
	{
		// One tick of a scroll timer, as the timer raises it.
		static void Tick(Control control)
		{
			Ui.Call(control, "Timer_Elapsed", null, null);
		}

		[Fact]
		public void IndicatorRotatesItsCaptionAndRestoresIt()
		{
			Indicator indicator = new Indicator { Caption = "A&B c" };
			Label footer = Ui.Child<Label>(indicator);
			Assert.Equal("A&&B c", footer.Text);
			Tick(indicator);
			Tick(indicator);
			Assert.Equal("&&B cA", footer.Text);
			indicator.endScroll();
			Assert.Equal("A&&Bc", indicator.Caption);
			Assert.False(indicator.IsScrolling);
		}

		[Theory]
		[InlineData(ZMScrollDirection.RightToLeft)]
		[InlineData(ZMScrollDirection.LeftToRight)]
		[InlineData(ZMScrollDirection.None)]
		public void TickerRotatesOneCharacterPerTick(ZMScrollDirection direction)
		{
			ZMTicker ticker = new ZMTicker { Caption = "a&b  c", ScrollDirection = direction };
			Label message = Ui.Child<Label>(ticker);
			Assert.Equal("a&&b  c", message.Text);
			string padded = ticker.Caption;
			Assert.Equal(' ', padded[0]);
			Assert.True(padded.Length > 70);
			Tick(ticker);
			Tick(ticker);
			string expected = direction == ZMScrollDirection.RightToLeft ? padded.Substring(1) + padded[0]
				: direction == ZMScrollDirection.LeftToRight ? padded[padded.Length - 1] + padded.Substring(0, padded.Length - 1)
				: padded;
			Assert.Equal(expected, message.Text);
			ticker.endScroll();
			Assert.Equal("a&&bc", ticker.Caption);
		}

		[Fact]
		public void IrregHexaHoldsItsBarsWithinTheMaximum()
		{
			IrregHexa hexa = new IrregHexa { Size = new Size(150, 80), BarFillColor = Color.Red, FooterCaption = "a&b" };
			Assert.Equal(24, hexa.MaximumBars);
			Assert.Throws<Exception>(() => hexa.CurrentBars = 25);
			hexa.CurrentBars = 24;
			hexa.CurrentBars = 10;
			hexa.LeaveBars = 10;
			Assert.Equal(0, hexa.LeaveBars);
			hexa.LeaveBars = 4;
			Assert.Equal(4, hexa.LeaveBars);

			Func<Color, bool> red = c => c.R > 200 && c.G < 60;
			Bitmap some = Ui.Draw(hexa);
			hexa.LeaveBars = 0;
			Bitmap all = Ui.Draw(hexa);
			Rectangle whole = new Rectangle(Point.Empty, all.Size);
			Assert.True(Ui.Count(all, whole, red) > Ui.Count(some, whole, red));

			Label footer = Ui.Child<Label>(hexa);
			Tick(hexa);
			Tick(hexa);
			Assert.Equal("&&ba", footer.Text);
		}
	}
}
