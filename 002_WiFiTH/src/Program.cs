using System;
using System.Windows.Forms;
using System.Threading;

// Singleton application, using named Mutex
// A second instance of the app will post a message to the main instance
// and then exit

namespace WiFi_TH
{
    static class Program
    {
        /// <summary>
        /// Static mutex object, retained through the life of the program.
        /// </summary>
        static Mutex mutex = new Mutex(true, "{8F6F0AC4-B9A1-45fd-A8CF-72F04E6BDE8F}");

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // A zero timeout returns at once. It succeeds only in the instance that owns the
            // mutex, which is the one that created it.
            if (mutex.WaitOne(TimeSpan.Zero, true))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new outerwin());
                // Ownership is released only after the main window's message loop ends.
                mutex.ReleaseMutex();
            }
            else
            {
                // send our Win32 message to make the currently running instance
                // jump on top of all the other windows
                NativeMethods.PostMessage(
                    (IntPtr)NativeMethods.HWND_BROADCAST,
                    NativeMethods.WM_SHOWME,
                    IntPtr.Zero,
                    IntPtr.Zero);
            }
        }
    }
}
