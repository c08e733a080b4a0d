/*
 * Watches the application's message loop, once registered with Application.AddMessageFilter, for
 * left, right and middle button-down messages and raises MouseDown with the button and the
 * position taken from LParam.
 */
using System.Windows.Forms;

namespace common
{
    //用于消息过滤
    public class AppMouseFilter : IMessageFilter
    {
        public event MouseEventHandler MouseDown;
        public bool PreFilterMessage(ref Message m)
        {
            // WM_LBUTTONDOWN = 0x0201, WM_RBUTTONDOWN = 0x0204, WM_MBUTTONDOWN = 0x0207
            if (m.Msg == 0x0201 || m.Msg == 0x0204 || m.Msg == 0x0207)
            {
                // The low word of LParam is x and the high word is y, each masked to 16 bits.
                int x = (int)(m.LParam.ToInt64() & 0xFFFF);
                int y = (int)((m.LParam.ToInt64() >> 16) & 0xFFFF);

                MouseButtons button = m.Msg == 0x0204 ? MouseButtons.Right : m.Msg == 0x0207 ? MouseButtons.Middle : MouseButtons.Left;
                MouseDown?.Invoke(null, new MouseEventArgs(button, 1, x, y, 0));
            }
            // Returning false never consumes the message, so it still reaches its target control.
            return false;
        }
    }
}
