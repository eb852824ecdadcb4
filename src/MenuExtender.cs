/*
 * Adds an Icon property to MenuItem components and owner-draws each item that has been given one.
 * The first SetIcon call for an item records it in a Hashtable, switches it to owner draw and
 * hooks OnMeasureItem and OnDrawItem; later calls only replace the stored icon. Drawing uses the
 * colours, font and width the extender holds at the moment each item is measured or drawn, with a
 * coloured bar down the left side holding the item's check box or icon. Items whose text is "-"
 * are measured and drawn as separators.
 */
namespace CyreZo {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Text;
	using System.Windows.Forms;

	/// <summary>
	/// If u want to Draw a Menu reading Images and TextFrom a Resource and if u want to Lay the Extended Menus
	/// </summary>
	[ProvideProperty("Icon", typeof(System.Windows.Forms.MenuItem))]
	public class MenuExtender : System.ComponentModel.Component, System.ComponentModel.IExtenderProvider {

		#region Mapped properties

		private Color m_clrBG;

		public System.Drawing.Color BackGround {
			get {
				return m_clrBG;
			}
			set {
				m_clrBG = value;
			}
		}
		
		private Color m_clrSelBGLeft;

		public System.Drawing.Color SelectedLeft {
			get {
				return m_clrSelBGLeft;
			}
			set {
				m_clrSelBGLeft = value;
			}
		}

		private Color m_clrSelBGRight;

		public System.Drawing.Color SelectedRight {
			get {
				return m_clrSelBGRight;
			}
			set {
				m_clrSelBGRight = value;
			}
		}

		private Color m_clrSelBorder;

		public System.Drawing.Color SelectedBorder {
			get {
				return m_clrSelBorder;
			}
			set {
				m_clrSelBorder = value;
			}
		}

		private Color m_clrText;

		public System.Drawing.Color Text {
			get {
				return m_clrText;
			}
			set {
				m_clrText = value;
			}
		}

		private Color m_clrSelText;

		public System.Drawing.Color SelectedText {
			get {
				return m_clrSelText;
			}
			set {
				m_clrSelText = value;
			}
		}

		private Color m_clrBar;

		public System.Drawing.Color Bar {
			get {
				return m_clrBar;
			}
			set {
				m_clrBar = value;
			}
		}

		/// <summary>
		/// Width of the left bar and of the check box or icon area; set only in the constructor, to
		/// 23.
		/// </summary>
		private int m_intBarWidth;

		private int m_intMenuItemWidth;

		public int MenuItemWidth {
			get {
				return m_intMenuItemWidth;
			}
			set {
				m_intMenuItemWidth = value;
			}
		}
		
		private Icon m_icnSubMenu;

		public Icon SubMenuIcon {
			get {
				return m_icnSubMenu;
			}
			set {
				m_icnSubMenu = value;
			}
		}

		private Font m_fntMenu;

		public System.Drawing.Font MenuFont {
			get {
				return m_fntMenu;
			}
			set {
				m_fntMenu = value;
			}
		}
		#endregion

		#region Constructors & Methods

		public MenuExtender(System.ComponentModel.IContainer container) : this() {
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
		}

		public MenuExtender() {
			this.m_htblMenuItems = new System.Collections.Hashtable();

			//initialize values
			this.m_clrBG = SystemColors.Control;
			this.m_clrSelBGLeft = Color.Blue;
			this.m_clrSelBGRight = Color.Blue;
			this.m_clrSelText = Color.White;
			this.m_clrText = Color.Black;
			this.m_clrSelBorder = Color.Blue;
			this.m_clrBar = Color.Gray;

			this.m_intBarWidth = 23;
			this.m_intMenuItemWidth = 200;

			this.m_icnSubMenu = null;

			this.m_fntMenu = SystemInformation.MenuFont;
		}

		#endregion

		/// <summary>
		/// Limits the extender property to MenuItem, which SetIcon relies on when it casts.
		/// </summary>
		public bool CanExtend(object objComponent) {
			return objComponent is System.Windows.Forms.MenuItem;
		}

		private System.Collections.Hashtable m_htblMenuItems;

		public void SetIcon(System.ComponentModel.Component cmpntInstance, System.Drawing.Icon icnInstance) {
			// Handlers are attached only on the first call for a component, so repeated calls
			// never hook the events twice. A null icon is stored like any other and leaves the
			// item owner-drawn with no icon.
			if (!this.m_htblMenuItems.Contains (cmpntInstance)) {
				this.m_htblMenuItems.Add( cmpntInstance, icnInstance );
				MenuItem mi = (MenuItem) cmpntInstance;
				mi.OwnerDraw = true;
				mi.MeasureItem += new MeasureItemEventHandler (this.OnMeasureItem);
				mi.DrawItem += new DrawItemEventHandler (this.OnDrawItem);
			} else {
				this.m_htblMenuItems[cmpntInstance] = icnInstance;
			}
		}

		public Icon GetIcon(System.ComponentModel.Component cmpntInstance) {
			// A component never passed to SetIcon yields null.
			if (this.m_htblMenuItems.Contains (cmpntInstance)) {
				return (Icon)this.m_htblMenuItems[cmpntInstance];
			} else {
				return null;
			}
		}

		private void OnMeasureItem(object sender, MeasureItemEventArgs e) {
			// Separators are 5 pixels tall and other items 23, matching the bar width; all items
			// share the width MenuItemWidth.
			if (((MenuItem)sender).Text == "-")
				e.ItemHeight = 5;
			else
				e.ItemHeight = 23;
			e.ItemWidth = m_intMenuItemWidth;
		}

		private void OnDrawItem(object sender, DrawItemEventArgs e) {
			Brush brushBG;
			Pen penSelBorder;
			MenuItem menu = (MenuItem)sender;
			bool blnSelected = ( e.State & DrawItemState.Selected ) == DrawItemState.Selected;
			bool blnEnabled;
			Graphics g = e.Graphics;
			Rectangle rctBound, rctTmp, rctDraw;
			rctTmp = rctBound = e.Bounds;
			blnEnabled = menu.Enabled;

			// Only a selected, enabled item gets the selection background: a solid brush when both
			// colours match, otherwise a left-to-right gradient (angle 0).
			if( blnSelected == true && blnEnabled != false ) {
				if (m_clrSelBGLeft == m_clrSelBGRight) brushBG = new SolidBrush(this.m_clrSelBGLeft);
				else brushBG = new System.Drawing.Drawing2D.LinearGradientBrush(rctBound, this.m_clrSelBGLeft, this.m_clrSelBGRight, 0f);
			} else {
				//No selection, destroy the black bar and go about it.
				brushBG = new SolidBrush(this.m_clrBG);
			}

			//draw this rect i.e. background rect
			g.FillRectangle(brushBG, rctBound);
			brushBG.Dispose();
			/* draw black bar*/
			if( blnSelected == false || blnEnabled == false ) {
				brushBG = new SolidBrush(this.m_clrBar);
				//Lets find the rectangle on the right side.
				rctDraw = new Rectangle( rctBound.X, rctBound.Y, this.m_intBarWidth, rctBound.Height );
				g.FillRectangle( brushBG, rctDraw );
				brushBG.Dispose();
			}

			//now Draw the Blue Rectangle border around the menu item
			penSelBorder = new Pen( this.m_clrSelBorder );

			if( blnEnabled == true ) {
				//Lets fill the rectangle.
				if( blnSelected == true ){
					// DrawRectangle covers one pixel more than the width and height, so both are
					// reduced to keep the border inside the item's bounds.
					rctDraw = rctBound;
					rctDraw.Width -= 1;
					rctDraw.Height -= 1;
					g.DrawRectangle( penSelBorder, rctDraw );
					brushBG = new SolidBrush(this.m_clrSelText);
				} else {
					brushBG = new SolidBrush(this.m_clrText);
				}
			} else {
				// Disabled items get gray text whether selected or not.
				brushBG = new SolidBrush(Color.Gray);
			}
			//ok now draw the text
			rctBound.X += (this.m_intBarWidth+5); //leave the Black Rectangle :-)

			// Text and separator start bar width + 5 = 28 pixels in; a separator is a line in the
			// border colour 2 pixels below the top.
			if(menu.Text=="-") {
				rctBound.Y += 2;
				g.DrawLine(penSelBorder, rctBound.X, rctBound.Y, rctBound.X+rctBound.Width, rctBound.Y);
			} else {
				StringFormat sf = new StringFormat();
				sf.HotkeyPrefix = HotkeyPrefix.Show;
				// The text is drawn in m_fntMenu but centred using the system menu font's height;
				// HotkeyPrefix.Show underlines the letter after an ampersand.
				g.DrawString( menu.Text, m_fntMenu, brushBG, rctBound.Left,
					rctTmp.Top + (rctTmp.Height - SystemInformation.MenuFont.Height)/2, sf );
			}
			penSelBorder.Dispose();
			brushBG.Dispose();
			//end writing text

			//if this IsParent then we need a picture at the right to show its a subMenu
			if( menu.IsParent && m_icnSubMenu != null)
				using( Bitmap bmpSubMenu = m_icnSubMenu.ToBitmap() ) g.DrawImage( bmpSubMenu, rctTmp.Left + rctTmp.Width - 16, rctTmp.Top + ( rctTmp.Height - 16 ) / 2, 16, 16 );

			// The check box or icon box sits inside the bar with a pixel on each side (width 21)
			// and is centred for a 23-pixel height, so a normal item's Y is unchanged. A checked
			// item shows a flat check box, greyed when disabled, in place of its icon.
			rctTmp.X += 1;// padding of one pixel on both sides
			rctTmp.Width = m_intBarWidth - 2;
			rctTmp.Y = rctTmp.Top + (rctTmp.Height - 23)/2;
			if( menu.Checked ) {
				ButtonState state = ButtonState.Flat;
				if( menu.Checked ) state |= ButtonState.Checked;
				if( ! blnEnabled ) state |= ButtonState.Inactive; //Grayed Out.
				ControlPaint.DrawCheckBox( g, rctTmp.X, rctTmp.Y, rctTmp.Width, rctTmp.Height, state );
			} else {
				Icon icnTemp = GetIcon( (Component)sender );
				if( icnTemp != null ) g.DrawIcon(icnTemp,rctTmp);
			}
		}
	}
}
