/*
 * Keeps a fixed table of named font settings and moves it to and from "Fonts.xml" through
 * XmlSerializer. The constructor builds 22 PersistSafariFont entries. Each entry gets an Id, the
 * face name of the Windows Forms default control font and a per-entry number. serializeObject
 * writes such a table out, and deserializeObject returns one built from the file's contents.
 * unloadFonts drops the table for good.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;

namespace CyreZo
{
    /// <summary>
    /// The root element is &lt;Fonts&gt;, with one &lt;Font&gt; element per array entry, in array
    /// order.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute( ElementName = "Fonts" )]
    [System.Serializable()]
	public class SafariFonts
	{
		/// <summary>
		/// Slot count for the constructor, 0 through 21; a loaded file may hold any number of Font
		/// elements, and the array then matches that number.
		/// </summary>
		private const int INT_SUPPORTED_FONTTYPES = 22;
		[XmlElement( "Font" )]
		public PersistSafariFont[] m_sfntArrFonts;
		public SafariFonts()
		{
			// Every entry takes its face name from Control.DefaultFont at construction time, so
			// the defaults follow the system's default UI font; only the third argument differs
			// between entries, from 12 down to 7.
			m_sfntArrFonts = new PersistSafariFont[INT_SUPPORTED_FONTTYPES] ;
			
			m_sfntArrFonts[0] = new PersistSafariFont( "Default", System.Windows.Forms.Control.DefaultFont.Name, 12 );
			m_sfntArrFonts[1] = new PersistSafariFont( "Control", System.Windows.Forms.Control.DefaultFont.Name, 10 );
			m_sfntArrFonts[2] = new PersistSafariFont( "SubControl", System.Windows.Forms.Control.DefaultFont.Name, 10 );
			m_sfntArrFonts[3] = new PersistSafariFont( "Message", System.Windows.Forms.Control.DefaultFont.Name, 10 );
			m_sfntArrFonts[4] = new PersistSafariFont( "Caption", System.Windows.Forms.Control.DefaultFont.Name, 12 );
			m_sfntArrFonts[5] = new PersistSafariFont( "Data", System.Windows.Forms.Control.DefaultFont.Name, 10 );
			m_sfntArrFonts[6] = new PersistSafariFont( "Menu", System.Windows.Forms.Control.DefaultFont.Name, 10 );
			m_sfntArrFonts[7] = new PersistSafariFont( "Grid", System.Windows.Forms.Control.DefaultFont.Name, 10 );
            m_sfntArrFonts[8] = new PersistSafariFont("SubToolBar", System.Windows.Forms.Control.DefaultFont.Name, 10);
            m_sfntArrFonts[9] = new PersistSafariFont("SubMessage", System.Windows.Forms.Control.DefaultFont.Name, 10);
            m_sfntArrFonts[10] = new PersistSafariFont("Message2", System.Windows.Forms.Control.DefaultFont.Name, 10);
            m_sfntArrFonts[11] = new PersistSafariFont("Control2", System.Windows.Forms.Control.DefaultFont.Name, 9);
            m_sfntArrFonts[12] = new PersistSafariFont("SubControl2", System.Windows.Forms.Control.DefaultFont.Name, 7);
            m_sfntArrFonts[13] = new PersistSafariFont("ComboBox", System.Windows.Forms.Control.DefaultFont.Name, 9);
            m_sfntArrFonts[14] = new PersistSafariFont("Dialog1", System.Windows.Forms.Control.DefaultFont.Name, 9);
            m_sfntArrFonts[15] = new PersistSafariFont("Dialog2", System.Windows.Forms.Control.DefaultFont.Name, 9);
            m_sfntArrFonts[16] = new PersistSafariFont("BoldControl2", System.Windows.Forms.Control.DefaultFont.Name, 9);
            m_sfntArrFonts[17] = new PersistSafariFont("ButtonBold", System.Windows.Forms.Control.DefaultFont.Name, 8);
            m_sfntArrFonts[18] = new PersistSafariFont("MenuBold", System.Windows.Forms.Control.DefaultFont.Name, 8);
            m_sfntArrFonts[19] = new PersistSafariFont("TextBold", System.Windows.Forms.Control.DefaultFont.Name, 8);
            m_sfntArrFonts[20] = new PersistSafariFont("TextItalic", System.Windows.Forms.Control.DefaultFont.Name, 8);
            m_sfntArrFonts[21] = new PersistSafariFont("TextBoldItalic", System.Windows.Forms.Control.DefaultFont.Name, 8);
        }

		/// <summary>
		/// Nulls each entry, then the array itself; any later use, including a second unloadFonts,
		/// meets a null array and throws NullReferenceException.
		/// </summary>
		public void unloadFonts()
		{
			for(int i=0;i<m_sfntArrFonts.Length;i++)
				m_sfntArrFonts[i] = null;
			m_sfntArrFonts = null;
		}
		#region Serialize/Deserialize

		/// <summary>
		/// Reads "Fonts.xml" from strPath. It throws if the file is missing or does not match the
		/// schema; the reader is closed either way, so the fallback can write the file back.
		/// </summary>
		internal static SafariFonts deserializeObject(string strPath)
		{
			XmlTextReader txtReader = new XmlTextReader(System.IO.Path.Combine(strPath, "Fonts.xml"));
			// Leaving XmlResolver null keeps the reader from loading external DTDs or entities
			// named in Fonts.xml.
			txtReader.XmlResolver = null;
			System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(SafariFonts));
			SafariFonts objSS;
			try
			{
				// A document whose root is not <Fonts>, or whose attribute values do not fit their
				// fields, makes Deserialize throw InvalidOperationException.
				objSS = (SafariFonts)ser.Deserialize(txtReader);
			}
			finally
			{
				txtReader.Close();
			}

			return objSS;
		}

		/// <summary>
		/// Creates or overwrites "Fonts.xml" under strPath in UTF-8 with a byte order mark,
		/// unindented; closing in finally releases the file even when Serialize throws.
		/// </summary>
		internal static void serializeObject(string strPath, SafariFonts ss)
		{			
			XmlTextWriter txtWriter=new XmlTextWriter(System.IO.Path.Combine(strPath, "Fonts.xml"),System.Text.Encoding.UTF8);
			System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(SafariFonts));

			try
			{
				ser.Serialize(txtWriter, ss);
			}
			finally
			{
				txtWriter.Close();
			}
		}
		#endregion
	}
}
