/*
 * An owner-drawn list box that paints each item as an optional left-hand image followed by its
 * text, with configurable colours and margins. OnMeasureItem sets each row to the font height plus
 * the vertical margin, and OnDrawItem lays the image and text out inside that row. Every item must
 * be a FlexListItem, since OnDrawItem casts to it. The property setters only store values and do
 * not repaint. With HoverSelect on, moving the mouse selects the item under the pointer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyreZo
{
	public class FlexListBox :System.Windows.Forms.ListBox
	{
		private System.ComponentModel.Container components = null;

		public FlexListBox()
		{
			InitializeComponent();

			// OwnerDrawVariable makes the list box raise MeasureItem for item heights and DrawItem
			// for painting.
			this.DrawMode = DrawMode.OwnerDrawVariable;
			this.BorderStyle = BorderStyle.FixedSingle;
			m_clrDefBG = Color.White;
			m_clrSelBG = Color.Cyan;
			m_intVMargin = 0;
			m_intHMargin = 0;
			m_enSelMode = FlexListBoxSelMode.SelectText;
			m_intImgWidth = 0;
		}

		#region private fields
		private Color m_clrDefBG;
		private Color m_clrSelBG;
		private int m_intImgWidth;
		private int m_intVMargin;
		private int m_intHMargin;
		private FlexListBoxSelMode m_enSelMode;
		private bool m_blnHoverSelect;
		#endregion

		#region public properties
		public Color DefaultBGColor
		{
			get{return m_clrDefBG;}
			set{m_clrDefBG = value;}
		}

		public Color DefaultSelColor
		{
			get{return m_clrSelBG;}
			set{m_clrSelBG = value;}
		}
		
		public int VerticalItemMargin
		{
			get{return m_intVMargin;}
			set{m_intVMargin = value;}
		}

		public FlexListBoxSelMode ItemSelectionMode
		{
			get{return m_enSelMode;}
			set{m_enSelMode = value;}
		}

		public int ImageWidth
		{
			get{return m_intImgWidth;}
			set{m_intImgWidth = value;}
		}

		public int HorizontalItemMargin
		{
			get{return this.m_intHMargin;}
			set{m_intHMargin = value;}
		}

		public bool HoverSelect
		{
			get{return m_blnHoverSelect;}
			set{m_blnHoverSelect = value;}
		}
		#endregion
 
		#region Component Designer generated code
	
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.Name = "FlexListBox";
		}
		#endregion

		#region Draw
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (this.Items.Count > 0 && m_blnHoverSelect)
			{
				int intIndex = this.IndexFromPoint(e.X,e.Y); 
				// IndexFromPoint returns -1 when the pointer is below the last item. Assigning
				// only on a change avoids resetting the selection on every mouse move.
				if (intIndex >= 0 & intIndex !=this.SelectedIndex)
					this.SelectedIndex = intIndex; 
			}
			base.OnMouseMove (e);
		}
		protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			
			// In SelectRow mode the system background is drawn first, and then the whole bounds
			// are filled below.
			if (m_enSelMode == FlexListBoxSelMode.SelectRow)
				e.DrawBackground();
	
			if (this.Items.Count > 0 && e.Index != -1)
			{
				Rectangle rect;
				// Throws if the item at this index is not a FlexListItem.
				FlexListItem fli = (FlexListItem)Items[e.Index];
				
				rect = e.Bounds;
				
				// Shrinks the text area by the margins. For example, bounds (0,0,200,20) with
				// VerticalItemMargin 4, ImageWidth 16 and HorizontalItemMargin 6 give
				// (16,2,178,16).
				rect.Height -= m_intVMargin;
				rect.Y += m_intVMargin/2;
				rect.Width -= (m_intImgWidth + m_intHMargin);
				rect.X += m_intImgWidth;
				
				Brush brNew;
				if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				{
					brNew = new SolidBrush(m_clrSelBG);
					
					// SelectText highlights only the text area. The other mode fills the whole
					// row, including the image column.
					if (m_enSelMode == FlexListBoxSelMode.SelectText)
						e.Graphics.FillRectangle(brNew, rect);
					else
						e.Graphics.FillRectangle(brNew,e.Bounds);
				}
				else
				{
					brNew = new SolidBrush(m_clrDefBG);
					e.Graphics.FillRectangle(brNew,rect);
				}
				
				brNew.Dispose();
				// The image is stretched to ImageWidth by the full item height, including the
				// vertical margin. It is drawn after the fill, so a selected row keeps it.
				if (m_intImgWidth > 0 && fli.ItemImage != null)
					e.Graphics.DrawImage(fli.ItemImage, new Rectangle(e.Bounds.X,e.Bounds.Y,m_intImgWidth,e.Bounds.Height), 
						new Rectangle(0,0,fli.ItemImage.Width,fli.ItemImage.Height), GraphicsUnit.Pixel);
				// FitBlackBox keeps glyphs from overhanging the layout rectangle. The text is
				// always drawn in black, whatever the selection state.
				using (StringFormat sf = new StringFormat(StringFormatFlags.FitBlackBox))
					e.Graphics.DrawString(fli.ToString(),e.Font,Brushes.Black,rect,sf);
			}
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			if (this.Items.Count > 0)
				e.ItemHeight = (int)(this.Font.GetHeight(e.Graphics)) + m_intVMargin;
			
			base.OnMeasureItem (e);
		}
		#endregion
	}
}
