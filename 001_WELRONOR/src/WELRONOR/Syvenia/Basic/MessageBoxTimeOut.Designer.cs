using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace WELRONOR.Syvenia.Basic
{
    public class MessageBoxTimeOut
    {
        #region DLL Import

        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
        static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        #endregion DLL Import

        #region Constants

        private const int WM_CLOSE = 0x10;

        #endregion Constants




        private static string _caption;

        #region Show MessageBox

        public static void Show(string text, string caption, int timeout)
        {
            MessageBoxTimeOut._caption = caption;
            using (StartTimer(timeout))
                MessageBox.Show(text, caption);
        }

        public static void Show(string text, string caption, int timeout, MessageBoxButtons buttons)
        {
            MessageBoxTimeOut._caption = caption;
            using (StartTimer(timeout))
                MessageBox.Show(text, caption, buttons);
        }

        public static void Show(string text, string caption, int timeout, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MessageBoxTimeOut._caption = caption;
            using (StartTimer(timeout))
                MessageBox.Show(text, caption, buttons, icon);
        }

        public static void Show(IWin32Window owner, string text, string caption, int timeout)
        {
            MessageBoxTimeOut._caption = caption;
            using (StartTimer(timeout))
                MessageBox.Show(owner, text, caption);
        }

        public static void Show(IWin32Window owner, string text, string caption, int timeout, MessageBoxButtons buttons)
        {
            MessageBoxTimeOut._caption = caption;
            using (StartTimer(timeout))
                MessageBox.Show(owner, text, caption, buttons);
        }

        public static void Show(IWin32Window owner, string text, string caption, int timeout, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MessageBoxTimeOut._caption = caption;
            using (StartTimer(timeout))
                MessageBox.Show(owner, text, caption, buttons, icon);
        }

        #endregion Show MessageBox

        #region Timer methods

        /// <summary>The timer of one box; Show disposes it once the box is closed, so it closes no other window.</summary>
        private static Timer StartTimer(int interval)
        {
            Timer timer = new Timer { Interval = interval };
            timer.Tick += Timer_Tick;
            timer.Enabled = true;
            return timer;
        }

        private static void Timer_Tick(object sender, EventArgs e)
        {
            KillMessageBox();
            ((Timer)sender).Enabled = false;
        }

        private static void KillMessageBox()
        {
            IntPtr ptr = FindWindow(null, _caption);

            if (ptr != IntPtr.Zero)
                PostMessage(ptr, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion Timer methods
    }
}
