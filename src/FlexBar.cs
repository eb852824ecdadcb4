using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyreZo
{
	public partial class FlexBar : Panel
	{
		#region Private Members
			private System.Drawing.RectangleF[] rectangles;
			private BarDraw[] bardraw;
			private Label[]  label;

			int defaultToolTipAutoPopDelay;

			private const float MAX_ANGLE	= 360;
			private const float MAX_BAR_HEIGHT = 30;
			private int intMaxValue;
			private float leftMargin;
			private float rightMargin;
			private float topMargin;
			private float bottomMargin;
			private float maxValue;
			private BarItems bars;
			private int axisWidth;
			private int scaleWidth;
			private int borderWidth;
			private Color fillColor;
			private Color axisColor = Color.Empty;
			private Color scaleColor = Color.Empty;
			private Color borderColor = Color.Empty;			
		#endregion
		#region UI Region
			/// <summary>
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.Container components = null;
		#endregion
		#region Constructor	
			/// <summary>
			/// Margins default to 10 on the left and right and 0 on the top and bottom. The axis is
			/// 2 wide and bar borders are 1 wide.
			/// </summary>
			public FlexBar()
			{
				maxValue = 0;
				bars=null;
				axisWidth = 2;
				borderWidth = 1;
				leftMargin = 10;
				rightMargin = 10;
				topMargin=0;
				bottomMargin=0;
				// This replaces the null set two lines above, so Bars is never null after
				// construction unless a caller assigns null.
				bars = new BarItems();
			}
		#endregion
		#region Public Properties
			/// <summary>
			/// Drops the bars' tooltip labels, so that the next paint builds them again.
			/// </summary>
			public void ReInitialize()
			{
				if (bardraw != null)
					foreach (BarDraw bd in bardraw)
						if (bd != null)
							bd.Dispose();
				bardraw = null;
				rectangles = null;
			}

			/// <summary>
			/// to Specify the left margin of the Bar
			/// </summary>
			public float LeftMargin 
			{
				// The margin setters have no getter, so these values can only be written from
				// outside. Each one repaints at once.
				set 
				{
					leftMargin= value;
					Invalidate();
				}
			}
			/// <summary>
			/// to Specify the right margin of the Bar
			/// </summary>
			public float RightMargin 
			{
				set 
				{
					rightMargin= value;
					Invalidate();
				}
			}
			/// <summary>
			/// to Specify the top margin of the Bar
			/// </summary>
			public float TopMargin 
			{
				set 
				{
					topMargin = value;
					Invalidate();
				}
			}
			/// <summary>
			/// to Specify the bottom margin of the Bar
			/// </summary>
			public float BottomMargin 
			{
				set 
				{
					bottomMargin = value;
					Invalidate();
				}
			}

			/// <summary>
			/// to Specify the Axis border color of the Bar
			/// </summary>
			public Color AxisBorderColor 
			{
				get
				{
					return axisColor;
				}
				set 
				{
					axisColor = value;
					Invalidate();
				}
			}

			/// <summary>
			/// to Specify the Axis border Width of the Bar
			/// </summary>
			public int AxisBorderWidth 
			{
				get
				{
					return axisWidth;
				}
				set 
				{
					axisWidth= value;
					Invalidate();
				}
			}
			/// <summary>
			/// to Specify the Scale border color of the Bar
			/// </summary>
			public Color ScaleBorderColor 
			{
				get 
				{
					return scaleColor;
				}
				set 
				{ 
					scaleColor = value;
					Invalidate();
				}
			}
			/// <summary>
			/// to Specify the Scale border Width of the Bar
			/// </summary>
			public int ScaleBorderWidth 
			{
				get 
				{
					return scaleWidth;
				}
				set 
				{ 
					scaleWidth = value;
					Invalidate();
				}
			}

			/// <summary>
			/// to Specify the Bar border color of the Bar
			/// </summary>
			public Color BarBorderColor 
			{
				get 
				{
					return borderColor;
				}
				set 
				{ 
					borderColor = value;
					Invalidate();
				}
			}
			/// <summary>
			/// to Specify the Bar border width of the Bar
			/// </summary>
			public int BarBorderWidth 
			{
				get 
				{
					return borderWidth;
				}
				set 
				{ 
					borderWidth = value;
					Invalidate();
				}
			}
			/// <summary>
			/// to Specify the items of the Bar
			/// </summary>
			public BarItems Bars 
			{
				get 
				{
					return bars;
				}
				// Assigning a new collection repaints, but adding to or removing from the existing
				// BarItems does not. After changing the contents, call Invalidate.
				set 
				{ 
					bars = value;
					Invalidate();
				}
			}
		#endregion
		#region Private Events
		
			#region Overriden Members
			protected override void OnPaint(PaintEventArgs e)
			{
				base.OnPaint (e);
				// DoDraw does the drawing and is defined in another part of this partial class.
				DoDraw(e.Graphics);
			}
			/// <summary>
			/// the overridden method for resizing
			/// </summary>
			protected override void OnResize(EventArgs e)
			{
				base.OnResize(e);
				// Refresh repaints right away rather than waiting, so bar positions are recomputed
				// for the new size.
				Refresh();
			}
			#endregion
		#endregion
	}
	public class BarDraw  : Label
	{
		#region Implementataion
			int defaultToolTipAutoPopDelay;
			/// <summary>
			/// This field is static, so every BarDraw shares a single tooltip text. The most
			/// recently built or drawn bar overwrites it for all the others.
			/// </summary>
			static string ttext;
			ToolTip tp = new ToolTip();

			public BarDraw( Graphics graphics, Pen pen, SolidBrush sb,float x,float y, float width, float height, string tooltip)
			{
				SetStyle(ControlStyles.UserPaint, true) ;
				SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				SetStyle(ControlStyles.DoubleBuffer, true);
				SetStyle(ControlStyles.ResizeRedraw, true) ;
				// This draws onto whatever Graphics the caller passes in, not onto this label's
				// own surface. The tooltip is what belongs to the label.
				graphics.FillRectangle(sb,x,y,width,height);
				graphics.DrawRectangle(pen,x,y,width,height);
				ttext = tooltip;
				tp.SetToolTip(this,ttext);
				Refresh();
			} 
			public void DrawBar( Graphics graphics, Pen pen, SolidBrush sb,int x,int y, int width, int height, string tooltip)
			{
				// The tooltip text is stored here but not handed to the ToolTip again, so the
				// tooltip keeps the text it was given in the constructor.
				graphics.FillRectangle(sb,x,y,width,height);
				graphics.DrawRectangle(pen,x,y,width,height);
				ttext = tooltip;
				Refresh();
			} 

			protected override void OnMouseEnter(EventArgs e)
			{
				base.OnMouseEnter (e);
			
				// The current delay is saved so OnMouseLeave can put it back.
				defaultToolTipAutoPopDelay = tp.AutoPopDelay;

				// Int16.MaxValue milliseconds is about 32.7 seconds, so the tooltip stays up while
				// the pointer is over the bar.
				tp.AutoPopDelay = Int16.MaxValue;	
				Refresh();
			}

			protected override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove(e);
				Refresh();
			}

			protected override void OnMouseLeave(EventArgs e)
			{
				base.OnMouseLeave (e);             
				// Only the display time is put back; the label keeps its tooltip for the next hover.
				tp.AutoPopDelay = defaultToolTipAutoPopDelay;
				Refresh();
			}
		#endregion Implementataion
	}
		#region Bar Items
	/// <summary>
	/// This is a typed wrapper over CollectionBase. The indexer casts each entry to BarItem, so
	/// anything else stored through IList fails on read.
	/// </summary>
	public class BarItems : System.Collections.CollectionBase  
	{
		public BarItem this[int index]
		{
			get   { return (BarItem)List[index]; }
			set   { List[index]= value; }
		}

		public void Insert(int index,BarItem newItem)
		{
			List.Insert(index,newItem);
		}

		public void Remove(int index)
		{
			List.RemoveAt(index);
		}
		public void Add(BarItem newItem)
		{
			List.Add(newItem);
		}

	}
	#endregion
	public class BarItem
	{
		private float itemValue;
		private Color itemColor;
		private string itemText;
		private string itemTextRight;
		private string itemToolTip;
        
		/// <summary>
		/// This constructor is private, so items can only be created with all five values given.
		/// </summary>
		private BarItem()
		{
			itemValue= 0;
			itemColor= Color.White;
			itemText = "";
			itemTextRight = "";
			itemToolTip = "";
		}

		public BarItem(float barvalue, Color barcolor, string ltextmessage, string rtextmessage, string tooltip)
		{
			itemValue= barvalue;
			itemColor= barcolor;
			itemText = ltextmessage;
			itemTextRight = rtextmessage;
			itemToolTip = tooltip;
		}
		public Color FillColor
		{
			get{return itemColor;}
			set{itemColor= value;}
		}
		public float ItemValue
		{
			get{return itemValue;}
			set{itemValue= value;}
		}
		public string LeftItemText
		{
			get{return itemText;}
			set{itemText= value;}
		}
		public string RightItemText
		{
			get{return itemTextRight;}
			set{itemTextRight= value;}
		}
		public string ItemToolTip
		{
			get{return itemToolTip;}
			set{itemToolTip= value;}
		}
	}

}
