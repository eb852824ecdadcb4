using System;
using System.Drawing;
using System.Windows.Forms;

namespace CyreZo
{
	public partial class FlexBar
	{
		/// <summary>
		/// Draws one horizontal bar per BarItem: the left text, the bar scaled to the largest value,
		/// the right text after it, then the axis and the scale. A BarDraw lies over each bar and
		/// shows its tooltip.
		/// </summary>
		private void DoDraw(Graphics graphics)
		{
			maxValue = 0;
			foreach (BarItem bi in bars)
				maxValue = Math.Max(maxValue, bi.ItemValue);
			if (maxValue <= 0)
			{
				ReInitialize();
				return;
			}

			float fltLeftText = 0;
			float fltRightText = 0;
			foreach (BarItem bi in bars)
			{
				fltLeftText = Math.Max(fltLeftText, graphics.MeasureString(bi.LeftItemText, Font).Width);
				fltRightText = Math.Max(fltRightText, graphics.MeasureString(bi.RightItemText, Font).Width);
			}
			float fltBarLeft = leftMargin + fltLeftText;
			float fltBarSpace = Math.Max(0, Width - fltBarLeft - fltRightText - rightMargin);
			float fltRowHeight = Math.Min(MAX_BAR_HEIGHT, (Height - topMargin - bottomMargin) / bars.Count);

			if (bardraw == null || bardraw.Length != bars.Count)
			{
				ReInitialize();
				bardraw = new BarDraw[bars.Count];
				rectangles = new RectangleF[bars.Count];
			}

			using (Pen pen = new Pen(borderColor, borderWidth))
			using (SolidBrush sbText = new SolidBrush(ForeColor))
			{
				for (int i = 0; i < bars.Count; i++)
				{
					BarItem bi = bars[i];
					float fltTop = topMargin + i * fltRowHeight;
					rectangles[i] = new RectangleF(fltBarLeft, fltTop + fltRowHeight / 10, bi.ItemValue / maxValue * fltBarSpace, fltRowHeight * 4 / 5);
					RectangleF rctf = rectangles[i];
					float fltTextTop = fltTop + (fltRowHeight - Font.Height) / 2;
					graphics.DrawString(bi.LeftItemText, Font, sbText, leftMargin, fltTextTop);
					graphics.DrawString(bi.RightItemText, Font, sbText, rctf.Right, fltTextTop);

					using (SolidBrush sb = new SolidBrush(bi.FillColor))
					{
						if (bardraw[i] == null)
						{
							bardraw[i] = new BarDraw(graphics, pen, sb, rctf.X, rctf.Y, rctf.Width, rctf.Height, bi.ItemToolTip);
							Controls.Add(bardraw[i]);
						}
						else
							bardraw[i].DrawBar(graphics, pen, sb, (int)rctf.X, (int)rctf.Y, (int)rctf.Width, (int)rctf.Height, bi.ItemToolTip);
					}
					// The label lies inside the outline in the bar's own colour, so the bar stays seen.
					bardraw[i].BackColor = bi.FillColor;
					bardraw[i].Bounds = Rectangle.Inflate(Rectangle.Round(rctf), -borderWidth, -borderWidth);
				}
			}

			float fltBottom = topMargin + bars.Count * fltRowHeight;
			if (axisColor != Color.Empty)
				using (Pen penAxis = new Pen(axisColor, axisWidth))
					graphics.DrawLine(penAxis, fltBarLeft, topMargin, fltBarLeft, fltBottom);
			if (scaleColor != Color.Empty)
				using (Pen penScale = new Pen(scaleColor, scaleWidth))
					graphics.DrawLine(penScale, fltBarLeft, fltBottom, fltBarLeft + fltBarSpace, fltBottom);
		}
	}
}
