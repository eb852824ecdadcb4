/*
 * Keeps a fixed table of named RGB colours and moves it to and from "Colors.xml" through
 * XmlSerializer. SafariColors owns an array of PersistSafariColor entries. Its constructor gives
 * every slot an Id and black (0,0,0), which serializeObject can write out as a starting file.
 * deserializeObject returns a new table built from whatever the file holds, and toColor turns one
 * entry into a System.Drawing.Color. unloadColors drops the table, after which the instance can no
 * longer be used.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;

namespace CyreZo
{
	/// <summary>
	/// One named colour as stored in XML; each field maps to an attribute of one Color element,
	/// e.g. &lt;Color Id="BackForm" Red="240" Green="240" Blue="240" /&gt;.
	/// </summary>
	[System.Serializable()]
	public class PersistSafariColor
	{
		[XmlAttribute( AttributeName = "Id" )]
		public string m_strId;
		[XmlAttribute( AttributeName = "Red", DataType = "int" )]
		public int		m_intRed;
		[XmlAttribute( AttributeName = "Green", DataType = "int" )]
		public int		m_intGreen;
		[XmlAttribute( AttributeName = "Blue", DataType = "int" )]
		public int		m_intBlue;

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to create entries while reading; the
		/// Id stays null unless the element carries an Id attribute.
		/// </summary>
		public PersistSafariColor()
		{
			m_intRed = 0;
			m_intGreen = 0;
			m_intBlue = 0;
		}

		public PersistSafariColor( string strId )
		{
			m_strId = strId;
			m_intRed = 0;
			m_intGreen = 0;
			m_intBlue = 0;
		}

		/// <summary>
		/// Builds an opaque colour (alpha 255) from the three stored channels, so Red=255,
		/// Green=128, Blue=0 gives ARGB FF FF 80 00; Color.FromArgb throws ArgumentException if a
		/// channel read from the file is below 0 or above 255.
		/// </summary>
		public Color toColor()
		{
			return Color.FromArgb( m_intRed, m_intGreen, m_intBlue );
		}
	}

    /// <summary>
    /// The root element is &lt;Colors&gt;, holding one &lt;Color&gt; element per array entry, in
    /// array order.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Colors")]
    [System.Serializable()]
	public class SafariColors
	{
		/// <summary>
		/// Number of slots the constructor fills, 0 through 33; a table read by deserializeObject
		/// is not held to this count, because its array is built from the file's Color elements.
		/// </summary>
		private const int INT_SUPPORTED_COLORTYPES = 34;
		[XmlElement( "Color" )]
		public PersistSafariColor[] m_sclrArrColors;

		public SafariColors()
		{
			// Every slot starts black; only the Id differs, and the index order below is the order
			// the entries are written to the file.
			m_sclrArrColors = new PersistSafariColor[INT_SUPPORTED_COLORTYPES] ;
			
			m_sclrArrColors[0] = new PersistSafariColor( "ForeDefaultText" );
			m_sclrArrColors[1] = new PersistSafariColor( "ForeControlText" );
			m_sclrArrColors[2] = new PersistSafariColor( "ForeSubControlText" );
			m_sclrArrColors[3] = new PersistSafariColor( "ForeMessageText" );
			m_sclrArrColors[4] = new PersistSafariColor( "ForeCaptionText" );
			m_sclrArrColors[5] = new PersistSafariColor( "ForeDataText" );
			m_sclrArrColors[6] = new PersistSafariColor( "ForeMenuText" );
			m_sclrArrColors[7] = new PersistSafariColor( "BackListBoxItem" );
			m_sclrArrColors[8] = new PersistSafariColor( "BackListBoxSelected" );
			m_sclrArrColors[9] = new PersistSafariColor( "BackComboBoxItem" );
			m_sclrArrColors[10] = new PersistSafariColor( "BackComboBoxSelected" );
			m_sclrArrColors[11] = new PersistSafariColor( "BackComboBoxDropDown" );
			m_sclrArrColors[12] = new PersistSafariColor( "BackControl" );
			m_sclrArrColors[13] = new PersistSafariColor( "BackSubControl" );
			m_sclrArrColors[14] = new PersistSafariColor( "BackMenuSelectLeft" );
			m_sclrArrColors[15] = new PersistSafariColor( "BackMenuSelectRight" );
			m_sclrArrColors[16] = new PersistSafariColor( "BackMenuItem" );
			m_sclrArrColors[17] = new PersistSafariColor( "BorderForm" );
			m_sclrArrColors[18] = new PersistSafariColor( "BorderControl" );
			m_sclrArrColors[19] = new PersistSafariColor( "FillHexagon" );
			m_sclrArrColors[20] = new PersistSafariColor( "FillMenu" );
			m_sclrArrColors[21] = new PersistSafariColor( "FillComboBoxTri" );
			m_sclrArrColors[22] = new PersistSafariColor( "FillMenuLeftBar" );
			m_sclrArrColors[23] = new PersistSafariColor( "DrawHexagon" );
			m_sclrArrColors[24] = new PersistSafariColor("BackForm" );
			m_sclrArrColors[25] = new PersistSafariColor( "BackSubForm" );
			m_sclrArrColors[26] = new PersistSafariColor( "BackGrid" );
			m_sclrArrColors[27] = new PersistSafariColor( "BackGridCaption" );
			m_sclrArrColors[28] = new PersistSafariColor( "ForeComboBoxSelected" );
			m_sclrArrColors[29] = new PersistSafariColor( "FillHexagonBar" );
            m_sclrArrColors[30] = new PersistSafariColor("MainBackground");
            m_sclrArrColors[31] = new PersistSafariColor("PanelBackground");
            m_sclrArrColors[32] = new PersistSafariColor("NewPanelBackground");
            m_sclrArrColors[33] = new PersistSafariColor("PanelHeader");
		}

		/// <summary>
		/// Clears each entry and then the array reference, so a second call or any later use of
		/// m_sclrArrColors throws NullReferenceException.
		/// </summary>
		public void unloadColors()
		{
			for(int i=0;i<m_sclrArrColors.Length;i++)
				m_sclrArrColors[i] = null;
			m_sclrArrColors = null;
		}
		#region Serialize/Deserialize

		/// <summary>
		/// Loads "Colors.xml" from strPath. A missing file or a bad value throws; the reader is
		/// closed either way, so the fallback can write the file back.
		/// </summary>
		internal static SafariColors deserializeObject(string strPath)
		{
			XmlTextReader txtReader = new XmlTextReader(System.IO.Path.Combine(strPath, "Colors.xml"));
			// With no resolver, the reader does not fetch external DTDs or entities referenced by
			// the file.
			txtReader.XmlResolver = null;
			System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(SafariColors));
			SafariColors objSS;
			try
			{
				objSS = (SafariColors)ser.Deserialize(txtReader);
			}
			finally
			{
				txtReader.Close();
			}

			return objSS;
		}

		/// <summary>
		/// Creates or overwrites "Colors.xml" under strPath, UTF-8 with a byte order mark and no
		/// indentation; the writer is closed in finally even if Serialize throws.
		/// </summary>
		internal static void serializeObject(string strPath, SafariColors ss)
		{			
			XmlTextWriter txtWriter=new XmlTextWriter(System.IO.Path.Combine(strPath, "Colors.xml"),System.Text.Encoding.UTF8);
			System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(SafariColors));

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
