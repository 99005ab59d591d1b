/*
 * Runs the viewer window on the message loop, passing the first command-line argument as the
 * picture to open, if any.
 */
using System;
using System.Windows.Forms;

namespace LightImageViewer
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0)
                Application.Run(new Form1(args[0]));
            else
                Application.Run(new Form1());
        }
    }
}
