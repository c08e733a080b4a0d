/*
 * Shows a tray icon with Exit and Open menu items and pops up balloon messages. GenerateTrayIcon
 * creates the icon on a thread-pool task that then runs a WinForms message loop. AddMessage and
 * Dispose use the static trayIcon, so GenerateTrayIcon has to have run first.
 */
using eClient.Infrastructure;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace eClient.Infrastructure
{
    public class ConsoleNotifyIcon
    {
        static NotifyIcon trayIcon;
        private static ContextMenuStrip trayContextMenu;
        private static string? url;
        public static bool IsAppCloseRequest;

        [STAThread]
        public static void GenerateTrayIcon(string url)
        {
            Task.Run(() =>
            {
                StartTrayIcon(url);
            });
        }

        private static void StartTrayIcon(string _url)
        {
            url = _url;
            TrayContextMenu = new ContextMenuStrip();
            // Exit sits at index 0, so it is listed above Open.
            TrayContextMenu.Items.Insert(0, new ToolStripMenuItem("Exit", null, Exit_Click));
            TrayContextMenu.Items.Insert(1, new ToolStripMenuItem("Open", null, OpenPage));

            trayIcon = new NotifyIcon
            {
                ContextMenuStrip = TrayContextMenu,
                Icon = new Icon("./jalvonia.ico"),
                Text = "",
                Visible = true,
            };

            // Application.Run with no form keeps a message loop alive on this thread so the icon
            // and its menu respond; the task does not return until the loop ends.
            Application.Run();
        }
        public static ContextMenuStrip TrayContextMenu
        {
            get { return trayContextMenu; }
            set { trayContextMenu = value; }
        }
        private static void Exit_Click(object sender, EventArgs e)
        {
            Dispose();
            IsAppCloseRequest = true;
            // Environment.Exit ends the whole process, including the host and the worker services.
            Environment.Exit(0);
            trayIcon.Dispose();
        }

        private static void OpenPage(object sender, System.EventArgs e)
        {
            // UseShellExecute lets the shell open the URL with its default handler.
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }
        /// <summary>
        /// The first argument becomes the balloon text and the second its title.
        /// </summary>
        public static void AddMessage(string text, string title)
        {
            trayIcon.BalloonTipText = text;
            trayIcon.BalloonTipTitle = title;
            trayIcon.BalloonTipIcon = ToolTipIcon.Info;
            // Asks for a 2000 ms balloon display.
            trayIcon.ShowBalloonTip(2000);
        }

        /// <summary>
        /// Releases the icon image, the tray icon and the context menu.
        /// </summary>
        public static void Dispose()
        {
            trayIcon.Icon?.Dispose();
            trayIcon.Dispose();
            trayContextMenu.Dispose();
        }
    }
}
