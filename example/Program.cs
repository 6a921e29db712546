// The start: plays the CAD host's part. It makes the stand-in host with a small sample document,
// loads the add-in from its DLL and runs the host window.
using System;
using System.IO;

namespace Example
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var app = new ObleTia.ObleTiaCAD.Application();
            app.ActivateDocument(SampleDocument.Create());
            app.LoadAddIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RCAddInControlsSampleCS.dll"));
            System.Windows.Forms.Application.Run(app.MainWindow);
        }
    }
}
