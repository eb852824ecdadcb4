using System.Windows.Forms;

namespace CyreZo 
{
	/// <summary>
	/// Summary description for SplitterEx.
	/// </summary>
	public class ZMSplitter : Splitter
	{
        public ZMSplitter()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);//该Style(为true时)控制在 WM_PAINT 消息过程中的控件绘制进行重绘.
            SetStyle(ControlStyles.DoubleBuffer, true);//为true时将在缓冲区上绘制控件，然后将结果绘到屏幕上
            SetStyle(ControlStyles.ResizeRedraw, true);//Indicates how the redrawing should occur when the control is resized.
            // Keep this with DoubleBuffer above; without UserPaint the buffered drawing does not
            // take effect.
            SetStyle(ControlStyles.UserPaint, true);
        }
	}
}
