/*
 * Tests the status controls: ZMStatus and ctrlStatus show the image for their status in a child
 * label. ctrlConnecting adds dots on a timer, takes its back image's size, and puts its caption
 * back when the timer is disposed.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class StatusTests
	{
		[Fact]
		public void StatusChangeSwapsTheLabelImage()
		{
			ZMStatus status = new ZMStatus();
			Bitmap connected = new Bitmap(4, 4), ready = new Bitmap(4, 4);
			status.ImgConnect = connected;
			status.ImgReady = ready;
			status.OnStatusChange(ZMStatusType.Connected);
			Assert.Same(connected, Ui.Child<Label>(status).Image);
			status.OnStatusChange(ZMStatusType.Disconnected);
			// Disconnected leaves the label's image as it was.
			Assert.Same(connected, Ui.Child<Label>(status).Image);
			status.OnStatusChange(ZMStatusType.Ready);
			Assert.Same(ready, Ui.Child<Label>(status).Image);
			Assert.Equal(ZMStatusType.Ready, status.Status);
		}

		[Fact]
		public void CtrlStatusShowsItsImage()
		{
			ctrlStatus status = new ctrlStatus();
			Bitmap online = new Bitmap(4, 4);
			status.ImagePath = online;
			status.showOnline();
			Assert.Same(online, Ui.Child<Label>(status).Image);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ConnectingGrowsDotsOnTheTimerAndPutsTheCaptionBack(bool backImage)
		{
			Form form = new Form();
			ctrlConnecting connecting = new ctrlConnecting { lblCaption = "Connecting", NoOfDots = 3, LabelBackImage = backImage ? new Bitmap(90, 20) : null };
			form.Controls.Add(connecting);
			form.Show();
			Size before = connecting.Size;
			connecting.EnableTimer();
			// With a back image the control takes that image's 90 by 20 size; without one its size
			// stays as it was.
			Assert.Equal(backImage ? new Size(90, 20) : before, connecting.Size);
			Label label = Ui.Child<Label>(connecting);
			// Messages are pumped for up to three seconds until the first tick changes the text.
			DateTime until = DateTime.Now.AddSeconds(3);
			while (label.Text == "Connecting" && DateTime.Now < until)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Assert.Equal("Connecting.", label.Text);
			connecting.DisposeTimer();
			// Disposing the timer restores the caption without dots.
			Assert.Equal("Connecting", label.Text);
			form.Close();
		}
	}
}
