using System.Windows.Forms;

namespace CyreZo 
{
	/// <summary>
	/// Summary description for PicBoxEx.
	/// </summary>
	public class ZMPictureBox: PictureBox 
	{
		public ZMPictureBox() 
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);//该Style(为true时)控制在 WM_PAINT 消息过程中的控件绘制进行重绘.
			SetStyle(ControlStyles.DoubleBuffer, true);//为true时将在缓冲区上绘制控件，然后将结果绘到屏幕上
			SetStyle(ControlStyles.ResizeRedraw, true);//Indicates how the redrawing should occur when the control is resized.
			// DoubleBuffer only takes effect when UserPaint and AllPaintingInWmPaint are also
			// true.
			SetStyle(ControlStyles.UserPaint, true);
		}
	}
}
