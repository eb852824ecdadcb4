/*
 * Tests RoundForm's caption buttons, its collapsed, minimized and normal states, hover images,
 * dialog mode, resize grip and custom painting. Skinned builds a form whose minimize images are
 * solid blue and red, so that the button's colour shows which image is drawn, and it takes the
 * rest from the shipped skin. State changes are observed through WindowStateChanged, whose
 * arguments are collected in order. Painting is checked by calling OnPaint into a bitmap, and
 * buttons are driven by invoking their protected mouse and click handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class RoundFormTests
	{
		static RoundForm Skinned()
		{
			SkinResources skin = TestSkin.Skin;
			RoundForm form = new RoundForm
			{
				ImageMinimizeButtonOff = Ui.Solid(Color.Blue, 18, 18), ImageMinimizeButtonOn = Ui.Solid(Color.Red, 18, 18),
				ImageMaximizeButtonOff = skin.IMAGES_MAXIMIZED_OFF1, ImageMaximizeButtonOn = skin.IMAGES_MAXIMIZED_ON1,
				ImageMaximizeButtonOffMinimized = skin.IMAGES_MAXIMIZED_OFF2, ImageMaximizeButtonOnMinimized = skin.IMAGES_MAXIMIZED_ON2,
				ImageCloseButtonOff = skin.IMAGES_CLOSEOFF, ImageCloseButtonOn = skin.IMAGES_CLOSEON,
				MinimizedHeight = 40, StartPosition = FormStartPosition.Manual, Location = new Point(300, 200),
			};
			form.Size = new Size(300, 250);
			return form;
		}

		[Fact]
		public void ButtonsSitTopRightAndCollapseRestores()
		{
			RoundForm form = Skinned();
			List<RoundFormState> states = new List<RoundFormState>();
			// The event passes the new RoundFormState, so List.Add can serve directly as the
			// handler.
			form.WindowStateChanged += states.Add;
			form.Show();
			Control min = form.Controls["lblMin"], max = form.Controls["lblMax"], close = form.Controls["lblClose"];
			// The close button ends 6 pixels from the right edge, and the minimize and maximize
			// buttons sit to its left, all in the right half of the form.
			Assert.Equal(form.Width - 6, close.Right);
			Assert.True(min.Right <= close.Left && max.Right <= min.Left && max.Left > form.Width / 2);

			// The maximize button collapses the form to MinimizedHeight, here 40, as
			// SemiMinimized.
			Ui.Raise(max, "OnClick", EventArgs.Empty);
			Assert.Equal(40, form.Height);
			Assert.Equal(RoundFormState.SemiMinimized, form.StateOfForm);
			// Collapsed, the buttons run left to right, none over another and all inside the form.
			Assert.True(close.Left >= 0 && close.Right <= min.Left && min.Right <= max.Left && max.Right <= form.Width);
			form.setFormState(RoundFormState.Normal);
			Assert.Equal(250, form.Height);
			Assert.Equal(new[] { RoundFormState.SemiMinimized, RoundFormState.Normal }, states.ToArray());

			// Xvfb has no window manager to minimize a window, so the states and events tell.
			form.setFormState(RoundFormState.Minimized);
			Assert.Equal(RoundFormState.Minimized, form.StateOfForm);
			form.setFormState(RoundFormState.Normal);
			Assert.Equal(250, form.Height);
			Assert.Equal(new[] { RoundFormState.SemiMinimized, RoundFormState.Normal, RoundFormState.Minimized, RoundFormState.Normal }, states.ToArray());
			// Collapsed before it was minimized, Normal brings it back at full height, and the
			// toggle then collapses it again; SemiMinimized from minimized keeps it collapsed.
			states.Clear();
			form.setFormState(RoundFormState.SemiMinimized);
			form.setFormState(RoundFormState.Minimized);
			form.setFormState(RoundFormState.Normal);
			Assert.Equal(250, form.Height);
			Assert.Equal(RoundFormState.Normal, form.StateOfForm);
			form.setFormState(RoundFormState.SemiMinimized);
			Assert.Equal(40, form.Height);
			form.setFormState(RoundFormState.Minimized);
			form.setFormState(RoundFormState.SemiMinimized);
			Assert.Equal(40, form.Height);
			// Six changes in order; each setFormState call here raises one event, even when
			// SemiMinimized from minimized lands on the collapsed height.
			Assert.Equal(new[] { RoundFormState.SemiMinimized, RoundFormState.Minimized, RoundFormState.Normal, RoundFormState.SemiMinimized, RoundFormState.Minimized, RoundFormState.SemiMinimized }, states.ToArray());
			bool closed = false;
			form.FormClosed += delegate { closed = true; };
			// The close button's click closes the form, which raises FormClosed.
			Ui.Raise(close, "OnClick", EventArgs.Empty);
			Assert.True(closed);
		}

		[Fact]
		public void HoverSwapsTheButtonImage()
		{
			RoundForm form = Skinned();
			form.Show();
			Control min = form.Controls["lblMin"];
			// At rest the minimize button draws its Off image, entering it swaps in the On image,
			// and leaving swaps it back.
			Assert.Equal(Color.Blue.ToArgb(), Ui.Centre(min).ToArgb());
			Ui.Raise(min, "OnMouseEnter", EventArgs.Empty);
			Assert.Equal(Color.Red.ToArgb(), Ui.Centre(min).ToArgb());
			Ui.Raise(min, "OnMouseLeave", EventArgs.Empty);
			Assert.Equal(Color.Blue.ToArgb(), Ui.Centre(min).ToArgb());
			form.Close();
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ModalDialogHidesButtons(bool withoutClose)
		{
			RoundForm form = Skinned();
			form.DialogWithoutClose = withoutClose;
			bool[] visible = null;
			// The buttons are read once the modal form is shown, and closing it there lets
			// ShowDialog return.
			form.Shown += delegate
			{
				visible = new[] { form.Controls["lblMin"].Visible, form.Controls["lblMax"].Visible, form.Controls["lblClose"].Visible };
				form.Close();
			};
			form.ShowDialog();
			// In a dialog, minimize and maximize are hidden, and close is hidden only when
			// DialogWithoutClose is set.
			Assert.Equal(new[] { false, false, !withoutClose }, visible);
		}

		[Fact]
		public void GripResizesToNoLessThanTheMinimum()
		{
			RoundForm form = Skinned();
			form.ImageResize = Ui.Solid(Color.Gray, 20, 20);
			form.Show();
			Control grip = form.Controls["pctbxResize"];
			Assert.True(grip.Visible);
			// With a 20-wide image on a 300 by 250 form, the grip sits at (280, 220).
			Assert.Equal(new Point(form.Width - 20, form.Height - 30), grip.Location);

			// The cursor position is read back after the drag, because setting it is limited to
			// the screen's bounds.
			Cursor.Position = new Point(form.Left + 450, form.Top + 50);
			Application.DoEvents();
			Ui.Raise(grip, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			Ui.Raise(grip, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
			Ui.Raise(grip, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			// The width follows the cursor, while the 50-pixel height it asks for is raised to the
			// minimum of 100.
			Assert.Equal(new Size(Cursor.Position.X - form.Left, 100), form.Size);
			form.Close();
		}

		[Fact]
		public void BottomImageIsStretchedToTheBottomEdge()
		{
			RoundForm form = Skinned();
			form.BottomImage = Ui.Solid(Color.Lime, 50, 10);
			// OnPaint is called straight into a bitmap, so the form is never shown.
			Bitmap bmp = Ui.Solid(Color.White, form.Width, form.Height);
			using (Graphics g = Graphics.FromImage(bmp))
				Ui.Call(form, "OnPaint", new PaintEventArgs(g, new Rectangle(Point.Empty, bmp.Size)));
			// It ends 25 pixels taller than its source at the bottom edge: its top row is 35 up.
			Func<Color, bool> lime = c => c.G > 200 && c.R < 60;
			Assert.True(lime(bmp.GetPixel(20, form.Height - 35)));
			Assert.Equal(0, Ui.Count(bmp, new Rectangle(0, 0, form.Width, form.Height - 36), lime));
		}

		[Fact]
		public void TitleBarCaptionAndBorderArePaintedWhereStated()
		{
			RoundForm form = new RoundForm { ImageTitleBar = Ui.Solid(Color.Blue, 10, 24), CaptionFont = new Font(FontFamily.GenericSansSerif, 10),
				ForeColor = Color.White, Text = "WWWW", BorderColor = Color.Red, AllowResize = true, BorderFillColor = Color.Lime };
			form.ShowResizeBorder = true;
			form.Size = new Size(300, 250);
			Bitmap bmp = Ui.Solid(Color.Black, form.Width, form.Height);
			using (Graphics g = Graphics.FromImage(bmp))
				Ui.Call(form, "OnPaint", new PaintEventArgs(g, new Rectangle(Point.Empty, bmp.Size)));
			Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(50, 20).ToArgb());
			// Bright pixels with both red and blue high are the white caption text, not the blue
			// bar.
			Assert.True(Ui.Count(bmp, new Rectangle(100, 0, 100, 24), c => c.R > 200 && c.B > 200) > 20);
			Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(2, 120).ToArgb());
			// The border is red at x = 2, the fill lime at x = 4, and the client area is left
			// unpainted at the centre.
			Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(4, 120).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(150, 120).ToArgb());
			RectangleF bar = (RectangleF)typeof(RoundForm).GetField("m_rctfBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			// The title bar rectangle spans the full width and the 24-pixel height of the title
			// image.
			Assert.Equal(new RectangleF(0, 0, 300, 24), bar);
		}

		[Fact]
		public void ResizeBorderNeedsAllowResize()
		{
			RoundForm form = new RoundForm();
			// Turning the resize border on throws ApplicationException unless AllowResize is set
			// first.
			Assert.Throws<ApplicationException>(() => form.ShowResizeBorder = true);
			form.AllowResize = true;
			form.ShowResizeBorder = true;
			Assert.True(form.ShowResizeBorder);
		}
	}
}
