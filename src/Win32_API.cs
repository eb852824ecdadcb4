/*
 * Declares the User32 calls and the Windows message and hit-test constants used to start a window
 * drag or resize and to read activation messages. It also provides helpers that split a packed
 * value into 16-bit halves.
 */
using System;
using System.Runtime.InteropServices;

namespace CyreZo
{
    public class Win32_API
    {
        /// <summary>
        /// Hit-test codes passed as the wParam of WM_NCLBUTTONDOWN to choose which edge, corner or
        /// caption the drag acts on.
        /// </summary>
        public const int INT_HITTEST_LEFT = 10;
        public const int INT_HITTEST_RIGHT = 11;
        public const int INT_HITTEST_TOP = 12;
        public const int INT_HITTEST_BOTTOM = 15;
        public const int INT_HITTEST_BOTTOM_LEFT = 16;
        public const int INT_HITTEST_BOTTOM_RIGHT = 17;
        public const int INT_HITTEST_TOP_LEFT = 13;
        public const int INT_HITTEST_TOP_RIGHT = 14;
        public const int INT_HITTEST_CAPTION = 0x02;

        /// <summary>
        /// Sent, together with a hit-test code, after ReleaseCapture to start a window drag or
        /// resize.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0x00A1;
        /// <summary>
        /// The WA_ values are the activation states carried in the low word of WM_ACTIVATE's
        /// wParam, which getLowWord can extract.
        /// </summary>
        public const int WM_ACTIVATE = 0x0006;
        public const int WA_INACTIVE = 0;
        public const int WA_ACTIVE = 1;
        public const int WA_CLICKACTIVE = 2;
        // W-API declarations
        [DllImport("User32.Dll")]
        public static extern bool ReleaseCapture();
        [DllImport("User32.Dll")]
        public static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, int wParam, IntPtr lParam);
        // W-API supporting functions
        public static long getLowWord(long lngValue)
        {
            // Takes the remainder by 65536, so 0x00050003 gives 3. A negative input gives a
            // negative result, because the C# remainder keeps the dividend's sign.
            return lngValue % 0x10000;
        }

        public static long getHighWord(long lngValue)
        {
            // Divides by 65536 and then keeps 16 bits, so 0x00050003 gives 5.
            return (int)(lngValue / 0x10000) % 0x10000;
        }
    } // end of class Win32_API
}
