/*
 * Runs an ExecutorForm, built from the command-line arguments, as the main window.
 */
using System;
using System.Windows.Forms;

namespace ExecutorForm
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new ExecutorForm(args));
        }
    }
}
