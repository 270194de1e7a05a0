using System;
using System.Windows.Forms;

namespace PointPickViewer
{
    internal static class Program
    {
        /// <summary>
        /// The start: the main window with the start-up options (see README).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new fmMain(args));
        }
    }
}
