/*
 * Tests the scrolling caption controls: Indicator, ZMTicker and IrregHexa rotate their label text
 * on each timer tick and restore it when scrolling ends. Ticks are normally raised by calling the
 * private Timer_Elapsed directly. The last test instead runs the real timers under the message
 * loop, checking that every text change happens on the thread that created the form. IrregHexa's
 * bar limits and lit bar count are checked too.
 */
using System;
using System.Drawing;
using System.Threading;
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
			// Both the sender and the event arguments are passed as null.
			Ui.Call(control, "Timer_Elapsed", null, null);
		}

		[Fact]
		public void IndicatorRotatesItsCaptionAndRestoresIt()
		{
			Indicator indicator = new Indicator { Caption = "A&B c" };
			Label footer = Ui.Child<Label>(indicator);
			// The ampersand is doubled in the label text, so the label shows it rather than
			// reading it as a mnemonic prefix.
			Assert.Equal("A&&B c", footer.Text);
			Tick(indicator);
			Tick(indicator);
			// After two ticks the expected text is the caption moved left by one character, still
			// with the ampersand doubled.
			Assert.Equal("&&B cA", footer.Text);
			indicator.endScroll();
			// endScroll puts the unrotated text back and clears IsScrolling.
			Assert.Equal("A&&B c", indicator.Caption);
			Assert.False(indicator.IsScrolling);
		}

		[Fact]
		public void IndicatorShowsItsFooterInTheBottomStrip()
		{
			Indicator indicator = new Indicator { Size = new Size(200, 100), Caption = "Footer" };
			Label footer = Ui.Child<Label>(indicator);
			int strip;
			// The caption height is measured with the control's own graphics and font, as the
			// strip is sized.
			using (Graphics g = indicator.CreateGraphics())
				strip = (int)g.MeasureString(indicator.Caption, indicator.Font).Height;
			// The strip OnPaint keeps for the caption: the full width and the caption's height.
			Assert.Equal(new Rectangle(0, 100 - strip, 200, strip), footer.Bounds);
			Assert.Equal(ContentAlignment.MiddleCenter, footer.TextAlign);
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
			// Once set, the ticker's caption reads back padded with leading spaces to more than 70
			// characters.
			Assert.Equal(' ', padded[0]);
			Assert.True(padded.Length > 70);
			Tick(ticker);
			Tick(ticker);
			// RightToLeft moves the first character to the end, LeftToRight moves the last to the
			// front, and None leaves the text unchanged.
			string expected = direction == ZMScrollDirection.RightToLeft ? padded.Substring(1) + padded[0]
				: direction == ZMScrollDirection.LeftToRight ? padded[padded.Length - 1] + padded.Substring(0, padded.Length - 1)
				: padded;
			Assert.Equal(expected, message.Text);
			ticker.endScroll();
			Assert.Equal("a&&b  c", ticker.Caption);
		}

		// The red bars that reach the lowest row with any red: every bar stands on the baseline.
		static int Bars(IrregHexa hexa)
		{
			Bitmap bmp = Ui.Draw(hexa);
			Func<int, int, bool> red = (x, y) => bmp.GetPixel(x, y).R > 200 && bmp.GetPixel(x, y).G < 60;
			// Scans from the bottom row up and returns the number of separate red runs in the
			// first row that has any.
			for (int y = bmp.Height - 1; y >= 0; y--)
			{
				int runs = 0;
				for (int x = 0; x < bmp.Width; x++)
					if (red(x, y) && (x == 0 || !red(x - 1, y)))
						runs++;
				if (runs > 0)
					return runs;
			}
			return 0;
		}

		[Fact]
		public void IrregHexaHoldsItsBarsWithinTheMaximum()
		{
			IrregHexa hexa = new IrregHexa { Size = new Size(150, 80), BarFillColor = Color.Red, FooterCaption = "a&b" };
			Assert.Equal(24, hexa.MaximumBars);
			// Assert.Throws requires exactly System.Exception for a count above MaximumBars.
			Assert.Throws<Exception>(() => hexa.CurrentBars = 25);
			hexa.CurrentBars = 24;
			hexa.CurrentBars = 10;
			// LeaveBars equal to CurrentBars is stored as 0, while 4 of 10 is kept.
			hexa.LeaveBars = 10;
			Assert.Equal(0, hexa.LeaveBars);
			hexa.LeaveBars = 4;
			Assert.Equal(4, hexa.LeaveBars);

			// 10 bars less 4 left bars gives 6 red bars; with LeaveBars at 0 all 10 are red.
			Assert.Equal(6, Bars(hexa));
			hexa.LeaveBars = 0;
			Assert.Equal(10, Bars(hexa));

			Label footer = Ui.Child<Label>(hexa);
			Assert.Equal("a&&b", footer.Text);
			Tick(hexa);
			Tick(hexa);
			Assert.Equal("&&ba", footer.Text);

			// Too narrow for a single bar.
			hexa.Width = 10;
			Assert.Equal(0, hexa.MaximumBars);
			// Drawing with no room for a bar must not throw.
			Ui.Draw(hexa);
		}

		[Fact]
		public void ScrollTimersTickOnTheUiThread()
		{
			int ui = Thread.CurrentThread.ManagedThreadId, ticks = 0, offThread = 0;
			Form form = new Form { Size = new Size(400, 300) };
			Indicator indicator = new Indicator { Size = new Size(150, 60), Caption = "Indicator" };
			ZMTicker ticker = new ZMTicker { Top = 60, Size = new Size(300, 60), Caption = "Ticker", ScrollDirection = ZMScrollDirection.RightToLeft };
			IrregHexa hexa = new IrregHexa { Top = 120, Size = new Size(150, 100), FooterCaption = "Hexa" };
			form.Controls.AddRange(new Control[] { indicator, ticker, hexa });
			foreach (Control control in form.Controls)
				Ui.Child<Label>(control).TextChanged += delegate
				{
					ticks++;
					if (Thread.CurrentThread.ManagedThreadId != ui)
						offThread++;
				};
			form.Show();
			indicator.beginScroll();
			ticker.beginScroll();
			hexa.beginTimer();
			Ui.Pump(1000);
			indicator.endScroll();
			ticker.endScroll();
			hexa.endTimer();
			form.Close();
			Assert.True(ticks >= 6);
			// At least six text changes in one second across the three controls, and none off the
			// UI thread.
			Assert.Equal(0, offThread);
		}
	}
}
