/*
 * Tests each step of Program's start chain on its own: registration code, login, local MAC and IP,
 * computer registration, group company choice and the main window after the loading form. Steps
 * that open modal forms run inside a Dialogs, whose Forms timer fills in and confirms those forms
 * while the step's modal loop pumps messages. Dialogs remembers the first exception a handler
 * throws and rethrows it on Dispose, so a broken handler fails the test. Later steps start with
 * login_company, which selects the company, signs in and refreshes MAC and IP in the same order as
 * the start chain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using common;
using Xunit;

// One test per step of the start chain (Program.Main), through the program's own classes, on the
// seeded database (src/common/sql). The forms a step opens are answered by Dialogs.
public class StartChainTests
{
    /// <summary>
    /// sysCode beside the test binary; tests set private_common.File_sysCode to this path before
    /// get_sysCode runs.
    /// </summary>
    static readonly string sysCode_file = Path.Combine(Application.StartupPath, "sysCode");

    // Answers the forms a step opens: every 200 ms open message boxes are closed (and counted);
    // when none is open, each visible form goes to the handler, which acts on the ones it knows.
    // The handler runs after the tick (BeginInvoke), so the dialogs it opens see the next ticks.
    class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 200 };
        /// <summary>
        /// Only the first handler exception is kept; later ones are dropped.
        /// </summary>
        Exception error;
        public int message_boxes;

        public Dialogs(Action<Form> answer)
        {
            timer.Tick += (s, e) =>
            {
                List<Form> forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                List<Form> boxes = forms.Where(f => f.GetType().Name == "MessageBoxForm").ToList();
                message_boxes += boxes.Count;
                // Boxes are closed and the tick ends, so other forms wait for a tick with no box
                // open.
                boxes.ForEach(f => f.Close());
                if (boxes.Count > 0) return;
                foreach (Form f in forms)
                    f.BeginInvoke((Action)(() =>
                    {
                        try { answer(f); }
                        catch (Exception ex) { error = error ?? ex; f.Close(); }
                    }));
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            // Throwing here makes a handler's failure surface at the end of the using block.
            if (error != null) throw error;
        }
    }

    static T find<T>(Form f, string name) where T : Control
    {
        // Searches the whole control tree; index 0 throws when no control has the name.
        return (T)f.Controls.Find(name, true)[0];
    }

    static void sql(string text)
    {
        standard_sql.exeSqlCommon_Base(text);
    }

    static void login_company(string staff_ID)
    {
        Assert.True(Program.set_company("20240001"));
        Assert.True(new frmLogin().check_login(staff_ID, staff_ID == "1" ? "admin" : "1234"));
        private_common.Computer_Mac = null;
        standard_data.Computer_IP = null;
        private_use_function.Get_Local_main_mac_IP();
    }

    [Fact]
    public void Registration_code_is_asked_until_it_names_a_company()
    {
        // No file, so get_sysCode has to ask.
        File.Delete(sysCode_file);
        private_common.File_sysCode = sysCode_file;
        // The first code is refused with one box and the form is asked again; the second names the
        // company. Empty codes afterwards shows each was entered once.
        Queue<string> codes = new Queue<string>(new[] { "99999", "20240001" });
        string code;
        using (Dialogs d = new Dialogs(f =>
        {
            if (!(f is frmReg_code)) return;
            find<TextBox>(f, "textBox_code").Text = codes.Dequeue();
            find<Button>(f, "button_Yes").PerformClick();
        }))
        {
            code = Program.get_sysCode();
            Assert.Equal(1, d.message_boxes);
        }
        Assert.Equal("20240001", code);
        Assert.Empty(codes);
        // The accepted code is written to the file and company 1 selected.
        Assert.Equal("20240001", File.ReadAllText(sysCode_file));
        Assert.Equal("1", standard_data.company_ID);
    }

    [Fact]
    public void Second_start_takes_the_code_from_the_file()
    {
        File.WriteAllText(sysCode_file, "20240001");
        private_common.File_sysCode = sysCode_file;
        // Stays 0 when the code comes from the file without the form.
        int asked = 0;
        using (new Dialogs(f => { if (f is frmReg_code) { asked++; f.Close(); } }))
        {
            Assert.Equal("20240001", Program.get_sysCode());
        }
        Assert.Equal(0, asked);
    }

    [Fact]
    public void Login_refuses_a_wrong_password_and_signs_in_the_staff_member()
    {
        Assert.True(Program.set_company("20240001"));
        // Cleared so the assert below shows this login set it.
        private_use_function.LoginState = false;
        Queue<string> passwords = new Queue<string>(new[] { "wrong", "admin" });
        using (Dialogs d = new Dialogs(f =>
        {
            // Once both passwords are used the handler leaves the form alone.
            if (!(f is frmLogin) || passwords.Count == 0) return;
            find<TextBox>(f, "textBox_password").Text = passwords.Dequeue();
            find<Button>(f, "button_login").PerformClick();
        }))
        {
            new frmLogin().ShowDialog();
            Assert.Equal(1, d.message_boxes);
        }
        Assert.Empty(passwords);
        Assert.True(private_use_function.LoginState);
        Assert.Equal("1", standard_data.operator_ID);
        Assert.True(standard_data.supper_Flag);
    }

    [Fact]
    public void Local_mac_and_ip_come_from_ipconfig()
    {
        // First non-loopback interface by ordinal name, its address shaped like ipconfig's: upper
        // case with dashes, e.g. aa:bb:cc:dd:ee:ff becomes AA-BB-CC-DD-EE-FF.
        string dev = Directory.GetDirectories("/sys/class/net").Select(Path.GetFileName).Where(n => n != "lo").OrderBy(n => n, StringComparer.Ordinal).First();
        string mac = File.ReadAllText("/sys/class/net/" + dev + "/address").Trim().ToUpper().Replace(':', '-');
        private_common.Computer_Mac = null;
        standard_data.Computer_Name = null;

        private_use_function.Get_Local_main_mac_IP();

        Assert.Equal(mac, private_common.Computer_Mac);
        Assert.Equal(Environment.MachineName, standard_data.Computer_Name);

        // an English Windows prints the address as IPv4 Address ... (Preferred)
        string dir = Path.Combine(Path.GetTempPath(), "ipconfig-en"), path = Environment.GetEnvironmentVariable("PATH");
        Directory.CreateDirectory(dir);
        // A shell script named ipconfig, put first on PATH, prints one line; the address must come
        // out without the (Preferred) suffix.
        File.WriteAllText(Path.Combine(dir, "ipconfig"), "#!/bin/sh\necho '   IPv4 Address. . . . . . . . . . . : 10.1.2.3(Preferred)'\necho\n");
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "ipconfig")).WaitForExit();
        Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
        standard_data.Computer_IP = null;
        // PATH is restored even if the call throws.
        try { private_use_function.Get_Local_main_mac_IP(); }
        finally { Environment.SetEnvironmentVariable("PATH", path); }
        Assert.Equal("10.1.2.3", standard_data.Computer_IP);
    }

    [Fact]
    public void Computer_is_registered_and_refused_once_its_use_flag_is_off()
    {
        // An empty client table makes start_client insert this computer.
        sql("delete from CDS_company_Client");
        login_company("2");

        Assert.True(Program.start_client());
        DataTable dt = new DataTable();
        standard_sql.exeSqlCommon_Base("select ID from CDS_company_Client where mac='" + private_common.Computer_Mac + "'", ref dt);
        Assert.Equal(dt.Rows[0][0].ToString(), standard_data.Computer_ID);
        Assert.Equal("康泰医药连锁", standard_data.company_Name);
        Assert.Equal("张三", standard_data.operator_Name);
        Assert.Equal("1", standard_data.theme_ID);
        Assert.True(private_common.Computer_Authorize_Show_Flag);

        // With Use_Flag off start_client refuses with one box; the flag is set back afterwards.
        sql("update CDS_company_Client set Use_Flag=0");
        using (Dialogs d = new Dialogs(f => { }))
        {
            Assert.False(Program.start_client());
            Assert.Equal(1, d.message_boxes);
        }
        sql("update CDS_company_Client set Use_Flag=1");
    }

    [Fact]
    public void Group_company_is_chosen_when_company_and_computer_allow_it()
    {
        login_company("1");
        // This first start registers the computer so the client table has a row to update.
        Assert.True(Program.start_client());
        sql("update CDS_company set group_Flag=1,group_Guid='g1'");
        sql("update CDS_company_Client set login_use_group_Flag=1");
        try
        {
            // Selected again so the new group flags are read.
            Assert.True(Program.set_company("20240001"));
            int chosen = 0;
            using (Dialogs d = new Dialogs(f => { if (f is frmLogin_company_Select)
            {
                // first confirmed with no company chosen: refused with a message
                find<ComboBox>(f, "comboBox_company").SelectedIndex = chosen++ - 1;
                find<Button>(f, "button_select").PerformClick();
            } }))
            {
                Assert.True(Program.start_client());
                Assert.Equal(1, d.message_boxes);
            }
            // Two passes: one refused, one accepted.
            Assert.Equal(2, chosen);
            Assert.Equal("1", standard_data.company_ID);
        }
        finally
        {
            sql("update CDS_company set group_Flag=0,group_Guid=''");
            sql("update CDS_company_Client set login_use_group_Flag=0");
            // The group flag held in standard_data is reset along with the rows.
            standard_data.company_Group_Flag = false;
        }
    }

    [Fact]
    public void Main_window_shows_header_desk_tiles_and_authorization_after_the_loading_bar()
    {
        login_company("1");
        Assert.True(Program.start_client());

        // Unlike MainWindowTests, this uses the real loading form from show_wait.
        Program.show_wait();
        Form wait = Program.frm_wait;
        Program.frm_main = new frmMain();
        bool shown = false;
        Program.frm_main.Shown += (s, e) => shown = true;
        using (new Dialogs(f => { }))
        {
            Program.frm_main.Show();
            DateTime end = DateTime.Now.AddSeconds(60);
            // Waits up to 60 seconds for both the Shown event and the loading form's disposal.
            while (!(shown && wait.IsDisposed) && DateTime.Now < end)
                Application.DoEvents();
        }
        Assert.True(shown);
        Assert.True(wait.IsDisposed);

        string header = find<Label>(Program.frm_main, "label_bank_depart_staff").Text;
        foreach (string part in new[] { "康泰医药连锁", "城东门店", "管理员", standard_data.Computer_Name })
            Assert.Contains(part, header);
        Label authorize = find<Label>(Program.frm_main, "label_Authorize");
        Assert.True(authorize.Visible);
        // No authorization for this computer, so the label shows *未授权*.
        Assert.Equal("*未授权*", authorize.Text);

        Form desk = Program.frm_main.MdiChildren.Single(f => f.Name == "frmLocal_mobule");
        // The super user's desk lists all four modules in this order.
        Assert.Equal(new[] { "商品档案", "销售开票", "库存明细", "门诊挂号" },
            desk.Controls.Find("panel_mobule_list", true)[0].Controls.Cast<local_mobule>().Select(m => m.label_cmd_Name.Text));

        // Dispose, not Close: frmMain's FormClosing ends the process
        Program.frm_main.Dispose();
    }
}
