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
		static Bitmap Solid(Color color, int width, int height)
		{
			Bitmap bmp = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bmp))
				g.Clear(color);
			return bmp;
		}

		static RoundForm Skinned()
		{
			SkinResources skin = TestSkin.Skin;
			RoundForm form = new RoundForm
			{
				ImageMinimizeButtonOff = Solid(Color.Blue, 18, 18), ImageMinimizeButtonOn = Solid(Color.Red, 18, 18),
				ImageMaximizeButtonOff = skin.IMAGES_MAXIMIZED_OFF1, ImageMaximizeButtonOn = skin.IMAGES_MAXIMIZED_ON1,
				ImageMaximizeButtonOffMinimized = skin.IMAGES_MAXIMIZED_OFF2, ImageMaximizeButtonOnMinimized = skin.IMAGES_MAXIMIZED_ON2,
				ImageCloseButtonOff = skin.IMAGES_CLOSEOFF, ImageCloseButtonOn = skin.IMAGES_CLOSEON,
				MinimizedHeight = 40, StartPosition = FormStartPosition.Manual, Location = new Point(300, 200),
			};
			form.Size = new Size(300, 250);
			return form;
		}

		static Control Child(Control parent, string name)
		{
			return parent.Controls[name];
		}

		static void Raise(Control control, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		static Color Pixel(Control control)
		{
			Bitmap bmp = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bmp, new Rectangle(0, 0, control.Width, control.Height));
			return bmp.GetPixel(control.Width / 2, control.Height / 2);
		}

		[Fact]
		public void ButtonsSitTopRightAndCollapseRestores()
		{
			RoundForm form = Skinned();
			List<RoundFormState> states = new List<RoundFormState>();
			form.WindowStateChanged += states.Add;
			form.Show();
			Control min = Child(form, "lblMin"), max = Child(form, "lblMax"), close = Child(form, "lblClose");
			Assert.Equal(form.Width - 6, close.Right);
			Assert.True(min.Right <= close.Left && max.Right <= min.Left && max.Left > form.Width / 2);

			Raise(max, "OnClick", EventArgs.Empty);
			Assert.Equal(40, form.Height);
			Assert.Equal(RoundFormState.SemiMinimized, form.StateOfForm);
			Assert.True(close.Left < min.Left);
			form.setFormState(RoundFormState.Normal);
			Assert.Equal(250, form.Height);
			Assert.Equal(new[] { RoundFormState.SemiMinimized, RoundFormState.Normal }, states.ToArray());

			Raise(min, "OnClick", EventArgs.Empty);
			Assert.Equal(RoundFormState.Minimized, states[2]);
			bool closed = false;
			form.FormClosed += delegate { closed = true; };
			Raise(close, "OnClick", EventArgs.Empty);
			Assert.True(closed);
		}

		[Fact]
		public void HoverSwapsTheButtonImage()
		{
			RoundForm form = Skinned();
			form.Show();
			Control min = Child(form, "lblMin");
			Assert.Equal(Color.Blue.ToArgb(), Pixel(min).ToArgb());
			Raise(min, "OnMouseEnter", EventArgs.Empty);
			Assert.Equal(Color.Red.ToArgb(), Pixel(min).ToArgb());
			Raise(min, "OnMouseLeave", EventArgs.Empty);
			Assert.Equal(Color.Blue.ToArgb(), Pixel(min).ToArgb());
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
			form.Shown += delegate
			{
				visible = new[] { Child(form, "lblMin").Visible, Child(form, "lblMax").Visible, Child(form, "lblClose").Visible };
				form.Close();
			};
			form.ShowDialog();
			Assert.Equal(new[] { false, false, !withoutClose }, visible);
		}

		[Fact]
		public void GripResizesToNoLessThanTheMinimum()
		{
			RoundForm form = Skinned();
			form.ImageResize = Solid(Color.Gray, 20, 20);
			form.Show();
			Control grip = Child(form, "pctbxResize");
			Assert.True(grip.Visible);
			Assert.Equal(new Point(form.Width - 20, form.Height - 30), grip.Location);

			Cursor.Position = new Point(form.Left + 450, form.Top + 50);
			Application.DoEvents();
			Raise(grip, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			Raise(grip, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
			Raise(grip, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			Assert.Equal(new Size(Cursor.Position.X - form.Left, 100), form.Size);
			form.Close();
		}

		[Fact]
		public void ResizeBorderNeedsAllowResize()
		{
			RoundForm form = new RoundForm();
			Assert.Throws<ApplicationException>(() => form.ShowResizeBorder = true);
			form.AllowResize = true;
			form.ShowResizeBorder = true;
			Assert.True(form.ShowResizeBorder);
		}
	}
}
