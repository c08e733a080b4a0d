// Stand-in, not the real library: the few Windows Forms / System.Drawing tray types that
// eClient's ConsoleNotifyIcon uses, for builds off Windows (where .NET has no Windows Forms).
// On Windows eClient builds against the real Windows Forms and this file is left out.
// NotifyIcon prints each balloon as one line on standard output; Application.Run is the message
// loop: each line typed on standard input clicks the tray menu item of that name (Open, Exit).

namespace System.Drawing
{
    public class Image
    {
    }

    /// <summary>
    /// Opens the icon file, so a missing file fails as with the real type.
    /// </summary>
    public class Icon : IDisposable
    {
        public Icon(string fileName)
        {
            using (File.OpenRead(fileName)) { }
        }

        public void Dispose()
        {
        }
    }
}

namespace System.Windows.Forms
{
    using System.Drawing;

    public enum ToolTipIcon
    {
        None,
        Info,
        Warning,
        Error
    }

    public static class Application
    {
        public static void Run()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                List<ToolStripItem> items;
                lock (NotifyIcon.Shown)
                    items = NotifyIcon.Shown.Where(i => i.Visible && i.ContextMenuStrip != null).SelectMany(i => i.ContextMenuStrip.Items)
                        .Where(i => string.Equals(i.Text, line.Trim(), StringComparison.OrdinalIgnoreCase)).ToList();
                foreach (var item in items)
                {
                    // As the real loop, an exception in a click handler is reported and the loop goes on.
                    try { item.PerformClick(); }
                    catch (Exception ex) { Console.WriteLine($"[tray] {item.Text}: {ex.Message}"); }
                }
            }
            // No (more) console input: block like a message loop.
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public class ToolStripItem
    {
        public string Text { get; set; }
        public event EventHandler Click;

        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class ToolStripMenuItem : ToolStripItem
    {
        public ToolStripMenuItem(string text, Image image, EventHandler onClick)
        {
            Text = text;
            Click += onClick;
        }
    }

    public class ToolStripItemCollection : List<ToolStripItem>
    {
    }

    public class ContextMenuStrip : IDisposable
    {
        public ToolStripItemCollection Items { get; } = new ToolStripItemCollection();

        public void Dispose() => Items.Clear();
    }

    public class NotifyIcon : IDisposable
    {
        internal static readonly List<NotifyIcon> Shown = new List<NotifyIcon>();

        public NotifyIcon()
        {
            lock (Shown) Shown.Add(this);
        }

        public ContextMenuStrip ContextMenuStrip { get; set; }
        public Icon Icon { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
        public string BalloonTipText { get; set; }
        public string BalloonTipTitle { get; set; }
        public ToolTipIcon BalloonTipIcon { get; set; }

        public void ShowBalloonTip(int timeout)
        {
            if (Visible)
                Console.WriteLine($"[tray] {BalloonTipIcon} {BalloonTipTitle}: {BalloonTipText}");
        }

        public void Dispose() => Visible = false;
    }
}
