// Stand-in for a module DLL (outside code, not rebuilt here): local_mobule.do_open loads
// tool\<frm_Name>.Dll and shows its public common.frmMain as an MDI child. This one only shows
// which module it is and its version.
using System.Reflection;
using System.Windows.Forms;

namespace common
{
    public class frmMain : Form
    {
        public frmMain()
        {
            AssemblyName name = GetType().Assembly.GetName();
            Text = name.Name;
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = "模块 " + name.Name + "  " + name.Version + " (stand-in)" });
        }
    }
}
