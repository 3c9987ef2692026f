/*
 * Runs the main window as the program's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace RazeiDerazim
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new FrmMain());
        }
    }
}
