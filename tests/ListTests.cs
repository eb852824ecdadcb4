/*
 * Tests FlexListBox and FlexComboBox item drawing through probe subclasses that call OnDrawItem on
 * a 100 by 20 bitmap. The selection mode decides whether the selected colour covers the image
 * column or only the text, and the checks expect cyan as that colour. Other tests cover the closed
 * combo showing the selected item's image, FlexListItem's display text and ZMAdvanceDataGrid
 * holding rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class ListTests
	{
		class ListProbe : FlexListBox
		{
			public void Draw(DrawItemEventArgs e) { OnDrawItem(e); }
		}

		class ComboProbe : FlexComboBox
		{
			public void Draw(DrawItemEventArgs e) { OnDrawItem(e); }
		}

		// Draws item 0 selected, with a 20 pixel image column, and returns the pixels in the image
		// column and in the text area.
		static Color[] DrawSelected(Control list, System.Action<DrawItemEventArgs> draw)
		{
			Bitmap bmp = new Bitmap(100, 20);
			using (Graphics g = Graphics.FromImage(bmp))
				draw(new DrawItemEventArgs(g, list.Font, new Rectangle(0, 0, 100, 20), 0, DrawItemState.Selected));
			// x 5 lies in the 20 pixel image column and x 60 in the text area.
			return new Color[] { bmp.GetPixel(5, 10), bmp.GetPixel(60, 10) };
		}

		[Theory]
		[InlineData(FlexListBoxSelMode.SelectRow, true)]
		[InlineData(FlexListBoxSelMode.SelectText, false)]
		public void ListBoxSelectionModes(FlexListBoxSelMode mode, bool wholeRow)
		{
			ListProbe list = new ListProbe { ImageWidth = 20, ItemSelectionMode = mode };
			list.Items.Add(new FlexListItem("", "", null));
			Color[] px = DrawSelected(list, list.Draw);
			Assert.Equal(Color.Cyan.ToArgb(), px[1].ToArgb());
			// The text area is always cyan when the item is selected; the image column is cyan
			// only in SelectRow.
			Assert.Equal(wholeRow, px[0].ToArgb() == Color.Cyan.ToArgb());
		}

		[Theory]
		[InlineData(FlexListBoxSelMode.SelectRow, true)]
		[InlineData(FlexListBoxSelMode.SelectText, false)]
		public void ComboBoxSelectionModes(FlexListBoxSelMode mode, bool wholeRow)
		{
			ComboProbe combo = new ComboProbe { ImageWidth = 20, ItemSelectionMode = mode };
			combo.Items.Add(new FlexListItem("", "", null));
			Color[] px = DrawSelected(combo, combo.Draw);
			Assert.Equal(Color.Cyan.ToArgb(), px[1].ToArgb());
			Assert.Equal(wholeRow, px[0].ToArgb() == Color.Cyan.ToArgb());
		}

		[Fact]
		public void SelectedRowKeepsItsImage()
		{
			ListProbe list = new ListProbe { ImageWidth = 20, ItemSelectionMode = FlexListBoxSelMode.SelectRow };
			list.Items.Add(new FlexListItem("", "", Ui.Solid(Color.Lime, 4, 4)));
			Color[] px = DrawSelected(list, list.Draw);
			// Even in SelectRow, the item's own image is still drawn in the image column.
			Assert.Equal(Color.Lime.ToArgb(), px[0].ToArgb());
			Assert.Equal(Color.Cyan.ToArgb(), px[1].ToArgb());
		}

		[Fact]
		public void ClosedComboShowsTheSelectedImageBesideItsText()
		{
			Form form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Location = new Point(10, 10) };
			FlexComboBox combo = new FlexComboBox { Bounds = new Rectangle(10, 10, 150, 24), ImageWidth = 20, DropDownStyle = ComboBoxStyle.DropDownList };
			combo.Items.Add(new FlexListItem("item", "1", Ui.Solid(Color.Lime, 4, 4)));
			form.Controls.Add(combo);
			form.Show();
			combo.SelectedIndex = 0;
			Bitmap bmp = Ui.Screen(combo);
			// The closed box is expected to show the lime image at x 10 and the cyan selection
			// behind the text at x 100.
			Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(10, 12).ToArgb());
			Assert.Equal(Color.Cyan.ToArgb(), bmp.GetPixel(100, 12).ToArgb());
			form.Close();
		}

		[Fact]
		public void ListItemShowsTheDelegatesTextOrItsOwn()
		{
			FlexListItem item = new FlexListItem("own", "7", null);
			item.DisplayItemMethod = i => "value " + i.ItemValue;
			Assert.Equal("value 7", item.ToString());
			item.DisplayItemMethod = i => { throw new InvalidOperationException(); };
			// When the delegate throws, ToString falls back to the item's own text.
			Assert.Equal("own", item.ToString());
		}

		[Fact]
		public void AdvanceDataGridHoldsRows()
		{
			// With AllowUserToAddRows off the grid has no new-row placeholder, so Rows.Count
			// counts only the two rows added.
			ZMAdvanceDataGrid grid = new ZMAdvanceDataGrid { AllowUserToAddRows = false };
			grid.Columns.Add("name", "Name");
			grid.Rows.Add("first");
			grid.Rows.Add("second");
			Assert.Equal(2, grid.Rows.Count);
			Assert.Equal("second", grid.Rows[1].Cells[0].Value);
		}
	}
}
