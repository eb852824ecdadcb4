using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace CyreZo
{
	/// <summary>
	/// This control is a context menu that draws in Flex 4 style
	/// </summary>
	public class FlexContextMenu : ContextMenu
	{	  
		
        /// <summary>
		/// Constructor
		/// </summary>
        public FlexContextMenu()
        {            
           //Initialize the component           
		   InitializeComponent();
		   // Only the two text colours get defaults here. Every other colour stays Color.Empty
		   // until its property is set.
		   m_clrText=Color.Black;
		   m_clrSelText=Color.Blue;
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;               
        
        /// <summary>
        /// The menu height
        /// </summary>
        private const int INT_MENUITEMHEIGHT = 23;
        
        /// <summary>
        /// The seperator height
        /// </summary>
        private const int INT_SEPERATORHEIGHT = 1;                    

        /// <summary>
        /// The submenu shift
        /// </summary>
        private const int INT_SUBMENUDIFF = 25;                

        /// <summary>
        /// Maximum menu width
        /// </summary>
        private const int INT_MENUMAXWIDTH = 0;

		#region Custom Properties
		/// <summary>
		/// The colors for the popup menu
		/// </summary>
		private Color m_clrLeftBar,m_clrSeperator,m_clrMenuBG,m_clrSelLeft,m_clrSelRight,m_clrText,m_clrSelText;

		/// <summary>
		/// Font for menu items
		/// </summary>
		private Font m_fntMenu;		

		/// <summary>
		/// Gets or sets the color for seperators (aka '-')
		/// </summary>
		public Color SeperatorColor{
			get{return m_clrSeperator;}
			set{m_clrSeperator=value;}
		}
		/// <summary>
		/// Gets or sets the color for the left bar
		/// </summary>
        public Color LeftBarColor
        {
            get { return m_clrLeftBar; }
            set { m_clrLeftBar = value; }
        }
		/// <summary>
		/// Gets or sets the background color of the menu
		/// </summary>
        public Color BackgroundColor
        {
            get { return m_clrMenuBG; }
            set { m_clrMenuBG = value; }
        }
		/// <summary>
		/// Gets or sets the left color of the selected menu item
		/// </summary>
        public Color SelectedLeftColor
        {
            get { return m_clrSelLeft; }
            set { m_clrSelLeft = value; }
        }
		/// <summary>
		/// Get or sets the right color of the selcted menu item (used for background gradient)
		/// </summary>
		public Color SelectedRightColor
		{
			get { return m_clrSelRight; }
			set { m_clrSelRight = value; }
		}
        /// <summary>
        /// Gets or sets the standard menu font
        /// </summary>
        public Font MenuFont
        {
            // MenuFont must be set before the menu is shown, because DrawString and MeasureString
            // throw ArgumentNullException when given a null font.
            get { return m_fntMenu; }
            set { m_fntMenu = value; }
        }		
		/// <summary>
        /// Recursive function to draw the child menus
        /// </summary>
        /// <param name="mnuItemRootMenu">Parent menu item</param>        
        private void drawSubMenu(MenuItem mnuItemRootMenu)
        {
            // This recursion reaches submenus at every depth, so nested items get the same look as
            // the top level.
            foreach (MenuItem mnuItemSubItem in mnuItemRootMenu.MenuItems)
            {
                mnuItemSubItem.OwnerDraw = true;
                // Removed first, so an item shown again keeps a single handler of each.
                mnuItemSubItem.DrawItem -= new DrawItemEventHandler(drawMenuItem);
                mnuItemSubItem.MeasureItem -= new MeasureItemEventHandler(measureMenuItem);
                mnuItemSubItem.DrawItem += new DrawItemEventHandler(drawMenuItem);
                mnuItemSubItem.MeasureItem += new MeasureItemEventHandler(measureMenuItem);
                if(mnuItemSubItem.MenuItems.Count>0)
                    drawSubMenu(mnuItemSubItem);
            }
        }                

        /// <summary>
        /// Gets the text without any shortcut combination appended
        /// </summary>
        /// <param name="mnuMenuItem">The menu item</param>
        /// <returns>Cleaned text</returns>
        private string getRealText(MenuItem mnuMenuItem)
        {
            String strRealText = mnuMenuItem.Text;
            // A tab is added only when the item shows a non-None shortcut. The separator check
            // then compares this extended text, so such an item is never taken as "-".
            if (mnuMenuItem.ShowShortcut && mnuMenuItem.Shortcut != Shortcut.None)
                strRealText += '\t';
            return strRealText;
        }
		#endregion Custom Properties		
		/// <summary>
		/// Clean-up code
		/// </summary>
		/// <param name="disposing">Disposing or not?</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The colours are value types, and the
            // font is supplied from outside the class.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Called when the context menu is shown. We attach the owner draw data here.
        /// </summary>
        /// <param name="e">Standard event</param>
        protected override void OnPopup(EventArgs e)
        {
            // Owner drawing is attached to each top-level item before base.OnPopup runs, so the
            // menu opens already using drawMenuItem and measureMenuItem.
            for (int intCounter = 0; intCounter < MenuItems.Count; intCounter++)
            {
                MenuItems[intCounter].OwnerDraw = true;
                // Removed first, so every popup leaves a single handler of each.
                MenuItems[intCounter].DrawItem -= new DrawItemEventHandler(drawMenuItem);
                MenuItems[intCounter].MeasureItem -= new MeasureItemEventHandler(measureMenuItem);
                MenuItems[intCounter].DrawItem += new DrawItemEventHandler(drawMenuItem);
                MenuItems[intCounter].MeasureItem += new MeasureItemEventHandler(measureMenuItem);
                if (MenuItems[intCounter].MenuItems.Count > 0)
                    drawSubMenu(MenuItems[intCounter]);
            }
            base.OnPopup(e);
        }
        /// <summary>
        /// Draws the menu item
        /// </summary>
        /// <param name="sender">Sender control</param>
        /// <param name="EvDrawItems">Drawing arguments</param>
        private void drawMenuItem(object sender, DrawItemEventArgs EvDrawItems)
        {
           //Make background blank
            EvDrawItems.DrawBackground();
            EvDrawItems.DrawFocusRectangle();

            //Declaring...
            MenuItem mnuMenuItem;
            Brush brsFont;

            //Get the rectangle object of this item.
            Rectangle recBounds = EvDrawItems.Bounds;
            Graphics g = EvDrawItems.Graphics;

            //Showing the text            
            mnuMenuItem = ((MenuItem)sender);                      
            Pen penSep;
            bool blnSelected = ((EvDrawItems.State & DrawItemState.Selected) == DrawItemState.Selected);
            // An item whose text is exactly "-" is drawn as a separator line, and every other item
            // is drawn as text.
            if (getRealText(mnuMenuItem) != "-")
            {
                if (blnSelected)
                {
                    Brush brsSelectedBackground;
					// Equal left and right colours use a plain solid brush. Otherwise a gradient
					// at angle 0 runs from the left colour to the right colour across the item
					// bounds.
					if(m_clrSelLeft==m_clrSelRight)
						brsSelectedBackground=new SolidBrush(m_clrSelLeft);
					else brsSelectedBackground=new LinearGradientBrush(recBounds,m_clrSelLeft,m_clrSelRight,0.0f);
					penSep = new Pen(m_clrSeperator);
                    // The highlight is inset by one pixel and is three pixels shorter than the
                    // item. For bounds (0,0,200,23) this fills and outlines (1,1,199,20).
                    EvDrawItems.Graphics.FillRectangle(brsSelectedBackground, recBounds.X+1, recBounds.Y+1, recBounds.Width - 1, recBounds.Height - 3);
                    EvDrawItems.Graphics.DrawRectangle(penSep, recBounds.X+1, recBounds.Y+1, recBounds.Width - 1, recBounds.Height -3);                    
                    // Each pen and brush is made for a single draw and is disposed straight away,
                    // so no GDI objects are held between paints.
                    penSep.Dispose();
                    brsSelectedBackground.Dispose();
                }
                else
                {
                    // An unselected row takes the menu background, and its left INT_SUBMENUDIFF
                    // pixels the left bar; a colour left empty keeps the system background.
                    Brush brsRow;
                    if (m_clrMenuBG != Color.Empty)
                    {
                        brsRow = new SolidBrush(m_clrMenuBG);
                        g.FillRectangle(brsRow, recBounds);
                        brsRow.Dispose();
                    }
                    if (m_clrLeftBar != Color.Empty)
                    {
                        brsRow = new SolidBrush(m_clrLeftBar);
                        g.FillRectangle(brsRow, recBounds.X, recBounds.Y, INT_SUBMENUDIFF, recBounds.Height);
                        brsRow.Dispose();
                    }
                }
                // A disabled item is drawn in grey whether or not it is selected. The selected
                // text colour applies only to enabled items.
                if (mnuMenuItem.Enabled)
                {
                    if (blnSelected)
                        brsFont = new SolidBrush(m_clrSelText);
                    else
                        brsFont = new SolidBrush(m_clrText);
                }
                else
                    brsFont = new SolidBrush(Color.Gray);
                // The text starts INT_SUBMENUDIFF (25) pixels to the right of the item's left
                // edge, leaving that space free on the left. An '&' underlines the next letter, as
                // the item was measured.
                StringFormat stfText = new StringFormat();
                stfText.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                EvDrawItems.Graphics.DrawString(getRealText(mnuMenuItem), m_fntMenu, brsFont, recBounds.Left + INT_SUBMENUDIFF, recBounds.Top +1, stfText);
                stfText.Dispose();
                brsFont.Dispose();
            }
            else
            {
                // The separator is a one-pixel line drawn along the top edge of its bounds, which
                // matches the INT_SEPERATORHEIGHT of 1 set when the item is measured.
                penSep = new Pen(m_clrSeperator);
                g.DrawLine(penSep, recBounds.X, recBounds.Y, recBounds.Width, recBounds.Y);
                penSep.Dispose();
            }
        }
        /// <summary>
        /// Evaluates text size
        /// </summary>
        /// <param name="sender">Sender control</param>
        /// <param name="EvMeasureMenu">Measure event arguments</param>
        private void measureMenuItem(object sender, MeasureItemEventArgs EvMeasureMenu)
        {

            MenuItem mnuMenuItem = (MenuItem) sender;

            StringFormat stfFormat = new StringFormat();

            // Get the height of the menu item...
            if (getRealText(mnuMenuItem) != "-")
                EvMeasureMenu.ItemHeight = INT_MENUITEMHEIGHT;
            else
                EvMeasureMenu.ItemHeight = INT_SEPERATORHEIGHT;

            //Measure...
            stfFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            // The 25-pixel text offset is added to the measured width, so the drawn text fits
            // inside the item. For example, a measured width of 60.7 is cut to 60, and 60 plus 25
            // gives an item width of 85.
            EvMeasureMenu.ItemWidth = (int) EvMeasureMenu.Graphics.MeasureString(getRealText(mnuMenuItem), m_fntMenu, INT_MENUMAXWIDTH, stfFormat).Width + INT_SUBMENUDIFF;            
            stfFormat.Dispose();
        }
	}
}
