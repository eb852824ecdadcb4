/*
 * Tests owner-drawn menus by passing measure and draw event arguments through Ui.Call and reading
 * the results. FlexContextMenu is expected to make every item, nested ones included, owner-drawn
 * when it pops up, without adding its handlers again on a second popup, and to paint selection,
 * background and left bar in the colours set. MenuExtender is checked for one icon per item and
 * for its item heights and colours. ImgMenu is checked for showing its context menu and drawing
 * its pre-active border on click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class MenuTests
	{
		/// <summary>
		/// Uses a throwaway 10 by 10 bitmap for the graphics and returns the height left in the
		/// event arguments after OnMeasureItem.
		/// </summary>
		static int Height(MenuItem item)
		{
			using (Bitmap bmp = new Bitmap(10, 10))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				MeasureItemEventArgs e = new MeasureItemEventArgs(g, item.Index);
				Ui.Call(item, "OnMeasureItem", e);
				return e.ItemHeight;
			}
		}

		/// <summary>
		/// Draws one 200 by 23 row over white, so unpainted pixels stay white.
		/// </summary>
		static Bitmap Draw(MenuItem item, DrawItemState state)
		{
			Bitmap bmp = Ui.Solid(Color.White, 200, 23);
			using (Graphics g = Graphics.FromImage(bmp))
				Ui.Call(item, "OnDrawItem", new DrawItemEventArgs(g, SystemFonts.MenuFont, new Rectangle(0, 0, 200, 23), item.Index, state));
			return bmp;
		}

		// The handlers the menu itself holds on an item, read from the item's event list.
		static int MenuHandlers(MenuItem item)
		{
			// Reads Component's protected Events list, treats each private static object field of
			// MenuItem as an event key, and counts the handlers under it whose target is a
			// FlexContextMenu.
			EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
			int count = 0;
			foreach (FieldInfo key in typeof(MenuItem).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
				if (key.FieldType == typeof(object) && events[key.GetValue(null)] != null)
					count += events[key.GetValue(null)].GetInvocationList().Count(d => d.Target is FlexContextMenu);
			return count;
		}

		// The rightmost column that holds dark ink.
		static int InkRight(Bitmap bmp)
		{
			// Scans columns from the right and returns the first one holding a pixel with
			// brightness under 0.5, or -1 when none does.
			for (int x = bmp.Width - 1; x >= 0; x--)
				for (int y = 0; y < bmp.Height; y++)
					if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
						return x;
			return -1;
		}

		[Fact]
		public void FlexContextMenuOwnerDrawsEveryItem()
		{
			FlexContextMenu menu = new FlexContextMenu { MenuFont = SystemFonts.MenuFont, SelectedLeftColor = Color.Red, SelectedRightColor = Color.Red };
			MenuItem open = menu.MenuItems.Add("Open");
			MenuItem separator = menu.MenuItems.Add("-");
			MenuItem deep = menu.MenuItems.Add("More").MenuItems.Add("Deep");
			MenuItem mnemonic = menu.MenuItems.Add("&W");
			MenuItem plain = menu.MenuItems.Add("W");
			Ui.Call(menu, "OnPopup", EventArgs.Empty);
			Ui.Call(menu, "OnPopup", EventArgs.Empty);
			// After two popups each item still has two handlers from the menu, so a second popup
			// does not add them again.
			Assert.Equal(2, MenuHandlers(open));
			Assert.Equal(2, MenuHandlers(deep));
			// The '&' marks the letter it precedes; it is not drawn.
			Assert.InRange(InkRight(Draw(mnemonic, DrawItemState.None)) - InkRight(Draw(plain, DrawItemState.None)), -2, 2);
			Assert.True(deep.OwnerDraw);
			Assert.Equal(23, Height(open));
			// Ordinary and nested items measure 23 pixels high, the separator 1.
			Assert.Equal(1, Height(separator));
			Assert.Equal(23, Height(deep));
			Assert.Equal(Color.Red.ToArgb(), Draw(open, DrawItemState.Selected).GetPixel(190, 10).ToArgb());
			Assert.NotEqual(Color.Red.ToArgb(), Draw(open, DrawItemState.None).GetPixel(190, 10).ToArgb());
			menu.BackgroundColor = Color.LightYellow;
			menu.LeftBarColor = Color.Green;
			Bitmap row = Draw(open, DrawItemState.None);
			Assert.Equal(Color.LightYellow.ToArgb(), row.GetPixel(190, 10).ToArgb());
			Assert.Equal(Color.Green.ToArgb(), row.GetPixel(10, 10).ToArgb());
			// The selected colour also covers the left bar at x 10.
			Assert.Equal(Color.Red.ToArgb(), Draw(open, DrawItemState.Selected).GetPixel(10, 10).ToArgb());
		}

		[Fact]
		public void MenuExtenderKeepsOneIconPerItemAndOwnerDrawsIt()
		{
			MenuExtender extender = new MenuExtender();
			ContextMenu menu = new ContextMenu();
			MenuItem open = menu.MenuItems.Add("Open");
			MenuItem separator = menu.MenuItems.Add("-");
			Icon first = new Icon(Path.Combine(TestSkin.Folder, "Images", "blank.ico"));
			Icon second = new Icon(first, 16, 16);
			extender.SetIcon(open, first);
			extender.SetIcon(open, second);
			extender.SetIcon(separator, null);
			// Setting an icon twice keeps only the last one.
			Assert.Same(second, extender.GetIcon(open));
			Assert.True(open.OwnerDraw);
			Assert.Equal(23, Height(open));
			// Under MenuExtender the separator measures 5 pixels, not the 1 it gets from
			// FlexContextMenu.
			Assert.Equal(5, Height(separator));
			Assert.Equal(Color.Blue.ToArgb(), Draw(open, DrawItemState.Selected).GetPixel(190, 3).ToArgb());
			Assert.Equal(Color.Gray.ToArgb(), Draw(open, DrawItemState.None).GetPixel(10, 2).ToArgb());
		}

		[Fact]
		public void ImgMenuClickActivatesAndShowsItsMenu()
		{
			Form form = new Form();
			ImgMenu menu = new ImgMenu { Caption = "File", Size = new Size(60, 24), BackColor = Color.White, PreActiveBorderColor = Color.Red };
			form.Controls.Add(menu);
			form.Show();
			ZMContextMenu context = new ZMContextMenu();
			context.MenuItems.Add("Open");
			menu.AssociatedContextMenu = context;
			// Showing a context menu blocks until it closes; its Popup event proves it was shown.
			context.Popup += delegate { throw new OperationCanceledException("shown"); };
			Assert.NotEqual(Color.Red.ToArgb(), Ui.Draw(menu).GetPixel(0, 12).ToArgb());
			string events = "";
			menu.MouseEnter += delegate { events += "enter "; };
			menu.Click += delegate { events += "click"; };
			Ui.Raise(menu, "OnMouseEnter", EventArgs.Empty);
			TargetInvocationException shown = Assert.Throws<TargetInvocationException>(() => Ui.Raise(menu, "OnClick", EventArgs.Empty));
			// The exception thrown in Popup comes back wrapped in TargetInvocationException,
			// showing that the click opened the context menu.
			Assert.IsType<OperationCanceledException>(shown.InnerException);
			Assert.Equal("enter click", events);
			Bitmap bmp = Ui.Draw(menu);
			Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 12).ToArgb());
			// After the click both ends of the menu at mid-height show the red pre-active border,
			// which was absent before.
			Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(58, 12).ToArgb());
			form.Close();
		}
	}
}
