using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace CyreZo.Tests
{
	/// <summary>
	/// What the tests do to controls: draw them, raise their protected events, read pixels.
	/// </summary>
	static class Ui
	{
		public static Bitmap Solid(Color color, int width, int height)
		{
			Bitmap bmp = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bmp))
				g.Clear(color);
			return bmp;
		}

		public static Bitmap Draw(Control control)
		{
			Bitmap bmp = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bmp, new Rectangle(0, 0, control.Width, control.Height));
			return bmp;
		}

		public static Color Centre(Control control)
		{
			return Draw(control).GetPixel(control.Width / 2, control.Height / 2);
		}

		/// <summary>Lets the shown windows paint, then reads what the screen shows of the control.</summary>
		public static Bitmap Screen(Control control)
		{
			for (int i = 0; i < 20; i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Rectangle rect = control.RectangleToScreen(control.ClientRectangle);
			Bitmap bmp = new Bitmap(rect.Width, rect.Height);
			using (Graphics g = Graphics.FromImage(bmp))
				g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
			return bmp;
		}

		/// <summary>Runs the message loop for a while, so that timers tick and windows paint.</summary>
		public static void Pump(int milliseconds)
		{
			for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; Thread.Sleep(10))
				Application.DoEvents();
		}

		/// <summary>Calls a protected or private method, as the framework or a timer would.</summary>
		public static object Call(object target, string method, params object[] args)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m != null)
					return m.Invoke(target, args);
			}
			throw new MissingMethodException(target.GetType().Name, method);
		}

		public static void Raise(Control control, string method, EventArgs e)
		{
			Call(control, method, e);
		}

		public static int Count(Bitmap bmp, Rectangle rect, Func<Color, bool> match)
		{
			int count = 0;
			for (int x = rect.Left; x < rect.Right; x++)
				for (int y = rect.Top; y < rect.Bottom; y++)
					if (match(bmp.GetPixel(x, y)))
						count++;
			return count;
		}

		public static Func<Color, bool> Is(Color color)
		{
			return c => c.ToArgb() == color.ToArgb();
		}

		public static T Child<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
				if (c is T)
					return (T)c;
			return null;
		}
	}
}
