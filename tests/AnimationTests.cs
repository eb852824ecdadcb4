/*
 * Tests DotAnimator and FlexAnimator by reading pixels from the bitmaps that Ui.Draw returns, with
 * solid red and blue images as the on and off pictures. Most tests set an Interval of 100000 so
 * that no timer tick falls inside the test, and the assertions then expect each new bitmap to show
 * the next frame. One test instead shows a form with 20 millisecond intervals, counts Invalidated
 * events and requires every one to come on the test's own thread. Other tests cover stopping,
 * missing images, a control that shrinks mid-animation and rotations outside 0 to 360.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class AnimationTests
	{
		/// <summary>
		/// Each call goes through Ui.Draw again, so consecutive At calls are expected to see
		/// consecutive frames.
		/// </summary>
		static Color At(Control control, int x, int y)
		{
			return Ui.Draw(control).GetPixel(x, y);
		}

		[Fact]
		public void DotAnimatorMovesTheLitDotEachFrameAndStops()
		{
			DotAnimator dots = new DotAnimator { Size = new Size(100, 10), BackColor = Color.White, ImageMargin = 0, Interval = 100000,
				ImageOff = Ui.Solid(Color.Blue, 10, 10), ImageOn = Ui.Solid(Color.Red, 10, 10) };
			dots.beginAnimation();
			Bitmap first = Ui.Draw(dots);
			Assert.Equal(Color.Red.ToArgb(), first.GetPixel(5, 5).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), first.GetPixel(15, 5).ToArgb());
			// In the first frame nothing is drawn as far right as x 55.
			Assert.Equal(Color.White.ToArgb(), first.GetPixel(55, 5).ToArgb());
			// The next frame has the lit red dot moved one place right, to x 15.
			Assert.Equal(Color.Red.ToArgb(), At(dots, 15, 5).ToArgb());
			dots.endAnimation(false);
			Assert.False(dots.IsAnimating);
			// Once stopped, the second dot's place is left in the back colour.
			Assert.Equal(Color.White.ToArgb(), At(dots, 15, 5).ToArgb());
		}

		[Fact]
		public void DotAnimatorRepeatOffAddsADotEachFrame()
		{
			DotAnimator dots = new DotAnimator { Size = new Size(100, 10), BackColor = Color.White, ImageMargin = 0, Interval = 100000,
				AnimateStyle = DotAnimateStyle.RepeatOff, ImageOff = Ui.Solid(Color.Blue, 10, 10), ImageOn = Ui.Solid(Color.Red, 10, 10) };
			dots.beginAnimation();
			// In RepeatOff the second place is empty in the first frame and shows the off image in
			// the next, so one dot is added per frame.
			Assert.Equal(Color.White.ToArgb(), At(dots, 15, 5).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), At(dots, 15, 5).ToArgb());
			dots.endAnimation(false);
		}

		[Fact]
		public void DotAnimatorRestartsItsCountAfterTheControlShrinks()
		{
			foreach (DotAnimateStyle style in new[] { DotAnimateStyle.RepeatOff, DotAnimateStyle.OnOff })
			{
				DotAnimator dots = new DotAnimator { Size = new Size(100, 10), BackColor = Color.White, ImageMargin = 0, Interval = 100000,
					AnimateStyle = style, ImageOff = Ui.Solid(Color.Blue, 10, 10), ImageOn = Ui.Solid(Color.Red, 10, 10) };
				dots.beginAnimation();
				// Three draws move the animation three frames on before the width is cut.
				for (int i = 0; i < 3; i++)
					Ui.Draw(dots);
				// Two dots fit now, fewer than the frames already drawn.
				dots.Width = 40;
				Ui.Draw(dots);
				// The second bitmap after the shrink is expected to show the first frame again: an
				// empty second place in RepeatOff, the lit first dot in OnOff.
				Bitmap bmp = Ui.Draw(dots);
				if (style == DotAnimateStyle.RepeatOff)
					Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(15, 5).ToArgb());
				else
					Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(5, 5).ToArgb());
				dots.endAnimation(false);
			}
		}

		[Fact]
		public void AnimationTimersRepaintOnTheUiThread()
		{
			// The id of the thread running the test is kept to compare with the thread that raises
			// each Invalidated event.
			int ui = Thread.CurrentThread.ManagedThreadId, repaints = 0, offThread = 0;
			Form form = new Form();
			DotAnimator dots = new DotAnimator { Size = new Size(100, 10), Interval = 20,
				ImageOff = Ui.Solid(Color.Blue, 10, 10), ImageOn = Ui.Solid(Color.Red, 10, 10) };
			FlexAnimator animator = new FlexAnimator { Top = 20, Size = new Size(40, 40), Interval = 20 };
			form.Controls.Add(dots);
			form.Controls.Add(animator);
			foreach (Control control in form.Controls)
				control.Invalidated += delegate
				{
					repaints++;
					if (Thread.CurrentThread.ManagedThreadId != ui)
						offThread++;
				};
			form.Show();
			dots.beginAnimation();
			animator.BeginAnimation();
			Ui.Pump(300);
			dots.endAnimation(false);
			animator.EndAnimation();
			form.Close();
			// With 20 millisecond intervals on two controls, more than four invalidations are
			// expected, and none of them on another thread.
			Assert.True(repaints > 4);
			Assert.Equal(0, offThread);
		}

		[Fact]
		public void DotAnimatorWithoutImagesPaintsNothing()
		{
			// With no images set, an animation that has begun leaves the back colour untouched.
			DotAnimator dots = new DotAnimator { Size = new Size(100, 10), BackColor = Color.White, Interval = 100000 };
			dots.beginAnimation();
			Assert.Equal(Color.White.ToArgb(), At(dots, 15, 5).ToArgb());
			dots.endAnimation(false);
		}

		[Fact]
		public void DotAnimatorRejectsRotationsOutsideACircle()
		{
			DotAnimator dots = new DotAnimator { RotationDegree = 360 };
			// 360 is accepted but 361 and -1 throw, and after a rejected value the property reads
			// 0 instead of the value set before it.
			Assert.Throws<ApplicationException>(() => dots.RotationDegree = 361);
			Assert.Equal(0, dots.RotationDegree);
			dots.RotationDegree = 90;
			Assert.Throws<ApplicationException>(() => dots.RotationDegree = -1);
			Assert.Equal(0, dots.RotationDegree);
		}

		[Fact]
		public void FlexAnimatorShowsTheNextFrameEachPaintAndNothingWhenStopped()
		{
			ImageList frames = new ImageList();
			frames.Images.Add(Ui.Solid(Color.Red, 16, 16));
			frames.Images.Add(Ui.Solid(Color.Blue, 16, 16));
			FlexAnimator animator = new FlexAnimator { Size = new Size(40, 40), BackColor = Color.White, ImageSource = frames, Interval = 100000 };
			// Before BeginAnimation the control shows only its back colour.
			Assert.Equal(Color.White.ToArgb(), At(animator, 20, 10).ToArgb());
			animator.BeginAnimation();
			Assert.Equal(Color.Red.ToArgb(), At(animator, 20, 10).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), At(animator, 20, 10).ToArgb());
			// Each frame shows the next image, and the third wraps round to the first.
			Assert.Equal(Color.Red.ToArgb(), At(animator, 20, 10).ToArgb());
			// A shorter list replaces the frames part way through and starts at its first one.
			ImageList single = new ImageList();
			single.Images.Add(Ui.Solid(Color.Lime, 16, 16));
			animator.ImageSource = single;
			Assert.Equal(Color.Lime.ToArgb(), At(animator, 20, 10).ToArgb());
			animator.EndAnimation();
			// After EndAnimation the control is back to its plain back colour.
			Assert.Equal(Color.White.ToArgb(), At(animator, 20, 10).ToArgb());
		}
	}
}
