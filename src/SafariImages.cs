/*
 * Keeps a table of named image slots, each an Id and a Src string, and moves it to and from
 * "Images.xml" through XmlSerializer. The constructor sizes the array at INT_SUPPORTED_IMAGES and
 * fills slots 0 to 95 with an Id and an empty Src; the remaining slots stay null. serializeObject
 * writes the table out, and deserializeObject returns a new one whose entries come from the file.
 * unloadImages clears the table, after which the instance can no longer be used.
 */
using System.Xml;
using System.Xml.Serialization;

namespace CyreZo
{
	/// <summary>
	/// One image entry as stored in XML, e.g. &lt;Image Id="Splash" Src="splash.png" /&gt;; Src is
	/// kept as a plain string, and nothing here loads the image.
	/// </summary>
	[System.Serializable()]
	public class PersistSafariImage
	{
		[XmlAttribute( AttributeName = "Id" )]
		public string m_strId;
		[XmlAttribute( AttributeName = "Src" )]
		public string m_strSrc;

		/// <summary>
		/// XmlSerializer needs this parameterless constructor; both strings start empty rather than
		/// null, so an element that lacks an attribute keeps "".
		/// </summary>
		public PersistSafariImage()
		{
			m_strId = "";
			m_strSrc = "";
		}

		/// <summary>
		/// The SafariImages constructor uses this form: the Id is set, and Src stays empty until a
		/// file supplies one.
		/// </summary>
		public PersistSafariImage( string strId )
		{
			m_strId = strId;
			m_strSrc = "";
		}
	}

    /// <summary>
    /// The root element is &lt;Images&gt;, with one &lt;Image&gt; element per array entry.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Images")]
    [System.Serializable()]
    public class SafariImages
    {
        /// <summary>
        /// Sets the array length; unloadImages walks every slot of the current array, whether
        /// filled or not.
        /// </summary>
        private const int INT_SUPPORTED_IMAGES = 203;
        [XmlElement("Image")]
        public PersistSafariImage[] m_simgArrImages;

        public SafariImages()
        {
            // Slots stay null until they are assigned below.
            m_simgArrImages = new PersistSafariImage[INT_SUPPORTED_IMAGES];

            // Ids are assigned by fixed index, so any reader that picks entries by position
            // depends on this order; moving a line changes which index holds which Id.
            m_simgArrImages[0] = new PersistSafariImage("BackTitleBar");
            m_simgArrImages[1] = new PersistSafariImage("MinimizedOff");
            m_simgArrImages[2] = new PersistSafariImage("MinimizedOn");
            // Two maximize pairs, numbered 1 and 2, take indexes 3 to 6, each Off before its On.
            m_simgArrImages[3] = new PersistSafariImage("MaximizedOff1");
            m_simgArrImages[4] = new PersistSafariImage("MaximizedOn1");
            m_simgArrImages[5] = new PersistSafariImage("MaximizedOff2");
            m_simgArrImages[6] = new PersistSafariImage("MaximizedOn2");
            m_simgArrImages[7] = new PersistSafariImage("CloseOff");
            m_simgArrImages[8] = new PersistSafariImage("CloseOn");
            m_simgArrImages[9] = new PersistSafariImage("ResizeControl");
            // Indexes 10 to 14 all carry the Id "Bubble", and the same Id appears again at 54 to
            // 57, 59, 61 to 63 and 89; a lookup by Id would match several slots, and only the
            // index tells them apart.
            m_simgArrImages[10] = new PersistSafariImage("Bubble");
            m_simgArrImages[11] = new PersistSafariImage("Bubble");
            m_simgArrImages[12] = new PersistSafariImage("Bubble");
            m_simgArrImages[13] = new PersistSafariImage("Bubble");
            m_simgArrImages[14] = new PersistSafariImage("Bubble");
            // The Off/On pairs continue here with each Off just before its On: VPN at 15 and 16,
            // Connect at 17 and 18, Support at 19 and 20.
            m_simgArrImages[15] = new PersistSafariImage("VPNOff");
            m_simgArrImages[16] = new PersistSafariImage("VPNOn");
            m_simgArrImages[17] = new PersistSafariImage("ConnectOff");
            m_simgArrImages[18] = new PersistSafariImage("ConnectOn");
            m_simgArrImages[19] = new PersistSafariImage("SupportOff");
            m_simgArrImages[20] = new PersistSafariImage("SupportOn");
            m_simgArrImages[21] = new PersistSafariImage("SmallLogo");
            m_simgArrImages[22] = new PersistSafariImage("BackForm");
            m_simgArrImages[23] = new PersistSafariImage("BackSubForm");
            m_simgArrImages[24] = new PersistSafariImage("BackStatusBar");
            m_simgArrImages[25] = new PersistSafariImage("Exclamation");
            m_simgArrImages[26] = new PersistSafariImage("Question");
            m_simgArrImages[27] = new PersistSafariImage("Splash");
            m_simgArrImages[28] = new PersistSafariImage("Icon");
            m_simgArrImages[29] = new PersistSafariImage("Information");
            m_simgArrImages[30] = new PersistSafariImage("Error");
            m_simgArrImages[31] = new PersistSafariImage("ReadMail");
            m_simgArrImages[32] = new PersistSafariImage("Inbox");
            m_simgArrImages[33] = new PersistSafariImage("Outbox");
            m_simgArrImages[34] = new PersistSafariImage("Draft");
            m_simgArrImages[35] = new PersistSafariImage("SentItem");
            m_simgArrImages[36] = new PersistSafariImage("DeleteItem");
            m_simgArrImages[37] = new PersistSafariImage("Updates");
            m_simgArrImages[38] = new PersistSafariImage("UnreadMail");
            m_simgArrImages[39] = new PersistSafariImage("SendSMS");
            m_simgArrImages[40] = new PersistSafariImage("Collapse");
            m_simgArrImages[41] = new PersistSafariImage("Expand");
            // The drop-down and circle-arrow images keep the same Off-then-On order, at 42 and 43
            // and at 45 and 46.
            m_simgArrImages[42] = new PersistSafariImage("SCDropDownOff");
            m_simgArrImages[43] = new PersistSafariImage("SCDropDownOn");
            m_simgArrImages[44] = new PersistSafariImage("HelpQuestion");
            m_simgArrImages[45] = new PersistSafariImage("CircleArrowOff");
            m_simgArrImages[46] = new PersistSafariImage("CircleArrowOn");
            m_simgArrImages[47] = new PersistSafariImage("AboutUs");
            m_simgArrImages[48] = new PersistSafariImage("ButtonOff2");
            m_simgArrImages[49] = new PersistSafariImage("ButtonOn2");
            m_simgArrImages[50] = new PersistSafariImage("FormBottom");
            m_simgArrImages[51] = new PersistSafariImage("LotusUpd");
            m_simgArrImages[52] = new PersistSafariImage("OutlookUpd");
            m_simgArrImages[53] = new PersistSafariImage("SIMUpd");
            // The Bubble slots resume here; indexes 58 and 60, between them, hold other Ids.
            m_simgArrImages[54] = new PersistSafariImage("Bubble");
            m_simgArrImages[55] = new PersistSafariImage("Bubble");
            m_simgArrImages[56] = new PersistSafariImage("Bubble");
            m_simgArrImages[57] = new PersistSafariImage("Bubble");
            m_simgArrImages[58] = new PersistSafariImage("SMS");
            m_simgArrImages[59] = new PersistSafariImage("Bubble");
            m_simgArrImages[60] = new PersistSafariImage("AboutUsBG");
            m_simgArrImages[61] = new PersistSafariImage("Bubble");
            m_simgArrImages[62] = new PersistSafariImage("Bubble");
            m_simgArrImages[63] = new PersistSafariImage("Bubble");
            m_simgArrImages[64] = new PersistSafariImage("SuppSendSMS");
            m_simgArrImages[65] = new PersistSafariImage("SuppCall");
            m_simgArrImages[66] = new PersistSafariImage("SuppOnline");
            m_simgArrImages[67] = new PersistSafariImage("SuppSendEmail");
            m_simgArrImages[68] = new PersistSafariImage("SMSPhonebook");
            m_simgArrImages[69] = new PersistSafariImage("WLANWep");
            m_simgArrImages[70] = new PersistSafariImage("WLANa");
            m_simgArrImages[71] = new PersistSafariImage("WLANb");
            m_simgArrImages[72] = new PersistSafariImage("WLANg");
            // Sig0 to Sig5 sit in order at 73 to 78, so Sig{n} is at index 73 + n for n from 0 to
            // 5; for example, Sig3 is at 76.
            m_simgArrImages[73] = new PersistSafariImage("Sig0");
            m_simgArrImages[74] = new PersistSafariImage("Sig1");
            m_simgArrImages[75] = new PersistSafariImage("Sig2");
            m_simgArrImages[76] = new PersistSafariImage("Sig3");
            m_simgArrImages[77] = new PersistSafariImage("Sig4");
            m_simgArrImages[78] = new PersistSafariImage("Sig5");
            m_simgArrImages[79] = new PersistSafariImage("WLANLock");
            m_simgArrImages[80] = new PersistSafariImage("OtherLogo");
            m_simgArrImages[81] = new PersistSafariImage("Empty");
            m_simgArrImages[82] = new PersistSafariImage("Infrastructure");
            m_simgArrImages[83] = new PersistSafariImage("Adhoc");
            m_simgArrImages[84] = new PersistSafariImage("Up");
            m_simgArrImages[85] = new PersistSafariImage("Down");
            m_simgArrImages[86] = new PersistSafariImage("GreyUp");
            m_simgArrImages[87] = new PersistSafariImage("GreyDown");
            // These Ids are written to the file in lower case, exactly as given here.
            m_simgArrImages[88] = new PersistSafariImage("wifi1");
            m_simgArrImages[89] = new PersistSafariImage("Bubble");
            m_simgArrImages[90] = new PersistSafariImage("offline");
            m_simgArrImages[91] = new PersistSafariImage("online");
            // From index 92 the order flips: ZMonline comes before ZMoffline and LocatorOn before
            // LocatorOff, so an Off-then-On rule by index does not hold for these pairs.
            m_simgArrImages[92] = new PersistSafariImage("ZMonline");
            m_simgArrImages[93] = new PersistSafariImage("ZMoffline");
            m_simgArrImages[94] = new PersistSafariImage("LocatorOn");
            m_simgArrImages[95] = new PersistSafariImage("LocatorOff");
        }

        /// <summary>
        /// Sets each slot of the current array to null, then the array reference; after that, a
        /// second call or any use of m_simgArrImages throws NullReferenceException.
        /// </summary>
        public void unloadImages()
        {
            for (int i = 0; i < m_simgArrImages.Length; i++)
                m_simgArrImages[i] = null;
            m_simgArrImages = null;
        }
        #region Serialize/Deserialize

        /// <summary>
        /// Reads "Images.xml" from strPath. Each Src is returned exactly as stored; nothing here
        /// checks that the file it names exists. On failure this throws; the reader is closed either
        /// way.
        /// </summary>
        internal static SafariImages deserializeObject(string strPath)
		{
			XmlTextReader txtReader = new XmlTextReader(System.IO.Path.Combine(strPath, "Images.xml"));
			// With no resolver, external DTDs or entities named in Images.xml are not fetched.
			txtReader.XmlResolver = null;
			System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(SafariImages));
			SafariImages objSS;
			try
			{
				// The array built from the file's <Image> elements takes the place of the
				// constructor's defaults, so its length matches the number of elements in the file
				// rather than INT_SUPPORTED_IMAGES.
				objSS = (SafariImages)ser.Deserialize(txtReader);
			}
			finally
			{
				txtReader.Close();
			}

			return objSS;
		}

		internal static void serializeObject(string strPath, SafariImages ss)
		{			
			// Creates or overwrites "Images.xml" in UTF8 with a byte order mark. If Serialize
			// throws, the writer is still closed, and the file may be left partly written.
			XmlTextWriter txtWriter=new XmlTextWriter(System.IO.Path.Combine(strPath, "Images.xml"),System.Text.Encoding.UTF8);
			// The serializer is built for the same SafariImages type that deserializeObject reads,
			// so a written file can be read back in the same shape.
			System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(SafariImages));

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
