// Stand-in for the outside library SmileWei.EmbeddedApp: embedding another program's window is Windows-only,
// so this control only starts the viewer program as a process and ends it.
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace SmileWei.EmbeddedApp
{
    public class AppContainer : Panel
    {
        public string AppFilename { get; set; }
        public Process AppProcess { get; set; }

        public AppContainer(IContainer container)
        {
            container.Add(this);
        }

        public void Start()
        {
            AppProcess = Process.Start(new ProcessStartInfo(AppFilename.Replace('\\', Path.DirectorySeparatorChar)) { UseShellExecute = false });
        }

        public void Stop()
        {
            if (AppProcess != null && !AppProcess.HasExited)
                AppProcess.Kill();
        }
    }
}
