using System;
using System.Windows.Forms;

namespace Fclock
{
    static class Program
    {
        /// <summary>
        /// The start of the tray program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
