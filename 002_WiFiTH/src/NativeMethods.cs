using System;
using System.Runtime.InteropServices;

namespace WiFi_TH
{
    /// <summary>
    /// The Win32 calls of the single-instance start: a second instance broadcasts WM_SHOWME and
    /// the running one raises its window (outerwin.WndProc).
    /// </summary>
    internal class NativeMethods
    {
        public const int HWND_BROADCAST = 0xffff;
        /// <summary>
        /// A message number of the application range (WM_APP and above).
        /// </summary>
        public const int WM_SHOWME = 0x8000 + 0x4D;

        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
    }
}
