using System;
using System.IO;
using System.Windows;

namespace GALRALIX.XBPM.Design.Wpf.Example
{
    /// <summary>
    /// Hosts a WorkflowViewer in a window: Example.exe process.pdl [instance.ins]. The definition is
    /// drawn, and the run's state is painted over it when an instance file is named.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application app = new Application();
            Window window = new Window();
            window.Title = Path.GetFileName(args[0]);
            WorkflowViewer viewer = new WorkflowViewer();
            window.Content = viewer;

            // Both documents are loaded before Show, which is when the diagram is built.
            viewer.LoadPDL(File.ReadAllText(args[0]));
            if (args.Length > 1)
            {
                viewer.LoadINS(File.ReadAllText(args[1]));
            }
            viewer.Show();
            app.Run(window);
        }
    }
}
