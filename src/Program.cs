/*
 * Starts the app with Fahrplan as the main window. Closing that window ends the message loop.
 */
using System;
using System.Windows.Forms;

namespace Fahrplan
{
    static class Program
    {
        
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Fahrplan());
        }
    }
}
