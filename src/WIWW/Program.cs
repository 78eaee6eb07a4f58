/*
 * Starts the program by enabling visual styles and running a WrapperWizard as the main form until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace WIWW
{
    static class Program
    {
        /// <summary>
        /// The wizard's start.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new WrapperWizard());
        }
    }
}
