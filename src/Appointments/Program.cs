/*
 * Runs the PreAuth form as the application's main window, with visual styles enabled.
 */
using System;
using System.Windows.Forms;

namespace iTooth_PreAuth
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new PreAuth());
        }
    }
}
