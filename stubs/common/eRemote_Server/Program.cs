// Stand-in for eRemote_Server.exe, the remote-assistance program (another product, not rebuilt here).
// It only shows one window titled "eRemote_Server", so that common's 远程协助 button and
// start_remote_server can start it with "<show_form> R" and find it again by process name.
// Under Mono a managed exe runs as process "mono-sgen" (Mono names a process after /proc/<pid>/exe),
// so Process.GetProcessesByName("eRemote_Server") would never find it; the stand-in therefore restarts
// itself once under a hard link (or copy) of the Mono runtime named eRemote_Server.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eRemote_Server
{
    static class Program
    {
        [DllImport("libc")]
        static extern int link(string oldpath, string newpath);

        [STAThread]
        static int Main(string[] args)
        {
            string runtime = Process.GetCurrentProcess().MainModule.FileName;
            if (Type.GetType("Mono.Runtime") != null && Path.GetFileName(runtime) != "eRemote_Server")
            {
                string dir = Path.Combine(Path.GetTempPath(), "eRemote_Server-" + Environment.UserName);
                string named = Path.Combine(dir, "eRemote_Server");
                Directory.CreateDirectory(dir);
                if (File.Exists(named) && new FileInfo(named).Length != new FileInfo(runtime).Length) File.Delete(named);
                if (!File.Exists(named) && link(runtime, named) != 0) File.Copy(runtime, named);
                string self = typeof(Program).Assembly.Location;
                Process.Start(new ProcessStartInfo(named, "\"" + self + "\" " + string.Join(" ", args)) { UseShellExecute = false });
                return 0;
            }

            // args: "<show_form> R" — True shows the window, False starts it minimized.
            bool show_form = args.Length == 0 || !bool.TryParse(args[0], out bool b) || b;
            Application.EnableVisualStyles();
            Form form = new Form { Text = "eRemote_Server", Width = 360, Height = 160 };
            form.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = "远程协助 (stand-in)  pid " + Process.GetCurrentProcess().Id + "  args: " + string.Join(" ", args) });
            if (!show_form) form.WindowState = FormWindowState.Minimized;
            Application.Run(form);
            return 0;
        }
    }
}
