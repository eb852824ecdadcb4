/*
 * Tests the button controls through pixel colours and raised events. FlexButton's red border moves
 * between its right and left edges as the mouse hovers, presses and leaves, and its caption image
 * moves with the caption direction and fades when the button is disabled. ImgButton and
 * ImgButtonAdvance swap their off and on images on hover and press and raise Click on the Return
 * key; ImgButton also sizes itself to its caption. ZMConnect is checked for the image and cursor
 * of each connect state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class ButtonTests
	{
		[Fact]
		public void FlexButtonDrawsHoverPressAndReleaseBorders()
		{
			FlexButton button = new FlexButton { Size = new Size(60, 50), BackColor = Color.White, ActiveBorderColor = Color.Red };
			Func<Bitmap, Point, bool> red = (bmp, p) => bmp.GetPixel(p.X, p.Y).ToArgb() == Color.Red.ToArgb();
			// A point on the right edge and one on the left edge at half height, where the red
			// border is looked for.
			Point right = new Point(59, 25), left = new Point(0, 25);
			Bitmap idle = Ui.Draw(button);
			Assert.False(red(idle, right) || red(idle, left));
			string events = "";
			button.MouseEnter += delegate { events += "enter "; };
			button.MouseLeave += delegate { events += "leave"; };
			Ui.Raise(button, "OnMouseEnter", EventArgs.Empty);
			Bitmap hover = Ui.Draw(button);
			// Hovering puts the red border on the right edge only; pressing moves it to the left
			// edge, and releasing moves it back.
			Assert.True(red(hover, right) && !red(hover, left));
			Ui.Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Bitmap pressed = Ui.Draw(button);
			Assert.True(red(pressed, left) && !red(pressed, right));
			Ui.Raise(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Assert.True(red(Ui.Draw(button), right));
			Ui.Raise(button, "OnMouseLeave", EventArgs.Empty);
			Assert.False(red(Ui.Draw(button), right));
			// The MouseEnter and MouseLeave handlers each ran once, in that order.
			Assert.Equal("enter leave", events);
		}

		/// <summary>
		/// Returns the first row from the top where column 30 is strongly blue with little red, or
		/// -1 when no row is.
		/// </summary>
		static int FirstBlueRow(FlexButton button)
		{
			Bitmap bmp = Ui.Draw(button);
			for (int y = 0; y < bmp.Height; y++)
				if (bmp.GetPixel(30, y).B > 200 && bmp.GetPixel(30, y).R < 60)
					return y;
			return -1;
		}

		[Fact]
		public void FlexButtonPutsItsCaptionAboveOrBelowTheImageAndFadesItWhenDisabled()
		{
			FlexButton button = new FlexButton { Size = new Size(60, 60), BackColor = Color.White, Caption = "Go",
				CaptionImage = Ui.Solid(Color.Blue, 10, 10), Margin = 5 };
			int below = FirstBlueRow(button);
			// With the caption under the image and a margin of 5, the blue image starts within
			// rows 5 to 8.
			Assert.InRange(below, 5, 8);
			button.Direction = CaptionDirection.Top;
			// With the caption on top, the image starts more than 8 rows lower.
			Assert.True(FirstBlueRow(button) > below + 8);
			button.Enabled = false;
			Assert.Equal(-1, FirstBlueRow(button));
			Color faded = Ui.Centre(button);
			// Disabled, no pixel passes the strict blue test, and the centre is a paler blue with
			// red between 100 and 160.
			Assert.True(faded.B > 200 && faded.R > 100 && faded.R < 160);
		}

		[Fact]
		public void ImgButtonSwapsImagesSizesAndClicks()
		{
			ImgButton button = new ImgButton { Size = new Size(80, 30), ImageOff = Ui.Solid(Color.Blue, 4, 4), ImageOn = Ui.Solid(Color.Red, 4, 4) };
			Assert.Equal(Color.Blue.ToArgb(), Ui.Centre(button).ToArgb());
			Ui.Raise(button, "OnMouseEnter", EventArgs.Empty);
			Assert.Equal(Color.Red.ToArgb(), Ui.Centre(button).ToArgb());
			Ui.Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			// Pressing shows the off image again; releasing brings back the on image while the
			// mouse is still over the button.
			Assert.Equal(Color.Blue.ToArgb(), Ui.Centre(button).ToArgb());
			Ui.Raise(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Assert.Equal(Color.Red.ToArgb(), Ui.Centre(button).ToArgb());
			Ui.Raise(button, "OnMouseLeave", EventArgs.Empty);
			Assert.Equal(Color.Blue.ToArgb(), Ui.Centre(button).ToArgb());

			button.Caption = "&Go";
			button.AutoSize = true;
			Assert.Equal(60, button.Width);
			button.Caption = "A caption much too long for any button";
			Assert.Equal(110, button.Width);

			int clicks = 0;
			button.Click += delegate { clicks++; };
			Ui.Raise(button, "OnKeyDown", new KeyEventArgs(Keys.Return));
			// The Return key alone raised Click once.
			Assert.Equal(1, clicks);
			// Without Alt held the mnemonic is not taken.
			Assert.False((bool)Ui.Call(button, "ProcessMnemonic", 'G'));
			Assert.Equal(1, clicks);
		}

		[Fact]
		public void ImgButtonAdvanceSwapsImagesAndDrawsItsBorder()
		{
			ImgButtonAdvance button = new ImgButtonAdvance { Size = new Size(80, 30), ImageOff = Ui.Solid(Color.Blue, 4, 4), ImageOn = Ui.Solid(Color.Lime, 4, 4) };
			Ui.Raise(button, "OnMouseEnter", EventArgs.Empty);
			Assert.Equal(Color.Lime.ToArgb(), Ui.Centre(button).ToArgb());
			Func<Color, bool> red = c => c.R > 200 && c.G < 100 && c.B < 60;
			Assert.False(red(Ui.Draw(button).GetPixel(1, 15)));
			button.ShowBorderRect = true;
			Bitmap bmp = Ui.Draw(button);
			// With ShowBorderRect set, the two leftmost columns at mid-height turn red, where
			// column 1 was not red before; no border colour is set here.
			Assert.True(red(bmp.GetPixel(0, 15)) && red(bmp.GetPixel(1, 15)));

			int clicks = 0;
			button.Click += delegate { clicks++; };
			Ui.Raise(button, "OnKeyDown", new KeyEventArgs(Keys.Return));
			Assert.Equal(1, clicks);
		}

		[Fact]
		public void ConnectDrawsTheImageOfItsState()
		{
			ZMConnect connect = new ZMConnect { ImageConnect = Ui.Solid(Color.Lime, 4, 4), ImageDisableConnect = Ui.Solid(Color.Gray, 4, 4) };
			connect.ConnectState = ZMConnectState.ConnectMe;
			// ConnectMe gives the hand cursor and the connect image; ConnectMeDisable gives the
			// default cursor and the disabled-connect image.
			Assert.Equal(Cursors.Hand, connect.Cursor);
			Assert.Equal(Color.Lime.ToArgb(), Ui.Centre(connect).ToArgb());
			connect.ConnectState = ZMConnectState.ConnectMeDisable;
			Assert.Equal(Cursors.Default, connect.Cursor);
			Assert.Equal(Color.Gray.ToArgb(), Ui.Centre(connect).ToArgb());
			// The disabled-disconnect image is set after construction and is still used on the
			// next state change.
			connect.ImageDisableDisconnect = Ui.Solid(Color.Red, 4, 4);
			connect.ConnectState = ZMConnectState.DisconnectMeDisable;
			Assert.Equal(Color.Red.ToArgb(), Ui.Centre(connect).ToArgb());
		}
	}
}
