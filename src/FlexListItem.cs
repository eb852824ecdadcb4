#region Imported Namespaces

using System;
using System.Drawing;

#endregion

namespace CyreZo
{
    /// <summary>
    /// List entry with display text, a string value, an image and any object. ToString provides its
    /// display text, and a delegate can replace it.
    /// </summary>
    public class FlexListItem
    {
        #region Private Members

        private string m_strText;
        private string m_strValue;
        private Image m_imgItem;
        private Object m_objValue;
        private showItemDelegate m_delShowItem;

        #endregion

        #region Public Properties

        /// <summary>
        /// Text to be shown
        /// </summary>
        public string ItemText
        {
            get { return m_strText; }
            set { m_strText = value; }
        }

        /// <summary>
        /// Value of the object
        /// </summary>
        public string ItemValue
        {
            get { return m_strValue; }
            set { m_strValue = value; }
        }

        /// <summary>
        /// Image to be shown
        /// </summary>
        public Image ItemImage
        {
            get { return m_imgItem; }
            set { m_imgItem = value; }
        }

        /// <summary>
        /// Actual value of the object
        /// </summary>
        public Object ItemObject
        {
            get { return m_objValue; }
            set { m_objValue = value; }
        }

        /// <summary>
        /// Returns the delegate's result when one is set. If the delegate throws, the exception is
        /// caught and ItemText is returned, so display cannot fail.
        /// </summary>
        public override string ToString()
        {
            if (m_delShowItem == null)
                return m_strText;
            else
            {
                try
                {
                    return DisplayItemMethod(this);
                }
                catch
                {
                    return m_strText;
                }
            }
                

        }
 
        /// <summary>
        /// Set to null to go back to showing ItemText. The delegate takes this item and returns the
        /// display string.
        /// </summary>
        public showItemDelegate DisplayItemMethod
        {
            get { return m_delShowItem; }
            set { m_delShowItem = value; }
        }

        #endregion

        #region Construtors

        /// <summary>
        /// Text and value start as empty strings rather than null, so ToString returns a string by
        /// default.
        /// </summary>
        public FlexListItem()
        {
            m_strText = "";
            m_strValue = "";
            m_imgItem = null;
            m_objValue = null;
        }

        /// <summary>
        /// Constructor for setting text, value and image
        /// </summary>
        /// <param name="strText">Text to be shown</param>
        /// <param name="strValue">Value of the item</param>
        /// <param name="imgItem">Image to be shown</param>
        public FlexListItem(String strText, String strValue, Image imgItem)
        {
            m_strText = strText;
            m_strValue = strValue;
            m_imgItem = imgItem;
            m_objValue = null;
        }

        /// <summary>
        /// Constructor for setting text, value, image and the actual value
        /// </summary>
        /// <param name="strText">Text to be shown</param>
        /// <param name="strValue">Display value of the item</param>
        /// <param name="imgItem">Image to be shown</param>
        /// <param name="objValue">Actual value of the item</param>
        public FlexListItem(String strText, String strValue, Image imgItem, Object objValue)
        {
            m_strText = strText;
            m_strValue = strValue;
            m_imgItem = imgItem;
            m_objValue = objValue;
        }

        #endregion


    }
}
