/*
 * Starts the GUI by turning on visual styles and then running the main form until it closes.
 */
using System;
using System.Windows.Forms;
using GalviZa.CsmaDemo;

namespace GalviZa.CsmaDemoGui
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws an
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new GalviZaGuiForm());
        }
    }
}
