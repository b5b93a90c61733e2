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
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PreAuth());
        }
    }
}
