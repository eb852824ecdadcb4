/*
 * Holds one skin for the whole process: the fonts, colors and image file names read from a skin
 * folder, plus a set of images decoded once at startup. ReadSkin builds the single instance on its
 * first call and GetSkin hands it out. The constructor reads three descriptions, uses defaults for
 * any that fail, and writes all three back if that happened. Font and color properties index into
 * their arrays on every read. Image properties either return an image cached at startup, which is
 * shared and released by DisposeSkin, or open the slot's file on each read, giving the caller a
 * new object.
 */
using System;
using System.Drawing;
using System.IO;

namespace CyreZo
{
	/// <summary>
	/// Instances come only from ReadSkin, because the constructor is private. Every property reads
	/// one of the three descriptions, so each needs an instance obtained after ReadSkin has
	/// succeeded; a null from GetSkin cannot be used to reach them.
	/// </summary>
	public class SkinResources
	{
		/// <summary>
		/// True once ReadSkin has stored an instance. It blocks a second construction, so a later
		/// ReadSkin call naming a different folder is ignored and the first skin stays in use.
		/// </summary>
		private static bool				m_blnInstance;
		/// <summary>
		/// The instance GetSkin returns. It stays null until the first ReadSkin call finishes
		/// without an exception.
		/// </summary>
		private static SkinResources	m_skinInstance;

		/// <summary>
		/// Folder given to ReadSkin. All three descriptions are read from it and written back to
		/// it. It is static, but only the single instance sets and reads it.
		/// </summary>
		private static string m_strSkinSource;
		/// <summary>
		/// The Images subfolder of the skin folder. Each slot's m_strSrc is combined with this
		/// folder to find the file that the constructor or a property opens.
		/// </summary>
		private static string m_strSkinImageSource;
		
		//SkinFont Class
		//SkinColor Class
		//SkinImages Class
		private SafariFonts m_sfFonts;
		/// <summary>
		/// Color description. Its m_sclrArrColors array backs the COLORS_ properties at fixed
		/// indices 0 to 33, and the fonts description above backs the FONTS_ properties at indices
		/// 0 to 9.
		/// </summary>
		private SafariColors m_scColors;
		/// <summary>
		/// Images description. Its m_simgArrImages array maps slot numbers to file names relative
		/// to m_strSkinImageSource, and every image property reads its slot from it.
		/// </summary>
		private SafariImages m_siImages;
		
		//Borders for Forms and Controls
		private Image m_imgBackTitleBar;
		/// <summary>
		/// Images decoded once in the constructor and returned to every caller of their property.
		/// Each one is null if its file could not be opened. DisposeSkin disposes them.
		/// </summary>
		private Image m_imgMinOff
			,m_imgMinOn
			,m_imgMaxOff1
			,m_imgMaxOn1
			,m_imgMinOff2
			,m_imgMinOn2
			,m_imgCloseOff
			,m_imgCloseOn;
			
		//Buttons Images Resources
		private Image m_imgButtonOff, m_imgButtonOn;
		
		// Network Images 
		private Image m_imgZ0 ,
			m_imgZ1, 
			m_imgZ2, 
			m_imgZ3, 
			m_imgZ4,
			m_imgZ5,
			m_up,
			m_down,
			m_greyup,
			m_greydown,
			m_offline,
			m_online,
			ZM_online,
			ZM_offline,
			ZM_locator_on,
			ZM_locator_off,
			m_detectingnetworks,
			m_connecting,
			m_notconnected,
			m_connected,
			m_loginfo;

				
		/// <summary>
		/// Each of the three descriptions is read in its own try block, so a failure in one does
		/// not stop the others from loading. A description that fails is replaced by its default
		/// object.
		/// </summary>
		private SkinResources(string strSkinSource)
		{
			// ReadSkin sets this flag only after the constructor returns. If the constructor
			// throws, for example from writeSkin, the flag stays false and a later ReadSkin call
			// tries the whole construction again.
			m_blnInstance = false;

			m_strSkinSource = strSkinSource;
			// For a skin folder Skins\Blue this gives Skins\Blue\Images. A slot whose m_strSrc is
			// close.png then resolves to Skins\Blue\Images\close.png. Path.Combine returns
			// m_strSrc unchanged when it is an absolute path.
			m_strSkinImageSource = Path.Combine(strSkinSource, "Images");

			// Set when any description falls back to its default. It decides whether writeSkin
			// runs at the end of the constructor.
			bool wroteSkinFile = false;

			//Attempt to read from the fonts file
			try
			{
				// The bare catch below takes an exception of any type from deserializeObject. A
				// missing file and a malformed one are both treated as a failure, and the default
				// is used.
				m_sfFonts = SafariFonts.deserializeObject(m_strSkinSource);
			}
			catch
			{
				wroteSkinFile = true;

				m_sfFonts = new SafariFonts();
			}

			//Attempt to read from the colors file
			try
			{
				// Same pattern as the fonts. A failure here does not touch the fonts already read,
				// and the images are still attempted next.
				m_scColors = SafariColors.deserializeObject(m_strSkinSource);
			}
			catch
			{
				wroteSkinFile = true;

				m_scColors = new SafariColors();
			}

			//Attempt to read from the images file
			try
			{
				// Loading the cached images is part of the same try block as reading the
				// description. A missing or unreadable image file leaves only its own image null;
				// a description too short for the slots below is replaced by defaults.
				m_siImages = SafariImages.deserializeObject(m_strSkinSource);
				// Slot numbers are fixed positions in m_simgArrImages, so m_siImages must be
				// assigned before the first loadImage call. Slots 0 to 8, 10, 11, 83 to 86 and 90
				// to 99 are decoded here. Properties for any other slot open their file on each
				// read instead.
				m_imgBackTitleBar = loadImage(0);
				m_imgMinOff = loadImage(1);
				m_imgMinOn = loadImage(2);
				m_imgMaxOff1 = loadImage(3);
				m_imgMaxOn1 = loadImage(4);
				m_imgMinOff2 = loadImage(5);
				m_imgMinOn2 = loadImage(6);
				m_imgCloseOff = loadImage(7);
				m_imgCloseOn = loadImage(8);
				// Slot 9 is skipped here. IMAGES_RESIZECONTROL opens that file each time it is
				// read.
				m_imgButtonOff = loadImage(10);
				m_imgButtonOn = loadImage(11);
				// Slots 83 to 86 back IMAGES_UP, IMAGES_DOWN, IMAGES_UP_GREY and IMAGES_DOWN_GREY,
				// in that order.
				m_up = loadImage(83);
				m_down = loadImage(84);
				m_greyup = loadImage(85);
				m_greydown = loadImage(86);
				// Slots 90 to 95 back the online, offline and ZM properties further down. Slot 94
				// is locator off and slot 95 is locator on.
				m_offline = loadImage(90);
				m_online = loadImage(91);
				ZM_online = loadImage(92);
				ZM_offline = loadImage(93);
				ZM_locator_off = loadImage(94);
				ZM_locator_on = loadImage(95);
				m_detectingnetworks = loadImage(96);
				m_notconnected = loadImage(97);
				m_connected = loadImage(98);
				m_loginfo = loadImage(99);
			}
			catch (Exception)
			{
				// Only deserializeObject or a slot lookup inside loadImage can throw into this
				// catch. loadImage turns file-opening errors into null itself, so those errors
				// never reach here.
				wroteSkinFile = true;

				m_siImages = new SafariImages();
			}

			// writeSkin serializes all three descriptions, not only the ones that failed. Example:
			// fonts and images load, but colors throws. Colors then takes its defaults, the flag
			// becomes true, and fonts, colors and images are all written to m_strSkinSource.
			if (wroteSkinFile == true)
				writeSkin();
		}

		/// <summary>
		/// Loads the image that one slot of the images description names. A file that is missing
		/// or unreadable gives null, so the other images still load; a slot the description does
		/// not have throws.
		/// </summary>
		private Image loadImage(int intSlot)
		{
			// The file name comes from the description's slot entry, so this method depends on
			// m_siImages being set. The lookup sits outside the try below.
			string strFile = Path.Combine(m_strSkinImageSource, m_siImages.m_simgArrImages[intSlot].m_strSrc);
			try
			{
				// Image.FromFile keeps the source file open for as long as the returned image
				// lives. Each cached image therefore holds its file until DisposeSkin releases it.
				return Image.FromFile(strFile);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Only the first call that succeeds has any effect. Later calls return at once, whatever
		/// folder they pass. This must run before GetSkin or any property is used.
		/// </summary>
		public static void ReadSkin(string strSkinSource)
		{
			if (m_blnInstance == false)
			{
				// The instance is stored before the flag is set. If the constructor throws,
				// neither assignment happens and GetSkin keeps returning null.
				m_skinInstance = new SkinResources(strSkinSource);
				m_blnInstance = true;
			}
		}

		public static SkinResources GetSkin()
		{
			// Returns null until ReadSkin has succeeded. Reading any property through that null
			// result throws NullReferenceException.
			return m_skinInstance;
		}

		/// <summary>
		/// Releases the description objects and the cached images. Callers must not use the
		/// disposed images after this call.
		/// </summary>
		public void DisposeSkin()
		{
			// The static instance and flag are not cleared here. After this call GetSkin still
			// returns this object, and ReadSkin will not build a new one.
			try
			{
				// The description objects are released before the cached images. An exception from
				// any step stops the remaining steps and reaches the caller. An image that did not
				// load is null and is skipped.
				m_siImages.unloadImages();
				m_scColors.unloadColors();
				m_sfFonts.unloadFonts();
				// Only images cached by the constructor are disposed here. Images and icons
				// returned by the properties that open files on each read belong to their callers,
				// who must dispose them.
				m_imgBackTitleBar?.Dispose();
				m_imgCloseOff?.Dispose();
				m_imgCloseOn?.Dispose();
				m_imgMaxOff1?.Dispose();
				m_imgMaxOn1?.Dispose();
				m_imgMinOff?.Dispose();
				m_imgMinOff2?.Dispose();
				m_imgMinOn?.Dispose();
				m_imgMinOn2?.Dispose();
				m_offline?.Dispose();
				m_online?.Dispose();
				ZM_online?.Dispose();
				ZM_offline?.Dispose();
				ZM_locator_on?.Dispose();
				ZM_locator_off?.Dispose();
				m_imgButtonOff?.Dispose();
				m_imgButtonOn?.Dispose();
				m_up?.Dispose();
				m_down?.Dispose();
				m_greyup?.Dispose();
				m_greydown?.Dispose();
				m_detectingnetworks?.Dispose();
				m_notconnected?.Dispose();
				m_connected?.Dispose();
				m_loginfo?.Dispose();
			}
			catch
			{
				// Rethrows the caught exception unchanged, with its stack trace. The try and catch
				// together have no effect beyond that.
				throw;
			}
		}

		/// <summary>
		/// Passes each description to its serializeObject together with the same folder the
		/// descriptions were read from. If one call throws, the calls after it do not run. The
		/// method is public, so other code can also save the current descriptions.
		/// </summary>
		public void writeSkin()
		{
			SafariFonts.serializeObject(m_strSkinSource,m_sfFonts);
			SafariColors.serializeObject(m_strSkinSource,m_scColors);
			SafariImages.serializeObject(m_strSkinSource,m_siImages);
		}

		/// <summary>
		/// Font properties read fixed entries 0 to 9 of m_sfntArrFonts and call toFont on each
		/// read. A fonts description with fewer than 10 entries throws IndexOutOfRangeException in
		/// whichever property reaches past its end.
		/// </summary>
		public Font FONTS_DATA
		{
			get{return m_sfFonts.m_sfntArrFonts[0].toFont();}
		}

		/// <summary>
		/// Each bold variant sits at the odd index just after its regular font. Data uses 0 and 1,
		/// button 2 and 3, header 4 and 5, menu 6 and 7, and caption 8 and 9.
		/// </summary>
		public Font FONTS_DATA_BOLD
		{
			get{return m_sfFonts.m_sfntArrFonts[1].toFont();}
		}

		public Font FONTS_BUTTON
		{
			get{return m_sfFonts.m_sfntArrFonts[2].toFont();}
		}

		public Font FONTS_BUTTON_BOLD
		{
			get{return m_sfFonts.m_sfntArrFonts[3].toFont();}
		}

		public Font FONTS_HEADER
		{
			get{return m_sfFonts.m_sfntArrFonts[4].toFont();}
		}

		public Font FONTS_HEADER_BOLD
		{
			get{return m_sfFonts.m_sfntArrFonts[5].toFont();}
		}

		public Font FONTS_MENU
		{
			get{return m_sfFonts.m_sfntArrFonts[6].toFont();}
		}

		public Font FONTS_MENU_BOLD
		{
			get{return m_sfFonts.m_sfntArrFonts[7].toFont();}
		}

		public Font FONTS_CAPTION
		{
			get{return m_sfFonts.m_sfntArrFonts[8].toFont();}
		}

		public Font FONTS_CAPTION_BOLD
		{
			get{return m_sfFonts.m_sfntArrFonts[9].toFont();}
		}

		/// <summary>
		/// Color properties read fixed entries 0 to 33 of m_sclrArrColors and convert the entry
		/// with toColor on every access. A colors description needs at least 34 entries for every
		/// property to work.
		/// </summary>
		public Color COLORS_FORE_DEFAULT_TEXT
		{
			get{return m_scColors.m_sclrArrColors[0].toColor();}
		}

		public Color COLORS_FORE_CONTROL_TEXT
		{
			get{return m_scColors.m_sclrArrColors[1].toColor();}
		}

		public Color COLORS_FORE_SUBCONTROL_TEXT
		{
			get{return m_scColors.m_sclrArrColors[2].toColor();}
		}

		public Color COLORS_FORE_MESSAGE_TEXT
		{
			get{return m_scColors.m_sclrArrColors[3].toColor();}
		}

		public Color COLORS_FORE_CAPTION_TEXT
		{
			get{return m_scColors.m_sclrArrColors[4].toColor();}
		}

		public Color COLORS_FORE_DATA_TEXT
		{
			get{return m_scColors.m_sclrArrColors[5].toColor();}
		}

		public Color COLORS_FORE_MENU_TEXT
		{
			get{return m_scColors.m_sclrArrColors[6].toColor();}
		}

		/// <summary>
		/// List box and combo box colors use consecutive indices, item before selected: 7 and 8 for
		/// list boxes, 9 and 10 for combo boxes. The combo box dropdown follows at 11.
		/// </summary>
		public Color COLORS_BACK_LISTBOX_ITEM
		{
			get{return m_scColors.m_sclrArrColors[7].toColor();}
		}

		public Color COLORS_BACK_LISTBOX_SELECTED
		{
			get{return m_scColors.m_sclrArrColors[8].toColor();}
		}

		public Color COLORS_BACK_COMBOBOX_ITEM
		{
			get{return m_scColors.m_sclrArrColors[9].toColor();}
		}

		public Color COLORS_BACK_COMBOBOX_SELECTED
		{
			get{return m_scColors.m_sclrArrColors[10].toColor();}
		}

		public Color COLORS_BACK_COMBOBOX_DROPDOWN
		{
			get{return m_scColors.m_sclrArrColors[11].toColor();}
		}

		public Color COLORS_BACK_CONTROL
		{
			get{return m_scColors.m_sclrArrColors[12].toColor();}
		}

		public Color COLORS_BACK_SUBCONTROL
		{
			get{return m_scColors.m_sclrArrColors[13].toColor();}
		}

		/// <summary>
		/// The left and right menu selection colors are separate entries, at 14 and 15, and each is
		/// read on its own.
		/// </summary>
		public Color COLORS_BACK_MENU_SELECTLEFT
		{
			get{return m_scColors.m_sclrArrColors[14].toColor();}
		}

		public Color COLORS_BACK_MENU_SELECTRIGHT
		{
			get{return m_scColors.m_sclrArrColors[15].toColor();}
		}

		public Color COLORS_BACK_MENUITEM
		{
			get{return m_scColors.m_sclrArrColors[16].toColor();}
		}

		/// <summary>
		/// The form border and control border colors are entries 17 and 18.
		/// </summary>
		public Color COLORS_BORDER_FORM
		{
			get{return m_scColors.m_sclrArrColors[17].toColor();}
		}

		public Color COLORS_BORDER_CONTROL
		{
			get{return m_scColors.m_sclrArrColors[18].toColor();}
		}

		public Color COLORS_FILL_HEXAGON
		{
			get{return m_scColors.m_sclrArrColors[19].toColor();}
		}

		public Color COLORS_FILL_MENU
		{
			get{return m_scColors.m_sclrArrColors[20].toColor();}
		}

		public Color COLORS_FILL_COMBOBOX_TRI
		{
			get{return m_scColors.m_sclrArrColors[21].toColor();}
		}

		public Color COLORS_FILL_MENU_LEFTBAR
		{
			get{return m_scColors.m_sclrArrColors[22].toColor();}
		}

		public Color COLORS_DRAW_HEXAGON
		{
			get{return m_scColors.m_sclrArrColors[23].toColor();}
		}

		public Color COLORS_BACK_FORM
		{
			get{return m_scColors.m_sclrArrColors[24].toColor();}
		}

		public Color COLORS_BACK_SUBFORM
		{
			get{return m_scColors.m_sclrArrColors[25].toColor();}
		}

		/// <summary>
		/// Indices 26 to 33 follow the same pattern as above. Only the getter's layout differs, not
		/// what it does.
		/// </summary>
		public Color COLORS_BACK_GRID
		{
			get
			{
				return m_scColors.m_sclrArrColors[26].toColor();
			}
		}

		public Color COLORS_BACK_GRIDCAPTION
		{
			get
			{
				return m_scColors.m_sclrArrColors[27].toColor();
			}
		}

		public Color COLORS_FORE_COMBOBOX_SELECTED
		{
			get
			{
				return m_scColors.m_sclrArrColors[28].toColor();
			}
		}

		public Color COLORS_FILL_HEXAGON_BAR
		{
			get
			{
				return m_scColors.m_sclrArrColors[29].toColor();
			}
		}

		public Color COLORS_FILL_MAIN_BACKGROUND
		{
			get
			{
				return m_scColors.m_sclrArrColors[30].toColor();
			}
		}

		public Color COLORS_FILL_PANEL_HEADER_BACKGROUND
		{
			get
			{
				return m_scColors.m_sclrArrColors[31].toColor();
			}
		}

		public Color COLORS_FILL_NEW_PANEL_BACKGROUND
		{
			get
			{
				return m_scColors.m_sclrArrColors[32].toColor();
			}
		}

		public Color COLORS_PANEL_HEADER
		{
			get
			{
				return m_scColors.m_sclrArrColors[33].toColor();
			}
		}

		/// <summary>
		/// Returns the slot-0 image decoded in the constructor. Every caller gets the same object,
		/// which may be null. Its disposal is left to DisposeSkin.
		/// </summary>
		public Image IMAGES_BACK_TITLEBAR
		{
			get{return m_imgBackTitleBar;}
		}

		public Image IMAGES_MINIMIZED_OFF
		{
			get{return m_imgMinOff;}
		}

		public Image IMAGES_MINIMIZED_ON
		{
			get{return m_imgMinOn;}
		}

		public Image IMAGES_MAXIMIZED_OFF1
		{
			get{return m_imgMaxOff1;}
		}

		public Image IMAGES_MAXIMIZED_ON1
		{
			get{return m_imgMaxOn1;}
		}

		/// <summary>
		/// Returns the image from slot 5, which is cached in m_imgMinOff2.
		/// </summary>
		public Image IMAGES_MAXIMIZED_OFF2
		{
			get{return m_imgMinOff2;}
		}

		/// <summary>
		/// Returns the image from slot 6, which is cached in m_imgMinOn2.
		/// </summary>
		public Image IMAGES_MAXIMIZED_ON2
		{
			get{return m_imgMinOn2;}
		}

		public Image IMAGES_CLOSEOFF
		{
			get{return m_imgCloseOff;}
		}

		public Image IMAGES_CLOSEON
		{
			get{return m_imgCloseOn;}
		}

		/// <summary>
		/// Unlike the cached properties above, this one opens slot 9's file on every read and
		/// returns a new Image. The caller owns that image and should dispose it. A missing or
		/// unreadable file throws here instead of giving null.
		/// </summary>
		public Image IMAGES_RESIZECONTROL
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[9].m_strSrc));}
		}

		/// <summary>
		/// Cached slot-10 image, shared by all callers, and null if its file failed to load.
		/// </summary>
		public Image IMAGES_BUTTONOFF
		{
			get{return m_imgButtonOff;}
		}

		public Image IMAGES_BUTTONON
		{
			get{return m_imgButtonOn;}
		}

		/// <summary>
		/// Opens slot 12 on each read, so a caller that reads it repeatedly, such as in a paint
		/// handler, decodes the file each time.
		/// </summary>
		public Image IMAGES_BACK_SUBTOOLBAR
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[12].m_strSrc));}
		}

		/// <summary>
		/// The VPN, connect and support pairs fill slots 15 to 20, with the off state first and the
		/// on state second in each pair.
		/// </summary>
		public Image IMAGES_VPNOFF
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[15].m_strSrc));}
		}

		public Image IMAGES_VPNON
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[16].m_strSrc));}
		}

		public Image IMAGES_CONNECTOFF
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[17].m_strSrc));}
		}

		public Image IMAGES_CONNECTON
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[18].m_strSrc));}
		}

		public Image IMAGES_SUPPORT_OFF
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[19].m_strSrc));}
		}

		public Image IMAGES_SUPPORT_ON
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[20].m_strSrc));}
		}

		/// <summary>
		/// Slots 21 to 27 are opened one per property, in the order the properties appear.
		/// </summary>
		public Image IMAGES_SMALL_LOGO
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[21].m_strSrc));}
		}

		public Image IMAGES_BACK_FORM
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[22].m_strSrc));}
		}

		public Image IMAGES_BACK_SUBFORM
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[23].m_strSrc));}
		}

		public Image IMAGES_BACK_STATUSBAR
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[24].m_strSrc));}
		}

		public Image IMAGES_EXCLAMATION
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[25].m_strSrc));}
		}

		public Image IMAGES_QUESTION
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[26].m_strSrc));}
		}

		public Image IMAGES_SPLASH
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[27].m_strSrc));}
		}

		/// <summary>
		/// Returns an Icon rather than an Image. new Icon throws if the slot-28 file is missing or
		/// is not in icon format.
		/// </summary>
		public Icon IMAGES_ICON
		{
			get{return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[28].m_strSrc));}
		}

		public Image IMAGES_INFORMATION
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[29].m_strSrc));}
		}

		public Image IMAGES_ERROR
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[30].m_strSrc));}
		}

		/// <summary>
		/// SMS images fill slots 31 to 37 in the order of their properties. Slots 38 and 39 follow
		/// for unread mail and sending.
		/// </summary>
		public Image IMAGES_SMS_READMAIL
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[31].m_strSrc));}
		}

		public Image IMAGES_SMS_INBOX
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[32].m_strSrc));}
		}

		public Image IMAGES_SMS_OUTBOX
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[33].m_strSrc));}
		}

		public Image IMAGES_SMS_DRAFT
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[34].m_strSrc));}
		}

		public Image IMAGES_SMS_SENTITEM
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[35].m_strSrc));}
		}

		public Image IMAGES_SMS_DELETEITEM
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[36].m_strSrc));}
		}

		public Image IMAGES_SMS_UPDATES
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[37].m_strSrc));}
		}

		public Image IMAGES_UNREADEMAIL
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[38].m_strSrc));}
		}

		public Image IMAGES_SENDSMS
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[39].m_strSrc));}
		}

		/// <summary>
		/// Collapse and expand use slots 40 and 41. The two dropdown images after them use 42 for
		/// off and 43 for on.
		/// </summary>
		public Image IMAGES_COLLAPSE
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[40].m_strSrc));}
		}

		public Image IMAGES_EXPAND
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[41].m_strSrc));}
		}

		public Image IMAGES_SCDROPDOWN_OFF
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[42].m_strSrc));}
		}

		public Image IMAGES_SCDROPDOWN_ON
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[43].m_strSrc));}
		}

		public Image IMAGES_HELP_QUESTION
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[44].m_strSrc));}
		}

		public Image IMAGES_CIRCLEARROW_OFF
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[45].m_strSrc));}
		}

		public Image IMAGES_CIRCLEARROW_ON
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[46].m_strSrc));}
		}

		public Image IMAGES_ABOUTUS
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[47].m_strSrc));}
		}

		public Image IMAGES_BUTTON_OFF2
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[48].m_strSrc));}
		}

		public Image IMAGES_BUTTON_ON2
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[49].m_strSrc));}
		}

		public Image IMAGES_FORM_BOTTOM
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[50].m_strSrc));}
		}

		/// <summary>
		/// Slots 51 to 53 hold three update images. The next property jumps to slot 58.
		/// </summary>
		public Image IMAGES_LOTUS_UPDATES
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[51].m_strSrc));
			}
		}

		public Image IMAGES_OUTLOOK_UPDATES
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[52].m_strSrc));
			}
		}

		public Image IMAGES_SIM_UPDATES
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[53].m_strSrc));
			}
		}

		public Image IMAGES_SMS
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[58].m_strSrc));}
		}

		public Image IMAGES_ABOUTUS_BG
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[59].m_strSrc));}
		}

		//Support Page

		public Image IMAGES_SUPPORT_SENDSMS
		{
			// The support page images use slots 64 to 67, one per property.
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[64].m_strSrc));}
		}

		public Image IMAGES_SUPPORT_CALL
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[65].m_strSrc));}
		}

		public Image IMAGES_SUPPORT_ONLINE
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[66].m_strSrc));}
		}

		public Image IMAGES_SUPPORT_SENDEMAIL
		{
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[67].m_strSrc));}
		}
		//End Support Page
	 
		public Image IMAGES_SMS_PHONEBOOK
		{	
			// Slot 68, opened as a new Image on each read.
			get{return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[68].m_strSrc));}
		}

		public Image IMAGES_WLAN_WEP
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[69].m_strSrc));
			}
		}

		/// <summary>
		/// Slots 70 to 79 are all returned as new Icons: three WLAN icons at 70 to 72, six signal
		/// levels at 73 to 78, and a lock icon at 79.
		/// </summary>
		public Icon IMAGES_WLAN_A
		{	
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[70].m_strSrc));
			}
		}
		public Icon IMAGES_WLAN_B
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[71].m_strSrc));
			}
		}
		public Icon IMAGES_WLAN_G
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[72].m_strSrc));
			}
		}
		/// <summary>
		/// Signal level n reads slot 73 plus n. For example, level 3 reads slot 76 and level 5
		/// reads slot 78.
		/// </summary>
		public Icon IMAGES_SIGNAL_0
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[73].m_strSrc));
			}
		}

		public Icon IMAGES_SIGNAL_1
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[74].m_strSrc));
			} 
		}

		public Icon IMAGES_SIGNAL_2
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[75].m_strSrc));
			} 
		}
		public Icon IMAGES_SIGNAL_3
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[76].m_strSrc));
			} 
		}
		public Icon IMAGES_SIGNAL_4
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[77].m_strSrc));
			} 
		}
		public Icon IMAGES_SIGNAL_5
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[78].m_strSrc));
			} 
		}
		public Icon IMAGES_WLAN_LOCK
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[79].m_strSrc));
			} 
		}
		/// <summary>
		/// Slot 80 is opened as an Image, between two runs of properties that return Icons.
		/// </summary>
		public Image IMAGES_OTHER_LOGO
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[80].m_strSrc));
			} 		    
		}

		/// <summary>
		/// Slots 81 and 82 return new Icons. The caller disposes each one.
		/// </summary>
		public Icon IMAGES_EMPTY_ICON
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[81].m_strSrc));
			}
		}
		public Icon IMAGES_INFRASTRUCTURE
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[82].m_strSrc));
			}
		}
		public Icon IMAGES_ADHOC
		{
			get
			{
				return new Icon (Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[83].m_strSrc));
			}
		}
		/// <summary>
		/// Returns the slot-83 image cached in the constructor. It is null if that file could not
		/// be opened at startup.
		/// </summary>
		public Image IMAGES_UP
		{
			get{return m_up;}

		}

		public Image IMAGES_DOWN
		{
			get{return m_down;}

		}

		public Image IMAGES_UP_GREY
		{
			get{return m_greyup;}

		}


		public Image IMAGES_DOWN_GREY
		{
			get{return m_greydown;}
		}

		/// <summary>
		/// Slots 88 and 89 are opened as new Icons on every read, not cached.
		/// </summary>
		public Icon IMAGES_WIFI
		{
			get
			{
				return new Icon (Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[88].m_strSrc));
			}
		}


		public Icon IMAGES_BLUETOOTH
		{
			get
			{
				return new Icon (Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[89].m_strSrc));
			}
		}

		/// <summary>
		/// Slots 90 to 95 come from the fields filled in the constructor. These six properties
		/// return shared objects, and each may be null.
		/// </summary>
		public Image IMAGES_OFFLINE
		{
			get
			{
				return m_offline;
			}
		}

		public Image IMAGES_ONLINE
		{
			get
			{
				return m_online;
			}
		}

		public Image IMAGES_ZM_ONLINE
		{
			get
			{
				return ZM_online;
			}
		}

		public Image IMAGES_ZM_OFFLINE
		{
			get
			{
				return ZM_offline;
			}
		}

		public Image IMAGES_ZM_LOCATOROFF
		{
			get
			{
				return ZM_locator_off;
			}
		}

		public Image IMAGES_ZM_LOCATORON
		{
			get
			{
				return ZM_locator_on;
			}
		}


		/// <summary>
		/// Opens slot 96 as a new Icon on each read, independent of the Image the constructor
		/// decoded from the same slot.
		/// </summary>
		public Icon IMAGES_DETECTING_NETWORKS
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[96].m_strSrc));    
			}
		}	
	
		public Icon IMAGES_CONNECTING 
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[97].m_strSrc));    
			}
		}


		public Icon IMAGES_NOT_CONNECTED
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[98].m_strSrc));    

			}
		}

		public Icon IMAGES_CONNECTED
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[99].m_strSrc));    
			}
		}

		/// <summary>
		/// Slots from 100 on are never cached. Every property from here to the end opens its file
		/// on each read and gives the caller a new object to dispose.
		/// </summary>
		public Image IMAGES_LOG_INFORMATION 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[100].m_strSrc));    
			}
		}

		public Image IMAGES_NOTIFICATION_IMAGE 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[101].m_strSrc));    
			}
		}

		/// <summary>
		/// Connect, disconnect and hover images run from slot 102 to slot 118, one per property, in
		/// the order they appear.
		/// </summary>
		public Image IMAGES_ConnectNetworkEnable 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[102].m_strSrc));    
			}
		}

		public Image IMAGES_ConnectNetworkDisable 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[103].m_strSrc));    
			}
		}
	
		public Image IMAGES_DisconnectNetwork 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[104].m_strSrc));    
			}
		}

		public Image IMAGES_ConnectBack2ZMEnable 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[105].m_strSrc));    
			}
		}

		public Image IMAGES_ConnectBack2ZMDisable 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[106].m_strSrc));    
			}
		}

		public Image IMAGES_DisconnectBack2ZM
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[107].m_strSrc));    
			}
		}

		public Image IMAGES_NetworkConnect 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[108].m_strSrc));    
			}
		}

		public Image IMAGES_NetworkConnectHover 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[109].m_strSrc));    
			}
		}
		public Image IMAGES_ZMConnect 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[110].m_strSrc));    
			}
		}

		public Image IMAGES_ZMConnectHover
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[111].m_strSrc));    
			}
		}

		public Image IMAGES_NetworkDisconnect
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[112].m_strSrc));    
			}
		}

		public Image IMAGES_NetworkDisconnectHover  
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[113].m_strSrc));    
			}
		}

		public Image IMAGES_NetworkDisconnectDisable  
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[114].m_strSrc));    
			}
		}


		/// <summary>
		/// Slots 115 and 116 put ON before OFF, the opposite of the off-then-on order used for
		/// slots 15 to 20.
		/// </summary>
		public Image IMAGES_ButtonON_28   
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[115].m_strSrc));    
			}
		}

		public Image IMAGES_ButtonOFF_28
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[116].m_strSrc));    
			}
		}

		public Image IMAGES_NetworkConnectDisable 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[117].m_strSrc));    
			}
		}

		public Image IMAGES_ZMConnectDisable 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[118].m_strSrc));    
			}
		}

		/// <summary>
		/// The status images use slots 119 to 123. The log images follow at 124 to 126.
		/// </summary>
		public Image IMAGES_STATUS_MBOX_BG
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[119].m_strSrc));    
			}
		}
		

		public Image IMAGES_STATUS_NETWORKDISCONNECT
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[120].m_strSrc));    
			}
		}
		
		public Image IMAGES_STATUS_NETWORKCONNECT 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[121].m_strSrc));    
			}
		}
		
		public Image IMAGES_STATUS_ZMCONNECT 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[122].m_strSrc));    
			}
		}
		
		public Image IMAGES_STATUS_INTEDISCONNECT 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[123].m_strSrc));    
			}
		}
		
		public Image IMAGES_LOG 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[124].m_strSrc));    
			}
		}
		
		public Image IMAGES_LOG_PANEL 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[125].m_strSrc));    
			}
		}
		
		public Image IMAGES_LOG_QUIT
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[126].m_strSrc));    
			}
		}
		
		public Image IMAGES_BLANK 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[127].m_strSrc));    
			}
		}
		
		/// <summary>
		/// The five star images use slots 128 to 132, so star n reads slot 127 plus n. For example,
		/// star 3 reads slot 130.
		/// </summary>
		public Image IMAGES_STAR_1 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[128].m_strSrc));    
			}
		}
		
		public Image IMAGES_STAR_2 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[129].m_strSrc));    
			}
		}
		
		public Image IMAGES_STAR_3 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[130].m_strSrc));    
			}
		}
		
		public Image IMAGES_STAR_4 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[131].m_strSrc));    
			}
		}
		
		public Image IMAGES_STAR_5 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[132].m_strSrc));    
			}
		}

		public Image IMAGES_MESSAGE_STAR5
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[133].m_strSrc));    
			}
		}

		public Image IMAGES_MESSAGE_STAR1
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[134].m_strSrc));    
			}
		}

		/// <summary>
		/// Slot 135 is opened with new Icon, so its file must be in icon format. It is the only
		/// Icon property above slot 99.
		/// </summary>
		public Icon ICON_MESSAGE_STAR
		{
			get
			{
				return new Icon(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[135].m_strSrc));    
			}
		}

		public Image IMAGES_MAIN_BACKGROUND
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[136].m_strSrc));
			}
		}

		public Image IMAGES_AVAILABLE_CONNECTIONS
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[137].m_strSrc));
			}
		}

		public Image IMAGES_AVAILABLE_VPN_CONNECTIONS
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[138].m_strSrc));
			}
		}

		public Image IMAGES_SUPPORT_ARROW
		{
			get
			{
				return Image.FromFile (Path.Combine(m_strSkinImageSource, m_siImages.m_simgArrImages[139].m_strSrc));
			}
		}
		public Image IMAGES_SERVICEDESK_PHONE
		{
			get
			{
				return Image.FromFile (Path.Combine(m_strSkinImageSource, m_siImages.m_simgArrImages[140].m_strSrc));	
			}
		}
		public Image IMAGES_SERVICEDESK_LIVECHAT
		{
			get
			{
				return Image.FromFile(	Path.Combine(m_strSkinImageSource, m_siImages.m_simgArrImages[141].m_strSrc));
			}
		}
		public Image IMAGES_STATUS_NOTIFICATION
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource, m_siImages.m_simgArrImages[142].m_strSrc));
			}
		}

		public Image IMAGES_GREEN_YES 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[143].m_strSrc));
			}
		}

		public Image IMAGES_RED_NO 
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[144].m_strSrc));
			}
		}

		/// <summary>
		/// These signal images are Images, not Icons. SIGn reads slot 145 plus n, so SIG0 reads
		/// slot 145 and SIG5 reads slot 150.
		/// </summary>
		public Image IMAGES_SIG0
		{
		
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[145].m_strSrc));
			}
		}
		
		
		public Image IMAGES_SIG1
		{
		
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[146].m_strSrc));
			}
		}
		
		public Image IMAGES_SIG2
		{
		
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[147].m_strSrc));
			}
		}
		
		public Image IMAGES_SIG3
		{
		
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[148].m_strSrc));
			}
		}	
		
		public Image IMAGES_SIG4
		{
		
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[149].m_strSrc));
			}
		}
		
		public Image IMAGES_SIG5
		{
		
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[150].m_strSrc));
			}
		}	
		
		public Image IMAGES_EMPTY
		{
		
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[151].m_strSrc));
			}
		}


		public Image IMAGES_WIFI1
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[152].m_strSrc));  
			}
		}
		
		
		public Image IMAGES_PCCARD
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[153].m_strSrc));  
			}
		}
		public Image IMAGES_EDGE
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[154].m_strSrc));  
			}
		}

		public Image IMAGES_UMTS
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[155].m_strSrc));  
			}
		}

		public Image IMAGES_EVDO
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[156].m_strSrc));  
			}
		}

		/// <summary>
		/// A second set of stars, at slots 157 to 161, separate from the set at 128 to 132. STARn
		/// reads slot 156 plus n.
		/// </summary>
		public Image IMAGES_STAR1
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[157].m_strSrc));  
			}
		}

		public Image IMAGES_STAR2
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[158].m_strSrc));  
			}
		}
		public Image IMAGES_STAR3
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[159].m_strSrc));  
			}
		}
		public Image IMAGES_STAR4
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[160].m_strSrc));  
			}
		}
		public Image IMAGES_STAR5
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[161].m_strSrc));  
			}
		}
		public Image IMAGES_REDTICK
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[162].m_strSrc));  
			}
		}
		public Image IMAGES_ORANGECHECK
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[163].m_strSrc));  
			}
		}
		public Image IMAGES_IDLE
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[164].m_strSrc));  
			}
		}
		/// <summary>
		/// Slots 165 to 168 hold connection-state images, read in the order of their properties.
		/// </summary>
		public Image IMAGES_CONNECTED_TEXT
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[165].m_strSrc));  
			}
		}
		public Image IMAGES_GREEN_CONNECT
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[166].m_strSrc));  
			}
		}
		public Image IMAGES_GREY_CONNECT
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[167].m_strSrc));  
			}
		}
		public Image IMAGES_RED_DISCONNECT
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[168].m_strSrc));  
			}
		}
		public Image IMAGES_BULLSEYE
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[169].m_strSrc));  
			}
		}
		public Image IMAGES_DISCONNECT_BTN
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[170].m_strSrc));  
			}
		}
		/// <summary>
		/// The disconnect button and its hover form use slots 170 and 171.
		/// </summary>
		public Image IMAGES_DISCONNECT_BTN_HO
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[171].m_strSrc));  
			}
		}
		public Image IMAGES_NETWORK_CONNECTION_DISABLE
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[172].m_strSrc));  
			}
		}
		public Image IMAGES_NOTIFICATIONIMAGE
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[173].m_strSrc));  
			}
		}
		public Image IMAGES_CONNECTING_TEXT
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[174].m_strSrc));  
			}
		}
		public Image IMAGES_ASSOCIATED_TEXT
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[175].m_strSrc));  
			}
		}
		public Image IMAGES_SUPPORT_DOCUMENTATION
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[176].m_strSrc));  
			}
		}
		/// <summary>
		/// Slots 176 to 182 are opened one per property, in the order they appear.
		/// </summary>
		public Image IMAGES_IT_SERVICE_DESK
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[177].m_strSrc));  
			}
		}
		public Image IMAGES_TELLUS
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[178].m_strSrc));  
			}
		}
		public Image IMAGES_SESSION_REPORT
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[179].m_strSrc));  
			}
		}
		public Image IMAGES_USAGE_REPORT
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[180].m_strSrc));  
			}
		}
		public Image IMAGES_PREFERENCES
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[181].m_strSrc));  
			}
		}
		public Image IMAGES_PROFILES_MANAGER
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[182].m_strSrc));  
			}
		}
		/// <summary>
		/// The on image uses slot 183 and the off image uses slot 184.
		/// </summary>
		public Image IMAGES_SKYPE_ON
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[183].m_strSrc));  
			}
		}
		public Image IMAGES_SKYPE_OFF
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[184].m_strSrc));  
			}
		}
		public Image IMAGES_LOCATER_HEADER
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[185].m_strSrc));  
			}
		}
		public Image IMAGES_BLUE_BULLET
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[186].m_strSrc));  
			}
		}
		/// <summary>
		/// Slots 187 to 190 are four images read in property order.
		/// </summary>
		public Image IMAGES_AMR_BLUE
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[187].m_strSrc));  
			}
		}
		public Image IMAGES_GAR_BLUE
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[188].m_strSrc));  
			}
		}
		public Image IMAGES_GER_BLUE
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[189].m_strSrc));  
			}
		}
		public Image IMAGES_TOLLFREE_BLUE
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[190].m_strSrc));  
			}
		}
		public Image IMAGES_GREEN_TICK
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[191].m_strSrc));  
			}
		}
		public Image IMAGES_RED_CROSS
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[192].m_strSrc));  
			}
		}
		/// <summary>
		/// Slots 193 to 198 are read one per property, in the order they appear.
		/// </summary>
		public Image IMAGES_IPASS_ACCOUNT_HEADER
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[193].m_strSrc));  
			}
		}
		public Image IMAGES_IPASS_SIGNUP
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[194].m_strSrc));  
			}
		}
		public Image IMAGES_IPASS_TIPS
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[195].m_strSrc));  
			}
		}
		public Image IMAGES_IPASS_ACCOUNT_HOLDER
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[196].m_strSrc));  
			}
		}	
		public Image IMAGES_IPASS_RESET_PASSWORD
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[197].m_strSrc));  
			}
		}	
		public Image IMAGES_IPASS_NON_ACCOUNT_HEADER
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[198].m_strSrc));  
			}
		}
		public Image IMAGES_SMS1
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[199].m_strSrc));  
			}
		}	
		/// <summary>
		/// The 225x28 button pair reads OFF from slot 200 and ON from slot 201.
		/// </summary>
		public Image IMAGES_BUTTONOFF225x28
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[200].m_strSrc));  
			}
		}	
		public Image IMAGES_BUTTONON225x28
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[201].m_strSrc));  
			}
		}	
		/// <summary>
		/// Slot 202 is the highest slot any property reads. The images description therefore needs
		/// at least 203 entries for every image property to work, while the constructor alone needs
		/// entries up to slot 99.
		/// </summary>
		public Image IMAGES_ONLINE_SUPPORT_BG
		{
			get
			{
				return Image.FromFile(Path.Combine(m_strSkinImageSource,m_siImages.m_simgArrImages[202].m_strSrc));  
			}
		}	
	}
}
