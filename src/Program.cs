using System;
using System.Windows.Forms;

namespace EvnoMex
{
    static class Program
    {
        /// <summary>
        /// Starts the form. With a result file as argument the form runs in batch mode and closes
        /// itself in its constructor, so it is then not run.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FormHydropFromMicrotopo form = new FormHydropFromMicrotopo(args);
            if (!form.IsDisposed) Application.Run(form);
        }
    }
}
