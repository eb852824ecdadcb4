/*
 * Tests how the controls pass work to handlers and children. ZMConnect passes both clicks and the
 * Enter key to its ConnectClickHandler subscribers. MDIClientForm paints its caption text or image
 * in the header and takes its bounds from its GetDimensions handler until it is closed. ZMTicker
 * holds an ImgButton that uses the images given to the ticker.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class JoinTests
	{
		[Fact]
		public void ConnectClickReachesSubscribers()
		{
			ZMConnect connect = new ZMConnect();
			// The count of 2 is met only if both the click and the Enter key reach the handler
			// within 5 seconds.
			CountdownEvent heard = new CountdownEvent(2);
			connect.ConnectClickHandler += () => heard.Signal();
			Ui.Raise(connect, "OnClick", EventArgs.Empty);
			Ui.Raise(connect, "OnKeyDown", new KeyEventArgs(Keys.Enter));
			Assert.True(heard.Wait(5000));
		}

		/// <summary>
		/// The subclass reaches the protected OnPaintBackground so that the header can be painted
		/// into a bitmap.
		/// </summary>
		class MdiProbe : MDIClientForm
		{
			public Bitmap Draw()
			{
				Bitmap bmp = new Bitmap(Width, Height);
				using (Graphics g = Graphics.FromImage(bmp))
					OnPaintBackground(new PaintEventArgs(g, ClientRectangle));
				return bmp;
			}
		}

		[Fact]
		public void MdiCaptionIsPaintedInTheHeader()
		{
			MdiProbe form = new MdiProbe { Width = 200, Height = 120, MdiClientFormShape = MDIClientFormShape.Rectangle,
				CaptionBackgroundColor = Color.Navy, CaptionText = "WWWW", CaptionTextColor = Color.Red };
			Rectangle header = new Rectangle(7, 7, 186, 30);
			Func<Color, bool> reddish = c => c.R > 128;
			Assert.True(Ui.Count(form.Draw(), header, reddish) > 20);
			form.MdiCaptionProperty = MDIClientCaptionProperty.CaptionisImage;
			form.CaptionImage = Ui.Solid(Color.Lime, 10, 10);
			Bitmap bmp = form.Draw();
			Assert.Equal(0, Ui.Count(bmp, header, reddish));
			// With an image caption no reddish text remains, and exactly the 100 pixels of the 10
			// by 10 image are lime.
			Assert.Equal(100, Ui.Count(bmp, header, Ui.Is(Color.Lime)));
		}

		[Fact]
		public void MdiChildTakesItsHandlersRectangle()
		{
			Form parent = new Form { IsMdiContainer = true, Size = new Size(600, 400) };
			MDIClientForm child = new MDIClientForm { MdiParent = parent };
			int calls = 0;
			child.GetDimensions += delegate(out Rectangle rect) { calls++; rect = new Rectangle(10, 20, parent.Width / 2, parent.Height / 2); };
			parent.Show();
			child.Show();
			parent.Size = new Size(500, 300);
			// For the 500 by 300 parent the handler gives 10, 20, 250, 150, and the child is
			// expected at 9, 19 with a size of 243 by 143.
			Assert.Equal(new Rectangle(9, 19, 243, 143), child.Bounds);
			// A closed child no longer follows its parent.
			child.Close();
			calls = 0;
			parent.Size = new Size(600, 400);
			// The handler is not called for a resize after the child has closed.
			Assert.Equal(0, calls);
			parent.Close();
		}

		[Fact]
		public void TickerShowsItsInfoButton()
		{
			ZMTicker ticker = new ZMTicker { Title = "News" };
			ticker.ButtonImageOff = Ui.Solid(Color.Blue, 8, 8);
			ticker.ButtonImageOn = Ui.Solid(Color.Red, 8, 8);
			// The ticker's ImgButton child uses the images set on the ticker.
			ImgButton button = Ui.Child<ImgButton>(ticker);
			Assert.NotNull(button);
			Ui.Raise(button, "OnMouseEnter", EventArgs.Empty);
			Assert.Equal(Color.Red.ToArgb(), Ui.Centre(button).ToArgb());
		}
	}
}
