using System;
using System.Windows.Forms;

namespace WELRONOR
{
    static class Program
    {
        /// <summary>
        /// Starts the guide. The main window is shown by the guide and ends the process itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form_GuideMain());
        }
    }
}
