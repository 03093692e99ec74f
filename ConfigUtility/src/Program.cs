using System;
using System.Windows.Forms;

namespace ConfigUtility
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {  
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // MainForm.Instance is the main window, so closing it ends the application.
            Application.Run(MainForm.Instance);
            
        }

        
    }
}
