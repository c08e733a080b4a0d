/*
 * Runs the maximised MDI shell window: the constructor sets paint styles and the size limit, and
 * Load fills the header and puts the form, its panels, strips and progress bar into static fields
 * of common_data. Load also starts a six-second memory-trim timer and background theme loading,
 * opens the local desktop child and fades the window in. Shown strips the MDI client border, loads
 * the theme images and builds the staff start menu. The goods search mode is held in
 * common_query.goods_DM: set_CX_fs and set_State load it per operator, the arrow keys and the
 * drop-down change it, and show_CX_state or set_GoodsCx_DefaultState copy it into the menu checks
 * and caption.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using eHelp;

namespace common
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Reads a window's style word so that frmMain_Shown can clear single bits of the MDI
        /// client's frame without touching its other style bits.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int GetWindowLong(IntPtr hWnd, int Index);
        /// <summary>
        /// Writes back the edited style word; Windows does not redraw the frame until SetWindowPos
        /// is called with SWP_FRAMECHANGED.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int SetWindowLong(IntPtr hWnd, int Index, int Value);

        /// <summary>
        /// Index that GetWindowLong and SetWindowLong take to reach the normal style word.
        /// </summary>
        private const int GWL_STYLE = -16;
        /// <summary>
        /// Index for the extended style word, which holds the client-edge bit.
        /// </summary>
        private const int GWL_EXSTYLE = -20;
        /// <summary>
        /// Thin line border bit, cleared on the MDI client.
        /// </summary>
        private const int WS_BORDER = 0x00800000;
        /// <summary>
        /// Sunken 3D edge bit, cleared on the MDI client so child forms sit flush with the shell.
        /// </summary>
        private const int WS_EX_CLIENTEDGE = 0x00000200;

        /// <summary>
        /// Used only to force a frame recalculation after the style change; the flags passed keep
        /// position, size, Z order and activation as they are.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)]
        private static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOZORDER = 0x0004;
        private const uint SWP_NOACTIVATE = 0x0010;
        private const uint SWP_FRAMECHANGED = 0x0020;
        private const uint SWP_NOOWNERZORDER = 0x0200;

        /// <summary>
        /// Sets the paint styles, builds the designer controls, fixes the window to the primary
        /// screen's work area and wires the bottom-bar handlers that the designer does not attach.
        /// </summary>
        public frmMain()
        {
            try
            {
                // These styles must be set before any control exists, so every later paint of the
                // form goes through one off-screen buffer and resizing does not flicker.
                SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
                // SetStyle alone does not reach an existing window handle; UpdateStyles applies
                // the new bits at once.
                UpdateStyles();

                InitializeComponent();

                // Stores the work area (the screen minus the taskbar) and the full screen bounds
                // for other code; on a 1366×768 screen with a 40-pixel taskbar these would be
                // 1366×728 and 1366×768.
                common_data.screen_work_area = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                common_data.screen_full_area = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                // Capping MaximumSize at the work area keeps the maximised window from covering
                // the taskbar once its border is removed in frmMain_Shown.
                MaximumSize = common_data.screen_work_area;
                WindowState = FormWindowState.Maximized;

                this.DoubleBuffered = true;

                // The menu and desk panels, the print toggle and the search-mode button are wired
                // here in code, so taking these lines out would leave those controls dead even
                // though the designer still creates them.
                panel_bottom_left_menu.Click += new System.EventHandler(panel_bottom_left_menu_Click);
                panel_bottom_right_desk.Click += new System.EventHandler(panel_bottom_right_desk_Click);

                ToolStripMenuItem_Print_Yes.Click += new System.EventHandler(ToolStripMenuItem_Print_Yes_Click);
                ToolStripMenuItem_Print_No.Click += new System.EventHandler(ToolStripMenuItem_Print_No_Click);
                toolStripSplitButton_Print.ButtonClick += new EventHandler(toolStripSplitButton_Print_ButtonClick);

                // ButtonClick opens the list, and DropDownItemClicked stores the chosen mode.
                toolStripSplitButton_goods_CX.ButtonClick += new EventHandler(toolStripSplitButton_goods_CX_ButtonClick);
                toolStripSplitButton_goods_CX.DropDownItemClicked += new ToolStripItemClickedEventHandler(toolStripSplitButton_goods_CX_DropDownItemClicked);
            }
            catch (Exception ex)
            {
                // Any failure in setup is only shown, not rethrown, so the form goes on opening
                // with whatever controls were already built.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds bit 0x02000000 to the extended window style whenever the handle is created; it
        /// works together with the double-buffer styles set in the constructor.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams; cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Message 0x0014 is dropped before the base class sees it, so its default handling never
        /// runs for this form; every other message goes through unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0014) return;
            base.WndProc(ref m);
        }

        /// <summary>
        /// Runs once before the form is first shown and fills in shared state in a fixed order;
        /// set_CX_fs (through init_print_query) and the shared common_data fields must be in place
        /// before the start menu is built in frmMain_Shown.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {

                // The header string joins company, company type, department and operator, then the
                // computer's department, name and IP, each group in 【】 brackets.
                label_ver.Text = "ver " + private_common.ver_Client;
                label_bank_depart_staff.Text = " 【" + standard_data.company_Name + " (" + standard_data.company_TypeName + ") - " + standard_data.department_name + " - " + standard_data.operator_Name +"】 ";
                label_bank_depart_staff.Text += "【" + private_common.Computer_department_Name + " - " + standard_data.Computer_Name + " - " + standard_data.Computer_IP + "】 ";

                this.Text = standard_data.company_Name + "  -  " + standard_data.operator_Name;

                // The licence label appears only when the show flag is set; it then reads green
                // 已授权 or red 未授权 from Computer_Authorize_Flag.
                if (private_common.Computer_Authorize_Show_Flag)
                {
                    label_Authorize.Visible = true;
                    if (private_common.Computer_Authorize_Flag)
                    {
                        label_Authorize.Text = "*已授权*";
                        label_Authorize.ForeColor = Color.DarkGreen;
                    }
                    else
                    {
                        label_Authorize.Text = "*未授权*";
                        label_Authorize.ForeColor = Color.DarkRed;
                    }
                }
                else
                {
                    label_Authorize.Visible = false;
                }

                // Other code can reach the shell and its top and bottom panels through these
                // static fields; panel_bottom_right_desk_Click also relies on baseMain being this
                // form.
                common_data.baseMain = this;
                common_data.baseMain_panel_top = this.panel_top;
                common_data.baseMain_panel_bottom = this.panel_bottom;

                // Keeps the system's long date in private_common.ePlat_dateTime for later use.
                private_common.ePlat_dateTime = common_function.System_LongDate;

                if (standard_data.help_button_show_Flag)
                    button_Operate_Help.Visible = true;
                else button_Operate_Help.Visible = false;

                // Starts the six-second memory-trim timer for the life of the process.
                do_timer_clear();

                common_init_data.item_more();
                private_use_function.get_CommonMessage();
                private_common.get_goods_color_showState();

                // Sets the print flag, publishes the status strips and progress bar, and loads the
                // operator's search modes from the database, all before the form is drawn.
                init_print_query();

                // Theme ID, module data, base diseases and the get_XS_cs query run on a
                // thread-pool thread so that Load does not wait for them; nothing awaits this
                // task, so it may still be running when frmMain_Shown builds the menu.
                Task.Run(() =>
                {
                    private_theme.get_themeID();

                    //初始化数据
                    init_data();

                    common_MenZ.init_base_disease();

                    common_query.get_XS_cs();
                });

                // Gives my_module_function the shell to use as MDI parent before the first child
                // opens.
                my_module_function.mdiParent = Program.frm_main;
                // The start menu stays hidden until the menu panel is clicked.
                toolStrip_menu.Visible = false;
                // frmLocal_mobule opens as the first MDI child; the desk button later finds it
                // again by its Name.
                frmLocal_mobule frm = new frmLocal_mobule();
                frm.MdiParent = this;
                frm.Show();

                // The message filter sees mouse downs anywhere in the application; the handler
                // hides the start menu when a click falls outside its bounds, so clicking
                // elsewhere closes it.
                AppMouseFilter filter = new AppMouseFilter();
                Application.AddMessageFilter(filter);
                filter.MouseDown += (s, ee) =>
                {
                    Rectangle rect = toolStrip_menu.Bounds;
                    if (!rect.Contains(Control.MousePosition) && toolStrip_menu.Visible)
                    {
                        toolStrip_menu.Visible = false;
                    }
                };

                // Runs last, so the window only becomes visible once all the synchronous setup
                // above has finished.
                FadeInWindow();
            }
            catch (Exception ex)
            {
                MessageBox.Show("frmMain_Load：" + ex.Message);
            }
        }

        /// <summary>
        /// Fades the form in and then closes the wait form kept in Program.frm_wait.
        /// </summary>
        private void FadeInWindow()
        {
            // Load already runs on the UI thread, so Invoke runs the loop at once and blocks until
            // it ends.
            this.Invoke((Action)(() =>
            {
                // Steps of 0.05 give about 21 frames of 10 ms each, roughly 0.2 s; DoEvents lets
                // each step paint during the loop.
                for (double i = 0.0; i <= 1.0; i += 0.05)
                {
                    this.Opacity = i;
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // Floating-point steps can stop just under 1.0, so full opacity is set outright
                // after the loop.
                this.Opacity = 1;
                // The splash or wait form is closed only after the shell is fully visible.
                Program.frm_wait.Close();
            }));
        }

        /// <summary>
        /// Runs after the first paint; it finishes the layout that needs real sizes, removes
        /// borders, loads theme images and builds the start menu on the UI thread.
        /// </summary>
        private async void frmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                // The progress bar stays hidden and is centred over the bottom bar; a 386-wide bar
                // on a 1366-wide panel gets Left = (1366 − 386) / 2 = 490.
                progressBar_main.Visible = false;
                progressBar_main.Left = (panel_bottom.Width - progressBar_main.Width) / 2;
                progressBar_main.Height = panel_bottom.Height;
                progressBar_main.Top = panel_bottom.Top;

                // Only the first MdiClient found is changed, and the loop breaks after it;
                // controls of other types are skipped.
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    MdiClient mdiClientForm = this.Controls[i] as MdiClient;
                    if (mdiClientForm == null)
                    {
                        continue;
                    }
                    int style = GetWindowLong(mdiClientForm.Handle, GWL_STYLE);
                    int exStyle = GetWindowLong(mdiClientForm.Handle, GWL_EXSTYLE);
                    // Only the border and client-edge bits are cleared, so every other style of
                    // the MDI client is kept.
                    style &= ~WS_BORDER;
                    exStyle &= ~WS_EX_CLIENTEDGE;
                    SetWindowLong(mdiClientForm.Handle, GWL_STYLE, style);
                    SetWindowLong(mdiClientForm.Handle, GWL_EXSTYLE, exStyle);
                    // With the move, size, Z-order and activation flags set, this call changes
                    // nothing but the frame, and SWP_FRAMECHANGED makes Windows recompute and
                    // redraw it without the cleared borders.
                    SetWindowPos(mdiClientForm.Handle, IntPtr.Zero, 0, 0, 0, 0,
                                 SWP_NOACTIVATE | SWP_NOMOVE | SWP_NOSIZE |
                                 SWP_NOOWNERZORDER | SWP_NOZORDER | SWP_FRAMECHANGED);
                    this.UpdateStyles();
                    break;
                }

                // Removes the Fixed3D border set in the designer; together with MaximumSize the
                // shell then fills the work area with no frame.
                FormBorderStyle = FormBorderStyle.None;

                // The width left for function items is the function strip's width minus the end
                // gap and the width kept for the "more" item, so it depends on the real layout
                // size here.
                common_init_data.item_witdh_All_totle = statusStrip_function.Bounds.Width - common_init_data.end_space_witdh - common_init_data.item_witdh_more;

                // The top panel gets a 30-pixel left and 10-pixel top inset, and the bottom panel
                // a 10-pixel bottom inset.
                panel_top.Padding = new Padding(30, 10, 0, 1);
                panel_bottom.Padding = new Padding(0, 0, 0, 10);

                //获取桌面、界面背景图片并显示
                show_menu_desk_backgroundImage(standard_data.operator_theme_ID);

                // The menu strip, power button and bottom edge are handed to my_module_function
                // before show_staff_menu, which needs them.
                my_module_function.toolStrip_menu = toolStrip_menu;
                my_module_function.toolStripDropDownButton_power = toolStripDropDownButton_power;
                // The menu's bottom edge sits 2 pixels above the bottom bar; with a form height of
                // 768 and a 42-pixel bar this is 768 − 42 − 2 = 724.
                my_module_function.toolStrip_menu_Bottom = this.Height - panel_bottom.Height - 2;

                // The work inside is sent back to the UI thread by Invoke, so the menu is built on
                // the UI thread, and the await resumes only after it is done.
                await Task.Run(() =>
                {
                    this.Invoke(new Action(() =>
                    {
                        my_module_function.init_staff_memu_Data();
                        my_module_function.show_staff_menu();

                        // The menu hangs from toolStrip_menu_Bottom upward, 8 pixels in from the
                        // bar's left edge; for a 176-high menu and a bottom of 724, Top = 548.
                        toolStrip_menu.Left = panel_bottom.Left + 8;
                        toolStrip_menu.Top = my_module_function.toolStrip_menu_Bottom - toolStrip_menu.Height;
                    }));
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show("frmMain_Shown：" + ex.Message);
            }
        }

        /// <summary>
        /// Logs the close, then ends the process with code 0; Environment.Exit returns nowhere, so
        /// no later close handling runs and the close cannot be cancelled.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            standard_log.save_log("关闭系统");

            this.Dispose();
            Environment.Exit(0);
        }

        /// <summary>
        /// KeyPreview is on in the designer, so these shortcuts reach the form even while a child
        /// control has focus.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Both Alt and Shift must be held down; other modifiers are not checked.
            if ((Control.ModifierKeys & Keys.Alt) != 0
                    && (Control.ModifierKeys & Keys.Shift) != 0)
            {
                // Alt+Shift+E closes the whole process after a yes/no prompt.
                if (e.KeyCode == Keys.E)
                {
                    if (MessageBox.Show("是否关闭系统？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.Dispose();
                        Environment.Exit(0);
                    }
                }
                else if (e.KeyCode == Keys.D)
                {
                    MessageBox.Show(standard_sql.dataNameCommon_Data);
                }
            }
        }

        /// <summary>
        /// Pairs with button_form_cmd_min_Click, which hides the window by setting Opacity to 0;
        /// activating the window again makes it visible.
        /// </summary>
        private void frmMain_Activated(object sender, EventArgs e)
        {
            if (this.Opacity == 0)
            {
                this.Opacity = 1;
            }
        }

        /// <summary>
        /// Loads the theme-dependent module settings in a fixed order, and only when
        /// standard_data.get_theme_Flag is set; otherwise it does nothing.
        /// </summary>
        public void init_data()
        {
            try
            {
                if (standard_data.get_theme_Flag)
                {
                    private_common.get_goods_color_showState();
                    common_query.set_GoodsCx_length();
                    common_show.get_splitter_width();
                    common_init_data.init_Theme_module();
                    common_init_data.init_Limit_module_function();
                    common_init_data.init_Theme_module_function();
                    common_init_data.init_module_function_show_Style();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Turns a value into text for a SQL literal by doubling single quotes, so O'Neil becomes
        /// O''Neil and the quote stays inside the string.
        /// </summary>
        private static string sql_text(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Reads the logo, menu and desk images for the given theme from sys_theme and puts them on
        /// the three controls; if no row comes back, the designer images stay.
        /// </summary>
        private void show_menu_desk_backgroundImage(string theme_ID)
        {
            try
            {
                String sqlstr = @"select Logo_image,main_menu_image,main_desk_image
                                 from sys_theme
                                where ID='" + sql_text(theme_ID) + "'";

                DataTable dt = new DataTable();
                standard_sql.exeSqlCommon_Base(sqlstr, ref dt);
                // Only the first row is used; a DBNull in any image column fails the byte[] cast
                // and falls to the catch, leaving the images set so far in place.
                if (dt.Rows.Count > 0)
                {
                    byte[] theImage = (byte[])dt.Rows[0][dt.Columns.IndexOf("Logo_image")];
                    MemoryStream imStream = new MemoryStream(theImage);
                    pictureBox_logo.BackgroundImage = Image.FromStream(imStream);

                    theImage = (byte[])dt.Rows[0][dt.Columns.IndexOf("main_menu_image")];
                    imStream = new MemoryStream(theImage);
                    panel_bottom_left_menu.BackgroundImage = Image.FromStream(imStream);

                    theImage = (byte[])dt.Rows[0][dt.Columns.IndexOf("main_desk_image")];
                    imStream = new MemoryStream(theImage);
                    panel_bottom_right_desk.BackgroundImage = Image.FromStream(imStream);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("【show_menu_desk_backgroundImage】" + ex.Message);
            }
        }

        /// <summary>
        /// Opens the staff details dialog modally when the header text is clicked.
        /// </summary>
        private void label_bank_depart_staff_Click(object sender, EventArgs e)
        {
            frmStaff_Message frm = new frmStaff_Message();
            frm.ShowDialog();
            // 保存的平台肤色用于主界面图片和桌面底色
            show_menu_desk_backgroundImage(standard_data.operator_theme_ID);
            foreach (Form child in MdiChildren) (child as frmLocal_mobule)?.init_color();
        }

        /// <summary>
        /// Starts a repeating 6000 ms timer that calls clearMemory every six seconds; the timer
        /// raises Elapsed on a thread-pool thread, not the UI thread.
        /// </summary>
        private void do_timer_clear()
        {
            try
            {
                System.Timers.Timer aTimer = new System.Timers.Timer(6000);
                aTimer.AutoReset = true;
                aTimer.Enabled = true;
                aTimer.Elapsed += new ElapsedEventHandler(timer_clear_Tick);
                aTimer.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("【do_timer_clear】" + ex.Message);
            }
        }

        /// <summary>
        /// Forces a full collection and waits for finalizers, then on NT-family Windows asks the OS
        /// to trim the process working set; passing -1 for both sizes requests as much trimming as
        /// possible.
        /// </summary>
        public static void clearMemory()
        {
            try
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
                }
            }
            catch
            { }
        }

        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);
        /// <summary>
        /// Timer callback; it only forwards to clearMemory.
        /// </summary>
        private void timer_clear_Tick(object sender, ElapsedEventArgs e)
        {
            clearMemory();
        }

        /// <summary>
        /// Draws a light grey 1-pixel line along the top panel's bottom edge, at y = Height − 1, as
        /// a divider.
        /// </summary>
        private void panel_top_Paint(object sender, PaintEventArgs e)
        {
            Panel control = sender as Panel;
            using (Pen divisionLine = new Pen(Color.FromArgb(230, 230, 230)))
                e.Graphics.DrawLine(divisionLine, new Point(0, control.Height - 1), new Point(control.Width, control.Height - 1));
        }

        private void label_ver_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Draws a vertical divider at x = 1 over the middle half of the button; for a 33-pixel
        /// height, integer division gives y from 8 to 24.
        /// </summary>
        private void button_form_cmd_min_Paint(object sender, PaintEventArgs e)
        {
            Button control = sender as Button;
            using (Pen divisionLine = new Pen(Color.FromArgb(220, 220, 220)))
                e.Graphics.DrawLine(divisionLine, new Point(1, control.Height / 4), new Point(1, control.Height / 4 * 3));
        }

        /// <summary>
        /// Draws a light grey line at y = 1 across the bottom bar, separating it from the MDI area.
        /// </summary>
        private void panel_bottom_Paint(object sender, PaintEventArgs e)
        {
            Panel control = sender as Panel;
            using (Pen divisionLine = new Pen(Color.LightGray))
                e.Graphics.DrawLine(divisionLine, new Point(0, 1), new Point(control.Width, 1));
        }

        /// <summary>
        /// Hides the window by setting Opacity to 0 rather than minimising it; frmMain_Activated
        /// makes it visible again.
        /// </summary>
        private void button_form_cmd_min_Click(object sender, EventArgs e)
        {
            this.Opacity = 0;
        }

        /// <summary>
        /// Toggles the start menu; when it opens it is brought in front of MDI children and takes
        /// focus.
        /// </summary>
        private void panel_bottom_left_menu_Click(object sender, EventArgs e)
        {
            if (!toolStrip_menu.Visible)
            {
                toolStrip_menu.Visible = true;
                toolStrip_menu.BringToFront();
                toolStrip_menu.Focus();
            }
            else
            {
                toolStrip_menu.Visible = false;
            }
        }

        /// <summary>
        /// Draws a divider down the menu panel's right edge, at x = Width − 1.
        /// </summary>
        private void panel_bottom_left_menu_Paint(object sender, PaintEventArgs e)
        {
            Panel control = sender as Panel;
            using (Pen divisionLine = new Pen(Color.FromArgb(220, 220, 220)))
                e.Graphics.DrawLine(divisionLine, new Point(control.Width - 1, 0), new Point(control.Width - 1, control.Height));
        }

        /// <summary>
        /// Shows and raises the first MDI child whose Name is frmLocal_mobule, then stops; if there
        /// is none, nothing happens.
        /// </summary>
        private void panel_bottom_right_desk_Click(object sender, EventArgs e)
        {
            // The count comes from common_data.baseMain while the items come from this form; both
            // are the same form once frmMain_Load has set baseMain.
            for (int i = 0; i < common_data.baseMain.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "frmLocal_mobule")
                {
                    this.MdiChildren[i].Show();
                    this.MdiChildren[i].BringToFront();
                    return;
                }
            }
        }

        /// <summary>
        /// Draws a divider at x = 1 down the desk panel's left edge.
        /// </summary>
        private void panel_bottom_right_desk_Paint(object sender, PaintEventArgs e)
        {
            Panel control = sender as Panel;
            using (Pen divisionLine = new Pen(Color.FromArgb(220, 220, 220)))
                e.Graphics.DrawLine(divisionLine, new Point(1, 0), new Point(1, control.Height));
        }

        /// <summary>
        /// Draws a divider at x = 1 down the left edge of the right bottom panel.
        /// </summary>
        private void panel_right_Paint(object sender, PaintEventArgs e)
        {
            Panel control = sender as Panel;
            using (Pen divisionLine = new Pen(Color.FromArgb(220, 220, 220)))
                e.Graphics.DrawLine(divisionLine, new Point(1, 0), new Point(1, control.Height));
        }

        /// <summary>
        /// Locks the Windows session; the application keeps running behind the lock screen.
        /// </summary>
        private void toolStripMenuItem_power_Lock_Click(object sender, EventArgs e)
        {
            LockWorkStation();
        }

        private void toolStripMenuItem_power_ReStart_Click(object sender, EventArgs e)
        {
            private_my_function.restart_software();
        }

        /// <summary>
        /// Exits only after a yes answer; Close raises FormClosing, and frmMain_FormClosing then
        /// logs and ends the process (under Mono, Application.Exit holds its form list locked while
        /// FormClosing runs, so the Environment.Exit there never finishes).
        /// </summary>
        private void toolStripMenuItem_power_ShutDown_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否退出系统？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                return;
            this.Close();
        }

        [DllImport("user32.dll")]
        public static extern bool LockWorkStation();

        /// <summary>
        /// Sets up the bottom bar's defaults: tooltips, static references to the status strips and
        /// progress bar, printing on, and the operator's search modes.
        /// </summary>
        private void init_print_query()
        {
            //==显示菜单的带Tip
            toolTip_main.SetToolTip(panel_bottom_left_menu, "主操作");
            toolTip_main.SetToolTip(panel_bottom_right_desk, "主桌面");

            common_data.statusStrip_query = this.statusStrip_query;
            common_data.statusStrip_function = this.statusStrip_function;
            common_data.pBar = this.progressBar_main;

            // Printing defaults to on, matching the checked 是 item in the designer, so the flag
            // and the caption agree from the start.
            common_print.print_Flag = true;
            this.toolStripSplitButton_Print.Text = "单据打印：" + ToolStripMenuItem_Print_Yes.Text;
            // set_CX_fs in turn calls set_State, so after this line goods_CXFS, goods_DM and the
            // menu checks are all loaded.
            set_CX_fs();

            // Hands the arrow-key handler to common_data so that other code can call it through
            // query_type_Do.
            common_data.query_type_Do = textBox_KeyDown;
        }

        /// <summary>
        /// Keeps the two print items mutually exclusive and copies the choice into
        /// common_print.print_Flag and the caption.
        /// </summary>
        private void ToolStripMenuItem_Print_Yes_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_Print_Yes.Checked = true;
            ToolStripMenuItem_Print_No.Checked = false;
            common_print.print_Flag = true;
            this.toolStripSplitButton_Print.Text = "单据打印：" + ToolStripMenuItem_Print_Yes.Text;
        }

        private void ToolStripMenuItem_Print_No_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_Print_Yes.Checked = false;
            ToolStripMenuItem_Print_No.Checked = true;
            common_print.print_Flag = false;
            this.toolStripSplitButton_Print.Text = "单据打印：" + ToolStripMenuItem_Print_No.Text;
        }

        /// <summary>
        /// Clicking the main part of the split button opens its list instead of doing an action.
        /// </summary>
        private void toolStripSplitButton_Print_ButtonClick(object sender, EventArgs e)
        {
            this.toolStripSplitButton_Print.ShowDropDown();
        }

        /// <summary>
        /// Left and Right step through the enabled search modes; every other key is ignored.
        /// </summary>
        public void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                to_LeftChangeGoodsCxState();
            }
            else if (e.KeyCode == Keys.Right)
            {
                to_RightChangeGoodsCxState();
            }
        }

        /// <summary>
        /// Reads which search modes the operator may use and builds goods_CXFS in a fixed order
        /// (barcode, own code, barcode+own code, item number, pinyin, wubi, pinyin+wubi, name,
        /// maker, special code), which is the order the arrow keys cycle through.
        /// </summary>
        private void set_CX_fs()
        {
            try
            {
                // isnull(…,0) turns a missing setting into false, and each column gets a Chinese
                // alias that the lookups below find by name.
                String sqlstr = @"select isnull(goods_CX_txmSel,0) AS 条形码 ,isnull(goods_CX_zdySel,0) AS 自编码,isnull(goods_CX_txm_zdySel,0) AS 条形码自编码,isnull(goods_CX_hhSel,0) AS 货号,
                                  isnull(goods_CX_pySel,0) AS 拼音,isnull(goods_CX_wbSel,0) AS 五笔,isnull(goods_CX_py_wbSel,0) AS 拼音五笔,
                                  isnull(goods_CX_spmcSel,0) AS 商品名称,isnull(goods_CX_sccjSel,0) AS 生产厂家,isnull(goods_CX_tsmSel,0) AS 特色码 
                             from CDS_staff where id='" + sql_text(standard_data.operator_ID) + "'";
                DataTable dt = new DataTable();
                standard_sql.exeSqlCommon_Base(sqlstr, ref dt);
                if (dt.Rows.Count > 0)
                {
                    common_query.goods_CXFS = new common_query.cxfs[] {
                       new common_query.cxfs(Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("条形码")])     ,"条形码")        ,
                       new common_query.cxfs(Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("自编码")])      ,"自编码")        ,
                       new common_query.cxfs(Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("条形码自编码")]) ,"条形码+自编码") ,
                       new common_query.cxfs(Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("货号")])       ,"货号")          ,
                       new common_query.cxfs(Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("拼音")])       ,"拼音")          ,
                       new common_query.cxfs(Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("五笔")])       ,"五笔")          ,
                       new common_query.cxfs(Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("拼音五笔")])    ,"拼音+五笔")      ,
                       new common_query.cxfs(Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("商品名称")])    ,"商品名称")      ,
                       new common_query.cxfs(Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("生产厂家")])    ,"生产厂家")      ,
                       new common_query.cxfs(Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("特色码")])      ,"特色码")
                    };
                    // Menu items are enabled from the same flags, so a mode the operator may not
                    // use cannot be ticked from the list.
                    ToolStripMenuItem_goods_CX_txm.Enabled = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("条形码")]);
                    ToolStripMenuItem_goods_CX_zdy.Enabled = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("自编码")]);
                    ToolStripMenuItem_goods_CX_txm_zdy.Enabled = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("条形码自编码")]);
                    ToolStripMenuItem_goods_CX_hh.Enabled = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("货号")]);
                    ToolStripMenuItem_goods_CX_py.Enabled = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("拼音")]);
                    ToolStripMenuItem_goods_CX_wb.Enabled = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("五笔")]);
                    ToolStripMenuItem_goods_CX_py_wb.Enabled = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("拼音五笔")]);
                    ToolStripMenuItem_goods_CX_spmc.Enabled = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("商品名称")]);
                    ToolStripMenuItem_goods_CX_sccj.Enabled = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("生产厂家")]);
                    ToolStripMenuItem_goods_CX_tsm.Enabled = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("特色码")]);
                }
                // Runs even when no staff row is found, so set_State can fall back to 拼音.
                set_State();
            }
            catch (Exception ex)
            {
                MessageBox.Show("【set_CX_fs】" + ex.Message);
            }
        }

        /// <summary>
        /// Clears every tick, ticks the item whose text equals goods_DM and writes the mode into
        /// the caption; for goods_DM "拼音" the pinyin item is ticked and the caption reads 查询方式：拼音.
        /// </summary>
        private void show_CX_state()
        {
            set_GoodsCx_StateToFalse();
            switch (common_query.goods_DM)
            {
                case "条形码":
                    ToolStripMenuItem_goods_CX_txm.Checked = true;
                    break;
                case "自编码":
                    ToolStripMenuItem_goods_CX_zdy.Checked = true;
                    break;
                // The case labels are the menu item texts, because the drop-down stores the
                // clicked item's Text in goods_DM.
                case "条形码+自编码":
                    ToolStripMenuItem_goods_CX_txm_zdy.Checked = true;
                    break;
                case "货号":
                    ToolStripMenuItem_goods_CX_hh.Checked = true;
                    break;
                case "拼音":
                    ToolStripMenuItem_goods_CX_py.Checked = true;
                    break;
                case "五笔":
                    ToolStripMenuItem_goods_CX_wb.Checked = true;
                    break;
                case "拼音+五笔":
                    ToolStripMenuItem_goods_CX_py_wb.Checked = true;
                    break;
                case "商品名称":
                    ToolStripMenuItem_goods_CX_spmc.Checked = true;
                    break;
                case "生产厂家":
                    ToolStripMenuItem_goods_CX_sccj.Checked = true;
                    break;
                case "特色码":
                    ToolStripMenuItem_goods_CX_tsm.Checked = true;
                    break;
            }
            toolStripSplitButton_goods_CX.Text = "查询方式：" + common_query.goods_DM;
        }

        /// <summary>
        /// Finds the current mode in goods_CXFS and moves forward to the next enabled entry,
        /// wrapping from the end to the start, then refreshes the menu.
        /// </summary>
        public void to_RightChangeGoodsCxState()
        {
            try
            {
                for (int i = 0; i < common_query.goods_CXFS.Length; i++)
                {
                    if (common_query.goods_CXFS[i].showName == common_query.goods_DM)
                    {
                        int index = i + 1;
                        // At most Length steps are taken, so with every mode disabled goods_DM
                        // stays as it was; for "货号" (index 3) with 拼音 disabled and 五笔 enabled, the
                        // index goes 4 → 5 and 五笔 is chosen.
                        for (int step = 0; step < common_query.goods_CXFS.Length; step++)
                        {
                            // Wraps past the last entry: leaving 特色码 at index 9 gives index 10,
                            // which becomes 0.
                            if (index > common_query.goods_CXFS.Length - 1)
                                index = 0;
                            if (common_query.goods_CXFS[index].enabled)
                            {
                                common_query.goods_DM = common_query.goods_CXFS[index].showName;
                                break;
                            }
                            index++;
                        }
                        // Stops after the first match; if goods_DM matches no showName, nothing
                        // changes and the menu is only redrawn.
                        break;
                    }
                }
                show_CX_state();
            }
            catch (Exception ex)
            {
                MessageBox.Show("【to_RightChangeGoodsCxState】" + ex.Message);
            }
        }

        /// <summary>
        /// Mirror of to_RightChangeGoodsCxState: the search for the current mode runs from the end,
        /// and the step goes backward to the previous enabled entry.
        /// </summary>
        public void to_LeftChangeGoodsCxState()
        {
            try
            {
                for (int i = common_query.goods_CXFS.Length - 1; i >= 0; i--)
                {
                    if (common_query.goods_CXFS[i].showName == common_query.goods_DM)
                    {
                        // Example: from "货号" (index 3) with index 2 disabled and 自编码 at index 1
                        // enabled, goods_DM becomes "自编码".
                        int index = i - 1;
                        for (int step = 0; step < common_query.goods_CXFS.Length; step++)
                        {
                            // Wraps below zero: stepping back from 条形码 at index 0 lands on index
                            // 9.
                            if (index < 0)
                                index = common_query.goods_CXFS.Length - 1;
                            if (common_query.goods_CXFS[index].enabled)
                            {
                                common_query.goods_DM = common_query.goods_CXFS[index].showName;
                                break;
                            }
                            index--;
                        }
                        break;
                    }
                }
                show_CX_state();
            }
            catch (Exception ex)
            {
                MessageBox.Show("【to_LeftChangeGoodsCxState】" + ex.Message);
            }
        }

        /// <summary>
        /// Clears all ten search-mode ticks so that show_CX_state and set_GoodsCx_DefaultState can
        /// tick exactly one.
        /// </summary>
        public void set_GoodsCx_StateToFalse()
        {
            try
            {
                ToolStripMenuItem_goods_CX_zdy.Checked = false;
                ToolStripMenuItem_goods_CX_txm.Checked = false;
                ToolStripMenuItem_goods_CX_txm_zdy.Checked = false;
                ToolStripMenuItem_goods_CX_hh.Checked = false;
                ToolStripMenuItem_goods_CX_py.Checked = false;
                ToolStripMenuItem_goods_CX_wb.Checked = false;
                ToolStripMenuItem_goods_CX_py_wb.Checked = false;
                ToolStripMenuItem_goods_CX_spmc.Checked = false;
                ToolStripMenuItem_goods_CX_sccj.Checked = false;
                ToolStripMenuItem_goods_CX_tsm.Checked = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("【set_GoodsCx_StateToFalse】" + ex.Message);
            }
        }

        /// <summary>
        /// Same tick logic as show_CX_state, but each case writes its own caption, so an unmatched
        /// goods_DM leaves the caption as it was.
        /// </summary>
        public void set_GoodsCx_DefaultState()
        {
            try
            {
                set_GoodsCx_StateToFalse();
                switch (common_query.goods_DM)
                {
                    case "条形码":
                        ToolStripMenuItem_goods_CX_txm.Checked = true;
                        toolStripSplitButton_goods_CX.Text = "查询方式：条形码";
                        break;
                    case "自编码":
                        ToolStripMenuItem_goods_CX_zdy.Checked = true;
                        toolStripSplitButton_goods_CX.Text = "查询方式：自编码";
                        break;
                    case "条形码+自编码":
                        ToolStripMenuItem_goods_CX_txm_zdy.Checked = true;
                        this.toolStripSplitButton_goods_CX.Text = "查询方式：条形码+自编码";
                        break;
                    case "货号":
                        ToolStripMenuItem_goods_CX_hh.Checked = true;
                        toolStripSplitButton_goods_CX.Text = "查询方式：货号";
                        break;
                    case "拼音":
                        ToolStripMenuItem_goods_CX_py.Checked = true;
                        toolStripSplitButton_goods_CX.Text = "查询方式：拼音";
                        break;
                    case "五笔":
                        ToolStripMenuItem_goods_CX_wb.Checked = true;
                        toolStripSplitButton_goods_CX.Text = "查询方式：五笔";
                        break;
                    case "拼音+五笔":
                        ToolStripMenuItem_goods_CX_py_wb.Checked = true;
                        this.toolStripSplitButton_goods_CX.Text = "查询方式：拼音+五笔";
                        break;
                    case "商品名称":
                        ToolStripMenuItem_goods_CX_spmc.Checked = true;
                        toolStripSplitButton_goods_CX.Text = "查询方式：商品名称";
                        break;
                    case "生产厂家":
                        ToolStripMenuItem_goods_CX_sccj.Checked = true;
                        toolStripSplitButton_goods_CX.Text = "查询方式：生产厂家";
                        break;
                    case "特色码":
                        ToolStripMenuItem_goods_CX_tsm.Checked = true;
                        toolStripSplitButton_goods_CX.Text = "查询方式：特色码";
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("【set_GoodsCx_DefaultState】" + ex.Message);
            }
        }

        /// <summary>
        /// The clicked item's text becomes the new mode, so menu texts and the case labels above
        /// must stay identical.
        /// </summary>
        public void toolStripSplitButton_goods_CX_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            common_query.goods_DM = e.ClickedItem.Text;
            set_GoodsCx_DefaultState();
        }

        /// <summary>
        /// The main part of the split button opens the mode list.
        /// </summary>
        public void toolStripSplitButton_goods_CX_ButtonClick(object sender, EventArgs e)
        {
            this.toolStripSplitButton_goods_CX.ShowDropDown();
        }

        /// <summary>
        /// Loads the operator's saved mode and per-mode numbers from CDS_staff, counts the enabled
        /// modes, falls back to 拼音 when none count, and ticks the result.
        /// </summary>
        public void set_State()
        {
            try
            {
                string sqlstr = @"select goods_CX_txmSel,goods_CX_txm,goods_CX_hhSel,goods_CX_hh,
                                  goods_CX_pySel,goods_CX_py,goods_CX_wbSel,goods_CX_wb,
                                  goods_CX_spmcSel,goods_CX_spmc,goods_CX_sccjSel,goods_CX_sccj,
                                  goods_CX_zdySel,goods_CX_zdy,goods_CX_txm_zdySel,goods_CX_txm_zdy,goods_CX_py_wbSel,goods_CX_tsmSel,goods_dm
                            from CDS_staff where ID='" + sql_text(standard_data.operator_ID) + "' ";
                DataTable dt = new DataTable();
                standard_sql.exeSqlCommon_Base(sqlstr, ref dt);
                common_query.goods_dm_count = 0;
                if (dt.Rows.Count > 0)
                {
                    // Each enabled flag adds one to goods_dm_count, and the number next to it is
                    // read with Convert.ToInt16, so a NULL there fails the conversion and ends the
                    // method in the catch.
                    if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("goods_CX_txmSel")]))
                        common_query.goods_dm_count++;
                    common_query.goods_CX_txm = Convert.ToInt16(dt.Rows[0][dt.Columns.IndexOf("goods_CX_txm")]);

                    if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("goods_CX_hhSel")]))
                        common_query.goods_dm_count++;
                    common_query.goods_CX_hh = Convert.ToInt16(dt.Rows[0][dt.Columns.IndexOf("goods_CX_hh")]);

                    if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("goods_CX_pySel")]))
                        common_query.goods_dm_count++;
                    common_query.goods_CX_py = Convert.ToInt16(dt.Rows[0][dt.Columns.IndexOf("goods_CX_py")]);

                    if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("goods_CX_wbSel")]))
                        common_query.goods_dm_count++;
                    common_query.goods_CX_wb = Convert.ToInt16(dt.Rows[0][dt.Columns.IndexOf("goods_CX_wb")]);

                    if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("goods_CX_spmcSel")]))
                        common_query.goods_dm_count++;
                    common_query.goods_CX_spmc = Convert.ToInt16(dt.Rows[0][dt.Columns.IndexOf("goods_CX_spmc")]);

                    if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("goods_CX_sccjSel")]))
                        common_query.goods_dm_count++;
                    common_query.goods_CX_sccj = Convert.ToInt16(dt.Rows[0][dt.Columns.IndexOf("goods_CX_sccj")]);

                    if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("goods_CX_zdySel")]))
                        common_query.goods_dm_count++;
                    common_query.goods_CX_zdy = Convert.ToInt16(dt.Rows[0][dt.Columns.IndexOf("goods_CX_zdy")]);

                    if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("goods_CX_txm_zdySel")]))
                        common_query.goods_dm_count++;
                    common_query.goods_CX_txm_zdy = Convert.ToInt16(dt.Rows[0][dt.Columns.IndexOf("goods_CX_txm_zdy")]);

                    if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("goods_CX_py_wbSel")]))
                        common_query.goods_dm_count++;
                    if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("goods_CX_tsmSel")]))
                        common_query.goods_dm_count++;

                    // The saved mode is taken as text as it stands, so it has to equal a menu text
                    // to be ticked.
                    common_query.goods_DM = dt.Rows[0][dt.Columns.IndexOf("goods_dm")].ToString();
                }

                // When no mode has been counted, the mode button is made visible and 拼音 is forced
                // as the mode.
                if (common_query.goods_dm_count == 0)
                {
                    this.toolStripSplitButton_goods_CX.Visible = true;
                    common_query.goods_DM = "拼音";
                }
                // Runs on both paths, so the ticks and caption always reflect the goods_DM chosen
                // here.
                set_GoodsCx_DefaultState();
            }
            catch (Exception ex)
            {
                MessageBox.Show("【setGoodsCxfs】" + ex.Message);
            }
        }

        /// <summary>
        /// Opens the help form without a dialog, after setting the MDI parent that
        /// my_module_function uses.
        /// </summary>
        private void button_Operate_Help_Click(object sender, EventArgs e)
        {
            try
            {
                my_module_function.mdiParent = Program.frm_main;
                frmHelp frm = new frmHelp();
                frm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Starts the remote-help program if it is not running; if it is running, finds a window of
        /// its first process and brings that window forward.
        /// </summary>
        private void button_Remote_Help_Click(object sender, EventArgs e)
        {
            try
            {
                if (private_use_function.Process_Exist("eRemote_Server") == false)
                {
                    // The program is expected in a remote folder under the application's startup
                    // folder.
                    string program_Path = Path.Combine(Application.StartupPath, "remote", "eRemote_Server.exe");
                    if (File.Exists(program_Path))
                    {
                        Process process = new Process();
                        process.StartInfo.FileName = program_Path;
                        // Formatting true gives the argument string "True R".
                        process.StartInfo.Arguments = string.Format("{0} R", true);
                        process.Start();
                    }
                    else
                    {
                        MessageBox.Show("远程协助功能文件不存在，请联系科技人员。");
                    }

                    // Returns after a launch attempt or the missing-file message, so the window
                    // search below runs only for a process that already existed.
                    return;
                }

                // 如果已存在，则显示窗口并置顶
                IntPtr _target_Hwnd = IntPtr.Zero;
                // Only the first process with this name is used when several are running.
                Process[] existingProcesses = Process.GetProcessesByName("eRemote_Server");
                if (existingProcesses.Length > 0)
                {
                    uint targetPid = (uint)existingProcesses[0].Id;
                    // EnumWindows visits top-level windows, and the callback keeps the first one
                    // whose owning process ID matches.
                    private_my_function.EnumWindows((hWnd, lParam) =>
                    {
                        private_my_function.GetWindowThreadProcessId(hWnd, out uint pid);
                        if (pid == targetPid)
                        {
                            _target_Hwnd = hWnd;
                            return false; // 找到窗口，结束枚举
                        }
                        return true; // 继续枚举
                    }, IntPtr.Zero);
                }

                // If no window of that process is found, nothing is shown; an exception in this
                // method is shown in a message box.
                if (_target_Hwnd != IntPtr.Zero)
                {
                    // 将窗口从任务栏恢复并显示
                    private_my_function.ShowWindow(_target_Hwnd, private_my_function.SW_RESTORE);
                    // 强制窗口置于最前
                    private_my_function.ShowWindow(_target_Hwnd, private_my_function.SW_SHOW);
                    private_my_function.SetForegroundWindow(_target_Hwnd);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
