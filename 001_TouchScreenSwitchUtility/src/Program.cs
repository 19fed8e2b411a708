using System;
using System.Windows.Forms;

namespace TouchScreenSwitchUtility
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            MainForm form = new MainForm();
            // Argument mode and a failed sensor read close the form in its constructor.
            if (!form.IsDisposed)
            {
                Application.Run(form);
            }
        }
    }
}
