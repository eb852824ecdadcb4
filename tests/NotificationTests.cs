/*
 * Tests ZMNotificatioWindow in its message and status modes through a probe subclass that exposes
 * its text rectangles, paints into a bitmap the size of NotificationImage and reruns the slide
 * cycle over a chosen working area. With 1 as the last argument, the window is expected to have
 * slid up, held and slid back down before the show call returns. The checks look for dark ink
 * inside each text rectangle, a region matching the 160 by 120 image, a held top at the working
 * area's bottom less the height, and hiding or closing that clears visibility and the shown flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class NotificationTests
	{
		class Probe : ZMNotificatioWindow
		{
			public Probe(bool blnStatus) : base(blnStatus) { }
			/// <summary>
			/// The order is transport caption, title, VPN caption, text; the message-mode test
			/// reads indexes 1 and 3.
			/// </summary>
			public Rectangle[] Rows { get { return new[] { rCaptionTransport, rTitle, rCaptionVPN, rText }; } }
			// Runs the slide-up, hold and slide-down cycle again over another working area.
			public void Slide(Rectangle area)
			{
				rScreen = area;
				// Puts the window at zero height at the area's bottom right corner, as at the
				// start of a slide.
				SetBounds(area.Right - Width, area.Bottom, Width, 0);
				IsNotificationShown = true;
				ClockState = ClockStates.Opening;
				viewTimer();
			}
			public Bitmap Draw()
			{
				Bitmap bmp = new Bitmap(NotificationImage.Width, NotificationImage.Height);
				using (Graphics g = Graphics.FromImage(bmp))
					OnPaint(new PaintEventArgs(g, new Rectangle(Point.Empty, bmp.Size)));
				return bmp;
			}
		}

		static Bitmap White()
		{
			Bitmap bmp = new Bitmap(160, 120);
			using (Graphics g = Graphics.FromImage(bmp))
				g.Clear(Color.White);
			return bmp;
		}

		/// <summary>
		/// Returns true at the first pixel inside rect with brightness under 0.5.
		/// </summary>
		static bool HasInk(Bitmap bmp, Rectangle rect)
		{
			for (int x = rect.Left; x < rect.Right; x++)
				for (int y = rect.Top; y < rect.Bottom; y++)
					if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
						return true;
			return false;
		}

		[Fact]
		public void MessageModeShowsHoldsAndCloses()
		{
			Probe window = new Probe(false) { NotificationImage = White() };
			window.ShowNotificationWindow("Title", "Body", 1);
			Assert.True(window.HasDrawn);
			Assert.False(window.IsNotificationShown);
			Assert.Equal(ZMNotificatioWindow.ClockStates.None, window.ClockState);
			// The call returns only after the whole cycle, with the window back below the working
			// area.
			Assert.True(window.Top >= Screen.PrimaryScreen.WorkingArea.Bottom);
			Bitmap bmp = window.Draw();
			Assert.True(HasInk(bmp, window.Rows[1]));
			Assert.True(HasInk(bmp, window.Rows[3]));
		}

		[Fact]
		public void StatusModeShowsFourTextsInsideTheImageRegion()
		{
			Probe window = new Probe(true) { NotificationImage = White() };
			window.ShowStatusWindow("Wired", "00:10", "Office", "00:05", 1);
			Assert.False(window.IsNotificationShown);
			Bitmap bmp = window.Draw();
			foreach (Rectangle row in window.Rows)
				Assert.True(HasInk(bmp, row));
			// A repaint keeps the region: setting one would repaint the window again.
			Region region = window.Region;
			window.Draw();
			Assert.Same(region, window.Region);
			using (Graphics g = window.CreateGraphics())
			{
				RectangleF bounds = window.Region.GetBounds(g);
				Assert.Equal(PointF.Empty, bounds.Location);
				Assert.InRange(bounds.Width, 159, 160);
				Assert.InRange(bounds.Height, 119, 120);
			}
		}

		[Fact]
		public void HeldWindowMeetsTheBottomOfAWorkingAreaBelowTheTop()
		{
			Probe window = new Probe(false) { NotificationImage = White() };
			window.ShowNotificationWindow("Title", "Body", 1);
			// The highest the window goes is where it holds, at its full height of 120.
			int top = int.MaxValue;
			window.LocationChanged += delegate { top = Math.Min(top, window.Top); };
			window.Slide(new Rectangle(0, 40, 1024, 600));
			// The area's bottom is 40 + 600 = 640, so the highest top reached must be 520.
			Assert.Equal(640, top + 120);
		}

		[Fact]
		public void HideSlidesDownFromAnyTopAndClosingClearsTheFlag()
		{
			Probe window = new Probe(false) { NotificationImage = White() };
			window.ShowNotificationWindow("", "", 1);
			window.Show();
			// An arbitrary top and height; hiding still ends with the window below the working
			// area.
			window.SetBounds(800, 701, 160, 67);
			window.HideNotificationWindow();
			Assert.False(window.Visible);
			Assert.True(window.Top >= Screen.PrimaryScreen.WorkingArea.Bottom);

			window.Show();
			window.IsNotificationShown = true;
			window.Close();
			// Closing clears IsNotificationShown even though it was just set.
			Assert.False(window.IsNotificationShown);
		}
	}
}
