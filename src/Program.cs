namespace rensanor
{
    using rensanor.Service;
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // The PDF font file; PDF_FONT points it at this machine's TTF where Arial is missing.
            ToPdf.FONT = Environment.GetEnvironmentVariable("PDF_FONT") ?? ToPdf.FONT;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
