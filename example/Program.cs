// A short example of the library in use: it reads a skin, then opens a skinned RoundForm holding
// a bar chart, a collapsible panel and a connection status, all fed from the skin.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CyreZo;

namespace CyreZo.Example
{
	static class Program
	{
		/// <summary>
		/// The skin folder is the first argument, else the copy of the repository's skin/ beside
		/// the program.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// The folder is the first command-line argument when there is one, otherwise a "skin"
			// folder in the directory the program runs from; ReadSkin is called before GetSkin on
			// the next line.
			SkinResources.ReadSkin(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "skin"));
			// Each colour, font and image given to the controls below is taken from this one skin
			// object.
			SkinResources skin = SkinResources.GetSkin();

			RoundForm form = new RoundForm();
			form.Text = "CyreZo";
			form.FormBorderStyle = FormBorderStyle.None;
			form.Size = new Size(420, 300);
			form.BackColor = skin.COLORS_BACK_FORM;
			form.ImageMinimizeButtonOff = skin.IMAGES_MINIMIZED_OFF;
			form.ImageMinimizeButtonOn = skin.IMAGES_MINIMIZED_ON;
			// The maximize button gets two pairs of off and on images, the second pair set through
			// the properties ending in Minimized.
			form.ImageMaximizeButtonOff = skin.IMAGES_MAXIMIZED_OFF1;
			form.ImageMaximizeButtonOn = skin.IMAGES_MAXIMIZED_ON1;
			form.ImageMaximizeButtonOffMinimized = skin.IMAGES_MAXIMIZED_OFF2;
			form.ImageMaximizeButtonOnMinimized = skin.IMAGES_MAXIMIZED_ON2;
			form.ImageCloseButtonOff = skin.IMAGES_CLOSEOFF;
			form.ImageCloseButtonOn = skin.IMAGES_CLOSEON;
			form.ImageResize = skin.IMAGES_RESIZECONTROL;
			form.BottomImage = skin.IMAGES_FORM_BOTTOM;
			form.MinimizedHeight = 40;

			FlexBar bar = new FlexBar();
			// The chart sits below the top 60 pixels of the 420 by 300 form.
			bar.Bounds = new Rectangle(20, 60, 370, 70);
			bar.Font = skin.FONTS_DATA;
			bar.ForeColor = skin.COLORS_FORE_DATA_TEXT;
			bar.BarBorderColor = skin.COLORS_BORDER_CONTROL;
			bar.AxisBorderColor = skin.COLORS_BORDER_FORM;
			// FlexBar scales each bar to the largest value, so Sent at 70 fills the whole bar
			// space and Received at 30 gets 30/70 of it; the last argument becomes the bar's
			// tooltip.
			bar.Bars.Add(new BarItem(70, skin.COLORS_FILL_HEXAGON_BAR, "Sent", "70", "Messages sent"));
			bar.Bars.Add(new BarItem(30, skin.COLORS_BACK_MENU_SELECTLEFT, "Received", "30", "Messages received"));

			CollapsiblePanel panel = new CollapsiblePanel();
			panel.Bounds = new Rectangle(20, 150, 250, 20);
			panel.Caption = "Details";
			panel.Font = skin.FONTS_HEADER;
			panel.ForeColor = skin.COLORS_FORE_CAPTION_TEXT;
			panel.BackColor = skin.COLORS_BACK_SUBCONTROL;
			panel.BorderColor = skin.COLORS_BORDER_CONTROL;
			panel.CaptionImage = skin.IMAGES_BACK_SUBTOOLBAR;
			panel.DropDownOff = skin.IMAGES_SCDROPDOWN_OFF;
			panel.DropDownOn = skin.IMAGES_SCDROPDOWN_ON;
			panel.Collapse = skin.IMAGES_COLLAPSE;
			panel.Expand = skin.IMAGES_EXPAND;
			// The panel is placed 20 pixels high, with 60 and 110 given as its two other heights.
			panel.SemiHeight = 60;
			panel.FullHeight = 110;
			panel.PerformClick();

			ZMStatus status = new ZMStatus();
			status.Location = new Point(280, 150);
			status.Font = skin.FONTS_DATA;
			status.ImgConnect = skin.IMAGES_ONLINE;
			status.ImgDisconnect = skin.IMAGES_OFFLINE;
			status.OnStatusChange(ZMStatusType.Connected);

			// The three controls are added in one call; Application.Run then shows the form and
			// runs its message loop until the form is closed.
			form.Controls.AddRange(new Control[] { bar, panel, status });
			Application.Run(form);
		}
	}
}
