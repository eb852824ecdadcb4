/*
 * Tests the collapsible panel's state steps, the shaped panels' and label's clipping regions and
 * borders, and the path, text-size and word helpers. The collapsible panel is driven through
 * PerformClick and through its collapse button, whose protected OnClick is invoked by reflection.
 * The expected order of Clicked and PanelStateChanged is read from a list that both handlers
 * append to. Shape tests probe the control's Region at its corners and centre, count strongly red
 * pixels in a drawn copy, and then set BorderColor to Color.Empty and expect no red at all.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class PanelTests
	{
		/// <summary>
		/// Looks the collapse button up by its control name; the string indexer of a control
		/// collection yields null when no child has that name.
		/// </summary>
		static Control CollapseButton(CollapsiblePanel panel)
		{
			return panel.Controls["m_FlexLabelCollapse"];
		}

		[Fact]
		public void CollapsiblePanelStepsThroughItsStates()
		{
			CollapsiblePanel panel = new CollapsiblePanel { Width = 200, SemiHeight = 60, FullHeight = 120 };
			List<string> seen = new List<string>();
			// Each handler records the state as it is while the event runs, so the list shows that
			// Clicked fires before the state moves on.
			panel.Clicked += delegate { seen.Add("clicked " + panel.PanelState); };
			panel.PanelStateChanged += delegate { seen.Add(panel.PanelState + " " + panel.Height); };

			panel.PerformClick();
			Ui.Raise(CollapseButton(panel), "OnClick", EventArgs.Empty);
			Ui.Raise(CollapseButton(panel), "OnClick", EventArgs.Empty);
			panel.PerformClick();
			// Traced: PerformClick from Collapsed goes to SemiExpanded at 60; the button then goes
			// to Expanded at 120 and back to SemiExpanded; PerformClick from SemiExpanded goes to
			// Collapsed, whose height is 20.
			Assert.Equal(new[] { "clicked Collapsed", "SemiExpanded 60", "Expanded 120", "SemiExpanded 60",
				"clicked SemiExpanded", "Collapsed 20" }, seen.ToArray());
		}

		[Fact]
		public void CollapsiblePanelWithEqualHeightsSkipsTheMiddleStep()
		{
			// SemiHeight equals FullHeight here, so one click from Collapsed goes straight to
			// Expanded, and from there the button returns to Collapsed rather than stopping half
			// way.
			CollapsiblePanel panel = new CollapsiblePanel { Width = 200, SemiHeight = 80, FullHeight = 80 };
			panel.PerformClick();
			Assert.Equal(CollapsiblePanelState.Expanded, panel.PanelState);
			Assert.Equal(80, panel.Height);
			Ui.Raise(CollapseButton(panel), "OnClick", EventArgs.Empty);
			Assert.Equal(CollapsiblePanelState.Collapsed, panel.PanelState);
			Assert.Equal(20, panel.Height);
		}

		[Fact]
		public void CollapsiblePanelRemovesItsLabels()
		{
			CollapsiblePanel panel = new CollapsiblePanel();
			Label label = new Label();
			Button button = new Button();
			panel.Controls.Add(label);
			panel.Controls.Add(button);
			// RemoveControls takes out and disposes the Label child, but it leaves the Button and
			// the panel's own collapse button in place.
			panel.RemoveControls();
			Assert.False(panel.Controls.Contains(label));
			Assert.True(label.IsDisposed);
			Assert.True(panel.Controls.Contains(button));
			Assert.NotNull(CollapseButton(panel));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void CollapseButtonDrawsWhicheverImageItsStateUses(bool expandOnly)
		{
			CollapsiblePanel panel = new CollapsiblePanel { Width = 200, SemiHeight = 60, FullHeight = 120 };
			// Only one of the two images is set to lime, so the centre colour shows which image
			// the button draws in each state.
			if (expandOnly)
				panel.Expand = Ui.Solid(Color.Lime, 8, 8);
			else
				panel.Collapse = Ui.Solid(Color.Lime, 8, 8);
			panel.PerformClick();
			Control button = CollapseButton(panel);
			// In SemiExpanded the button shows the Expand image; after the button click, in
			// Expanded, it shows the Collapse image.
			Assert.Equal(expandOnly, Ui.Centre(button).ToArgb() == Color.Lime.ToArgb());
			Ui.Raise(button, "OnClick", EventArgs.Empty);
			Assert.Equal(!expandOnly, Ui.Centre(button).ToArgb() == Color.Lime.ToArgb());
		}

		// Whether the top-left and bottom-left corners lie inside the control's region, and
		// whether a red border is drawn (none for Color.Empty). The region must have scans: Mono
		// shows an open figure's region as empty.
		static void AssertShape(Control control, int inset, bool topLeft, bool bottomLeft)
		{
			Assert.NotEmpty(control.Region.GetRegionScans(new Matrix()));
			Assert.Equal(topLeft, control.Region.IsVisible(inset, inset));
			// The bottom probe sits inset rows above the last row, for example y = 48 for a
			// 50-high panel with inset 1.
			Assert.Equal(bottomLeft, control.Region.IsVisible(inset, control.Height - 1 - inset));
			// The centre is inside the region for every shape.
			Assert.True(control.Region.IsVisible(control.Width / 2, control.Height / 2));
		}

		static int RedPixels(Control control)
		{
			Bitmap bmp = Ui.Draw(control);
			// The thresholds pick strong red and leave out white, blended edge pixels and the
			// panel's background.
			return Ui.Count(bmp, new Rectangle(Point.Empty, bmp.Size), c => c.R > 200 && c.G < 60 && c.B < 60);
		}

		[Theory]
		[InlineData(FlexPanelShape.Rect, true, true)]
		[InlineData(FlexPanelShape.RoundRect, false, false)]
		[InlineData(FlexPanelShape.BottomRoundRect, true, false)]
		[InlineData(FlexPanelShape.TopRoundRect, false, true)]
		public void FlexPanelClipsToItsShapeAndDrawsItsBorder(FlexPanelShape shape, bool topLeft, bool bottomLeft)
		{
			FlexPanel panel = new FlexPanel { Size = new Size(80, 50), BackColor = Color.White, PanelShape = shape, BorderColor = Color.Red };
			AssertShape(panel, 1, topLeft, bottomLeft);
			Assert.True(RedPixels(panel) > 80);
			panel.BorderColor = Color.Empty;
			Assert.Equal(0, RedPixels(panel));
		}

		[Theory]
		[InlineData(FlexLabelShape.Rectangle, true, true)]
		[InlineData(FlexLabelShape.RoundRect, false, false)]
		[InlineData(FlexLabelShape.TopRoundRect, false, true)]
		[InlineData(FlexLabelShape.BottomRoundRect, true, false)]
		public void FlexLabelClipsToItsShapeAndDrawsItsBorder(FlexLabelShape shape, bool topLeft, bool bottomLeft)
		{
			FlexLabel label = new FlexLabel { Size = new Size(60, 40), BackColor = Color.White, LabelShape = shape, BorderColor = Color.Red };
			// The label is probed two pixels in from its corners, one further than the panels.
			AssertShape(label, 2, topLeft, bottomLeft);
			Assert.True(RedPixels(label) > 60);
			label.BorderColor = Color.Empty;
			Assert.Equal(0, RedPixels(label));
		}

		[Theory]
		[InlineData(FlexInfoPanelShape.Rect, true, true)]
		[InlineData(FlexInfoPanelShape.RoundRect, false, false)]
		[InlineData(FlexInfoPanelShape.BottomRoundRect, true, false)]
		[InlineData(FlexInfoPanelShape.TopRoundRect, false, true)]
		[InlineData(FlexInfoPanelShape.InfoRoundRect, false, false)]
		[InlineData(FlexInfoPanelShape.InfoSquareRect, false, false)]
		public void FlexInfoPanelClipsToItsShapeAndDrawsItsBorder(FlexInfoPanelShape shape, bool topLeft, bool bottomLeft)
		{
			FlexInfoPanel panel = new FlexInfoPanel { Size = new Size(120, 80), BackColor = Color.White, CaptionImageMargin = 10, CaptionImageWidth = 40 };
			panel.PanelShape = shape;
			panel.BorderColor = Color.Red;
			AssertShape(panel, 1, topLeft, bottomLeft);
			// The info shapes leave the notch above and below the caption column, and keep the column.
			bool info = shape == FlexInfoPanelShape.InfoRoundRect || shape == FlexInfoPanelShape.InfoSquareRect;
			Assert.Equal(!info, panel.Region.IsVisible(20, 4));
			Assert.True(panel.Region.IsVisible(20, 40));
			// The top edge to the right of the caption column stays inside for every shape, so the
			// notch spans only the column.
			Assert.True(panel.Region.IsVisible(60, 4));
			Assert.True(RedPixels(panel) > 100);
			panel.BorderColor = Color.Empty;
			Assert.Equal(0, RedPixels(panel));
		}

		[Fact]
		public void PathsFallBackUnderTwiceTheRadius()
		{
			// With radius 7, the 14-wide rectangle is exactly twice the radius across and the
			// 14-high one is exactly twice the radius tall.
			Rectangle narrow = new Rectangle(0, 0, 14, 40), flat = new Rectangle(0, 0, 40, 14);
			using (GraphicsPath ellipse = new GraphicsPath())
			using (GraphicsPath rect = new GraphicsPath())
			{
				ellipse.AddEllipse(narrow);
				rect.AddRectangle(flat);
				// At width 14 the rounded path has the same points as the inscribed ellipse, and
				// at width 15 it has a different point count, so the fallback applies up to and
				// including twice the radius.
				Assert.Equal(ellipse.PathPoints, FuncLib.getRoundRectPath(narrow, 7).PathPoints);
				Assert.NotEqual(ellipse.PointCount, FuncLib.getRoundRectPath(new Rectangle(0, 0, 15, 40), 7).PointCount);
				// At height 14, both the top-rounded and the bottom-rounded paths equal the plain
				// rectangle.
				Assert.Equal(rect.PathPoints, FuncLib.getTopRoundRectPath(flat, 7).PathPoints);
				Assert.Equal(rect.PathPoints, FuncLib.getBottomRoundRectPath(flat, 7).PathPoints);
			}
		}

		[Fact]
		public void TextSizeAndWordHelpers()
		{
			using (Bitmap bmp = new Bitmap(10, 10))
			using (Graphics g = Graphics.FromImage(bmp))
			using (Font font = new Font(FontFamily.GenericSansSerif, 10))
			{
				// An empty string measures as Size.Empty, not as one line of height.
				Assert.Equal(Size.Empty, FuncLib.getTextSize(g, "", font, new Size(100, 100)));
				Size text = FuncLib.getTextSize(g, "Wide", font, new Size(100, 100));
				Assert.True(text.Width > 10 && text.Height > 5);
			}
			// 0x12345 splits into a low 16 bits of 0x2345 and a high word of 1.
			Assert.Equal(0x2345, Win32_API.getLowWord(0x12345));
			Assert.Equal(1, Win32_API.getHighWord(0x12345));
		}
	}
}
