/*
 * Drives the main window end to end. Each test builds a Main, which selects the company, signs a
 * staff member in, registers the computer, shows frmMain and pumps messages until the desk's start
 * menu has buttons. A 200 ms timer inside Main answers message boxes with a chosen reply and hands
 * every other visible form to an answer callback, so dialogs opened by clicks do not block the
 * test. Reflection helpers reach private fields and handlers of the forms. Tests that change
 * database rows put them back in finally blocks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using common;
using Xunit;

// One test per job of the main window, through frmMain as Program starts it, on the
// seeded database: 管理员 (ID 1, super user, photo) and 张三 (ID 2, no photo, 销售开票/库存明细).
public class MainWindowTests
{
    /// <summary>
    /// Five levels above the start-up directory, used as the repository root; the tool DLLs and the
    /// remote-help executable are copied from folders under it.
    /// </summary>
    static readonly string repo = Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../../.."));

    // Signs in, opens frmMain after a plain wait form and waits for the desk and the start menu. Open
    // message boxes are closed (and counted) every 200 ms; other forms go to the answer handler.
    class Main : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and only while the test pumps
        /// messages, through DoEvents or a modal loop.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 200 };
        /// <summary>
        /// Called through BeginInvoke with each visible form on any tick where no message box is
        /// open; by default it does nothing.
        /// </summary>
        public Action<Form> answer = f => { };
        /// <summary>
        /// Result set on every open message box. No is the default, so a Yes/No question such as
        /// the one before closing is declined.
        /// </summary>
        public DialogResult reply = DialogResult.No;
        /// <summary>
        /// Running total of boxes seen since construction; tests read it before an action and
        /// compare afterwards.
        /// </summary>
        public int boxes;
        public frmMain form;

        public Main(string staff_ID)
        {
            timer.Tick += (s, e) =>
            {
                // Only visible forms are handled, so forms that are built but not yet shown are
                // left alone.
                var forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                // Message boxes are picked out by the name of their runtime type alone.
                var open = forms.Where(f => f.GetType().Name == "MessageBoxForm").ToList();
                boxes += open.Count;
                open.ForEach(f => f.DialogResult = reply); // a Yes/No box is not closed otherwise
                // Other forms are answered only when no box is open, and only after the tick
                // returns, so a handler that opens a modal dialog does not stall the timer.
                if (open.Count == 0) forms.ForEach(f => f.BeginInvoke((Action)(() => answer(f))));
            };
            timer.Start();
            // Each file in the repository's tool folder is copied into the program's tool path;
            // copy skips any target that already exists, so later constructions keep the first
            // copies.
            foreach (string dll in Directory.GetFiles(Path.Combine(repo, "stubs/common/bin/ftp/tool")))
                copy(dll, Path.Combine(private_common.path_tool, Path.GetFileName(dll)));
            // Company first, then the login check with the seeded password: admin for staff 1 and
            // 1234 for anyone else, e.g. Main("2") checks "2" with "1234".
            Assert.True(Program.set_company("20240001"));
            Assert.True(new frmLogin().check_login(staff_ID, staff_ID == "1" ? "admin" : "1234"));
            // MAC and IP are set to null just before Get_Local_main_mac_IP, so their values come
            // from this call and not from an earlier test.
            private_common.Computer_Mac = null;
            standard_data.Computer_IP = null;
            private_use_function.Get_Local_main_mac_IP();
            // The computer must be registered for the company before frmMain is built.
            Assert.True(Program.start_client());
            // the loading bar on its own UI thread is the start chain's test; a second X11 UI thread
            // in every test here races Mono's shared expose lists
            Form wait = Program.frm_wait = new Form();
            // The plain wait form is shown on this same thread; the wait below needs frmMain to
            // have disposed it.
            wait.Show();
            Program.frm_main = form = new frmMain();
            form.Show();
            // Pumps up to 60 seconds until the wait form is disposed, the shared menu strip is
            // this window's toolStrip_menu and it holds at least one button; pump then asserts
            // that state.
            pump(() => wait.IsDisposed && my_module_function.toolStrip_menu == menu && menu.Items.OfType<ToolStripButton>().Any());
        }

        /// <summary>
        /// Looked up by field name on each access, so it returns whatever strip the form holds at
        /// that moment.
        /// </summary>
        public ToolStrip menu { get { return get<ToolStrip>("toolStrip_menu"); } }
        /// <summary>
        /// Single throws unless exactly one desk child is open.
        /// </summary>
        public frmLocal_mobule desk { get { return form.MdiChildren.OfType<frmLocal_mobule>().Single(); } }
        /// <summary>
        /// Read afresh on each access, so after the desk rebuilds its tiles this returns the new
        /// ones; Cast throws if the panel holds any other control.
        /// </summary>
        public local_mobule[] tiles { get { return desk.Controls.Find("panel_mobule_list", true)[0].Controls.Cast<local_mobule>().ToArray(); } }
        public T get<T>(string name) { return field<T>(form, name); }

        // Dispose, not Close: frmMain's FormClosing ends the process
        public void Dispose()
        {
            // The timer is stopped before the form goes, so no tick reaches a disposed form.
            timer.Dispose();
            form.Dispose();
        }
    }

    /// <summary>
    /// Reads an instance field, public or not, declared on the object's runtime type; a wrong name
    /// gives a null FieldInfo and a NullReferenceException, and private fields of a base class are
    /// not found.
    /// </summary>
    static T field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>
    /// Makes the target folder and copies only when no file is there, so an existing file is never
    /// overwritten.
    /// </summary>
    static void copy(string from, string to)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(to));
        if (!File.Exists(to)) File.Copy(from, to);
    }

    /// <summary>
    /// Processes window messages until done holds or the deadline passes, then asserts done, so a
    /// timeout fails the test instead of going on quietly; 60 seconds unless given.
    /// </summary>
    static void pump(Func<bool> done, int seconds = 60)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < end) Application.DoEvents();
        Assert.True(done());
    }

    /// <summary>
    /// Invokes an instance method by name, public or not, mostly event handlers; an overloaded name
    /// makes GetMethod throw, and exceptions thrown inside come wrapped in
    /// TargetInvocationException.
    /// </summary>
    static object call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
    }

    /// <summary>
    /// Runs a statement on the base database, used to seed rows before a test and reset them after.
    /// </summary>
    static void sql(string text) { standard_sql.exeSqlCommon_Base(text); }

    /// <summary>
    /// Returns the first column of the first row as text; a query with no rows throws.
    /// </summary>
    static string value(string text)
    {
        DataTable dt = new DataTable();
        standard_sql.exeSqlCommon_Base(text, ref dt);
        return dt.Rows[0][0].ToString();
    }

    [Fact]
    public void Start_menu_lists_the_permitted_modules_and_opens_one_as_MDI_child()
    {
        using (Main m = new Main("2"))
        {
            // Calls the bottom-left panel's click handler directly, as a click would, to show the
            // start menu.
            call(m.form, "panel_bottom_left_menu_Click", m.form, EventArgs.Empty);
            Assert.True(m.menu.Visible);
            // the desk's modules: 门诊挂号 is permitted but not in the company type, 商品档案 not permitted
            Assert.Equal(new[] { "销售开票", "库存明细" }, m.menu.Items.OfType<ToolStripButton>().Select(i => i.Text));
            // The power button must stay on the strip, not move to overflow, and the menu must end
            // at the bottom recorded in my_module_function.
            Assert.False(my_module_function.toolStripDropDownButton_power.IsOnOverflow);
            Assert.Equal(my_module_function.toolStrip_menu_Bottom, m.menu.Bottom);

            // The second button is 库存明细; its module opens as SPKC_KCMXB, borderless, and the menu
            // hides.
            m.menu.Items[1].PerformClick();
            Form child = m.form.MdiChildren.Single(f => f.Name == "SPKC_KCMXB");
            Assert.Equal(FormBorderStyle.None, child.FormBorderStyle);
            Assert.False(m.menu.Visible);
        }
    }

    [Fact]
    public void Function_bar_keeps_room_for_more_and_drops_a_closed_function()
    {
        using (Main m = new Main("1"))
        {
            StatusStrip bar = m.get<StatusStrip>("statusStrip_function");
            // figured when shown, before the border went: the bar less the end gap (10) and "more" (60)
            Assert.InRange(bar.Bounds.Width - common_init_data.item_witdh_All_totle, 70, 80);

            // For the super user the first tile opens JCSJ_SPDA.
            m.tiles[0].do_open();
            Form child = m.form.MdiChildren.Single(f => f.Name == "JCSJ_SPDA");
            // the items a module puts on the bar for itself
            bar.Items.Add(new ToolStripButton(child.Text) { Name = child.Name });
            common_init_data.item_more_button.DropDownItems.Add(new ToolStripMenuItem(child.Text) { Name = child.Name });
            // Closing the child must remove the entries keyed by its Name from both the bar and
            // the more button's drop-down.
            child.Close();
            Assert.False(bar.Items.ContainsKey("JCSJ_SPDA"));
            Assert.False(common_init_data.item_more_button.DropDownItems.ContainsKey("JCSJ_SPDA"));
        }
    }

    [Fact]
    public void Power_menu_asks_before_closing_and_minus_hides_until_activated()
    {
        using (Main m = new Main("1"))
        {
            ToolStripItem[] items = my_module_function.toolStripDropDownButton_power.DropDownItems.Cast<ToolStripItem>().ToArray();
            // Separators have empty text, so the filter leaves the three named items in order.
            Assert.Equal(new[] { "锁屏", "重启", "关闭" }, items.Select(i => i.Text).Where(t => t != ""));
            items.Single(i => i.Text == "锁屏").PerformClick();
            items.Single(i => i.Text == "关闭").PerformClick(); // the question is answered No: no exit
            // One box in all since construction, the close question; with reply No the form
            // survives.
            Assert.Equal(1, m.boxes);
            Assert.False(m.form.IsDisposed);

            // Minimising sets Opacity to 0 instead of hiding, and the Activated handler sets it
            // back to 1.
            m.get<Button>("button_form_cmd_min").PerformClick();
            Assert.Equal(0, m.form.Opacity);
            call(m.form, "frmMain_Activated", m.form, EventArgs.Empty);
            Assert.Equal(1, m.form.Opacity);
        }
    }

    [Fact]
    public void Print_toggle_sets_the_flag_and_the_caption()
    {
        using (Main m = new Main("1"))
        {
            // Each item sets the shared print flag in common_print and rewrites the split button
            // caption to match.
            m.get<ToolStripMenuItem>("ToolStripMenuItem_Print_No").PerformClick();
            Assert.False(common_print.print_Flag);
            Assert.Equal("单据打印：否", m.get<ToolStripSplitButton>("toolStripSplitButton_Print").Text);
            m.get<ToolStripMenuItem>("ToolStripMenuItem_Print_Yes").PerformClick();
            Assert.True(common_print.print_Flag);
            Assert.Equal("单据打印：是", m.get<ToolStripSplitButton>("toolStripSplitButton_Print").Text);
        }
    }

    [Fact]
    public void Search_mode_comes_from_the_staff_row_and_arrows_step_through_the_enabled_modes()
    {
        // 管理员: 条形码, 自编码, 拼音, 商品名称 (seed) and 条形码+自编码, 拼音+五笔; saved mode 拼音+五笔
        sql("update CDS_staff set goods_CX_txm_zdySel=1,goods_CX_py_wbSel=1,goods_dm='拼音+五笔' where ID=1");
        try
        {
            using (Main m = new Main("1"))
            {
                ToolStripSplitButton button = m.get<ToolStripSplitButton>("toolStripSplitButton_goods_CX");
                Assert.Equal("查询方式：拼音+五笔", button.Text);
                // Six enabled modes: four from the seed plus the two switched on above.
                Assert.Equal(6, common_query.goods_dm_count);
                // set_State loads again; the count must stay 6, not rise to 12.
                m.form.set_State(); // a second load counts anew
                Assert.Equal(6, common_query.goods_dm_count);

                // Choosing a drop-down item sets the mode directly.
                button.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "条形码+自编码").PerformClick();
                Assert.Equal("条形码+自编码", common_query.goods_DM);
                common_data.query_type_Do(null, new KeyEventArgs(Keys.Right)); // 货号 is off
                Assert.Equal("拼音", common_query.goods_DM);
                // A step left from 拼音 returns to 条形码+自编码, and both the caption and the checked
                // menu item follow.
                common_data.query_type_Do(null, new KeyEventArgs(Keys.Left));
                Assert.Equal("查询方式：条形码+自编码", button.Text);
                Assert.True(m.get<ToolStripMenuItem>("ToolStripMenuItem_goods_CX_txm_zdy").Checked);
                // One more step left reaches 自编码.
                common_data.query_type_Do(null, new KeyEventArgs(Keys.Left));
                Assert.Equal("自编码", common_query.goods_DM);
            }
        }
        finally { sql("update CDS_staff set goods_CX_txm_zdySel=0,goods_CX_py_wbSel=0,goods_dm='拼音' where ID=1"); }
    }

    [Fact]
    public void Desk_opens_auto_modules_and_tiles_and_answers_its_keys_and_menus()
    {
        // Marks one module row of staff 2 to open by itself; the wait below expects SPKC_KCMXB to
        // appear without any click.
        sql("update CDS_staff_limit_module set auto_FLag=1 where staff_ID=2 and yszd_ID=13");
        try
        {
            using (Main m = new Main("2"))
            {
                // Auto modules open after start-up, so the test pumps until the child is there.
                pump(() => m.form.MdiChildren.Any(f => f.Name == "SPKC_KCMXB"));
                Assert.Equal(new[] { "销售开票", "库存明细" }, m.tiles.Select(t => t.label_cmd_Name.Text));

                // A tile click opens 销售开票 as XS_XSKPZD, borderless, and records it as the current
                // module code.
                call(m.tiles[0], "local_mobule_Click", m.tiles[0], EventArgs.Empty);
                Form child = m.form.MdiChildren.Single(f => f.Name == "XS_XSKPZD");
                Assert.Equal(FormBorderStyle.None, child.FormBorderStyle);
                Assert.Equal("XS_XSKPZD", common_data.module_DM);
                // In a Controls collection index 0 is the top of the z-order, so the desk button
                // must bring the desk to the front.
                call(m.form, "panel_bottom_right_desk_Click", m.form, EventArgs.Empty);
                Assert.Equal(0, m.desk.Parent.Controls.GetChildIndex(m.desk));

                // F8 shows the version label on every tile.
                call(m.desk, "frmLocal_mobule_KeyDown", m.desk, new KeyEventArgs(Keys.F8));
                Assert.All(m.tiles, t => Assert.True(t.label_ver.Visible));
                Assert.All(m.tiles, t => Assert.Equal("1.0.0.0", t.label_ver.Text));
                // Raising the context menu's Opening fills its version box with the prefixed
                // version text.
                call(m.tiles[1], "contextMenuStrip_main_Opening", null, new CancelEventArgs());
                Assert.Equal("版本：1.0.0.0", field<ToolStripTextBox>(m.tiles[1], "toolStripTextBox_ver").Text);
                local_mobule first = m.tiles[0];
                // F5 rebuilds the tiles: the first tile is a new object and there are still two.
                call(m.desk, "frmLocal_mobule_KeyDown", m.desk, new KeyEventArgs(Keys.F5));
                Assert.NotSame(first, m.tiles[0]);
                Assert.Equal(2, m.tiles.Length);


                // Baseline first, since earlier steps may have counted boxes; reply Yes accepts
                // the refresh question so the second box follows.
                int boxes = m.boxes;
                m.reply = DialogResult.Yes;
                call(m.desk, "toolStripMenuItem_refresh_parameter_Click", null, EventArgs.Empty); // question, then 完成
                Assert.Equal(boxes + 2, m.boxes);
                Assert.Equal(2, m.tiles.Length);
            }
        }
        finally { sql("update CDS_staff_limit_module set auto_FLag=0"); }
    }

    [Fact]
    public void Super_user_desk_shows_the_default_theme_tiles_with_their_icons()
    {
        using (Main m = new Main("1"))
        {
            // The super user's desk has four tiles, each icon 32 by 32.
            Assert.Equal(4, m.tiles.Length);
            Assert.All(m.tiles, t => Assert.Equal(new Size(32, 32), t.pictureBox_cmd.BackgroundImage.Size));
        }
    }

    [Fact]
    public void Staff_details_save_photo_theme_and_remark_and_change_the_password()
    {
        try
        {
            using (Main m = new Main("2"))
            {
                // Keeps the staff dialog from being handled twice: 0 before the edits, 1 while the
                // password change runs, 2 once saved.
                int step = 0;
                m.answer = f =>
                {
                    // First sight of the staff dialog: theme 1, a remark, then the password
                    // dialog.
                    if (f is frmStaff_Message && step == 0)
                    {
                        step = 1;
                        ((ComboBox)f.Controls.Find("comboBox_ePT_skinTheme", true)[0]).SelectedValue = 1;
                        f.Controls.Find("textBox_bz", true)[0].Text = "早班";
                        ((Button)f.Controls.Find("button_changePW", true)[0]).PerformClick();
                    }
                    else if (f is frmLogin_PW_change)
                    {
                        TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
                        boxes[0].Text = m.boxes == 0 ? "wrong" : "1234"; // the first try is refused
                        boxes[1].Text = "5678";
                        f.Controls.OfType<Button>().Single().PerformClick();
                    }
                    else if (f is frmStaff_Message && step == 1 && !Application.OpenForms.OfType<frmLogin_PW_change>().Any())
                    {
                        step = 2;
                        ((Button)f.Controls.Find("button_save", true)[0]).PerformClick();
                    }
                };
                // the header label's Click, as a mouse click raises it
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(m.get<Label>("label_bank_depart_staff"), new object[] { EventArgs.Empty });

                Assert.Equal(2, m.boxes); // 原密码错误, 密码已修改
                // Row 2 had no photo in the seed, so a non-null photoImage shows the save wrote
                // one; the new password 5678 must then sign in.
                Assert.Equal("1", standard_data.operator_theme_ID);
                Assert.Equal("早班", value("select bz from CDS_staff where ID=2"));
                Assert.Equal("1", value("select ePT_theme_ID from CDS_staff where ID=2"));
                Assert.Equal("1", value("select count(*) from CDS_staff where ID=2 and photoImage is not null"));
                Assert.True(new frmLogin().check_login("2", "5678"));
                // Colours are compared as ARGB integers, so alpha and colour are checked together.
                Assert.Equal(Color.FromArgb(-985864).ToArgb(), m.desk.panel_main.BackColor.ToArgb());
            }
        }
        finally { sql("update CDS_staff set password='1234',bz='',ePT_theme_ID=2,photoImage=null where ID=2"); }
    }

    [Fact]
    public void Help_button_follows_the_company_flag_and_opens_help()
    {
        // With the company flag off the button is hidden, yet its handler still opens the help
        // form when called.
        sql("update CDS_company set help_button_show_Flag=0");
        try
        {
            using (Main m = new Main("1"))
            {
                Assert.False(m.get<Button>("button_Operate_Help").Visible);
                call(m.form, "button_Operate_Help_Click", null, EventArgs.Empty);
                Form help = Application.OpenForms.OfType<eHelp.frmHelp>().Single();
                // Disposed so the help form does not stay open into later tests.
                help.Dispose();
            }
        }
        finally { sql("update CDS_company set help_button_show_Flag=1"); }
    }

    [Fact]
    public void Remote_help_says_when_the_program_is_missing_then_starts_it_and_finds_its_window()
    {
        // Deleting the program first makes the first click find it missing and show one box within
        // 5 seconds.
        string exe = Path.Combine(Application.StartupPath, "remote", "eRemote_Server.exe");
        File.Delete(exe);
        Process started = null;
        try
        {
            using (Main m = new Main("1"))
            {
                Button button = m.get<Button>("button_Remote_Help");
                button.PerformClick();
                pump(() => m.boxes == 1, 5);

                // Once it is copied back, the second click starts it.
                copy(Path.Combine(repo, "stubs/common/bin/eRemote_Server/eRemote_Server.exe"), exe);
                button.PerformClick();
                pump(() => (started = Process.GetProcessesByName("eRemote_Server").FirstOrDefault()) != null);
                IntPtr window = IntPtr.Zero;
                // Enumerates top-level windows until one belongs to the started process; returning
                // false stops enumeration at the match, and the search repeats for up to 30
                // seconds.
                pump(() =>
                {
                    private_my_function.EnumWindows((h, l) =>
                    {
                        private_my_function.GetWindowThreadProcessId(h, out uint pid);
                        if (pid == started.Id) window = h;
                        return window == IntPtr.Zero;
                    }, IntPtr.Zero);
                    return window != IntPtr.Zero;
                }, 30);
                button.PerformClick(); // running: brought forward, not started again
                // Still a single process after the third click.
                Assert.Single(Process.GetProcessesByName("eRemote_Server"));
            }
        }
        finally { started?.Kill(); }
    }

    [Fact]
    public void Main_window_shows_the_theme_images_without_borders()
    {
        using (Main m = new Main("1"))
        {
            // Theme images by size: logo 64 by 16 and menu icon 24 by 24.
            Assert.Equal(new Size(64, 16), m.get<PictureBox>("pictureBox_logo").BackgroundImage.Size);
            Assert.Equal(new Size(24, 24), m.get<Panel>("panel_bottom_left_menu").BackgroundImage.Size);
            Assert.Equal(FormBorderStyle.None, m.form.FormBorderStyle);
            Assert.Equal(FormBorderStyle.None, m.desk.FormBorderStyle);
        }
    }
}
