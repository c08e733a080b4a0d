/*
 * Drives the client's update paths against an FTP server and the shared database. It signs in,
 * opens the desk form or a single tile, and clicks their private menu items found by reflection.
 * Boxes pumps a timer that closes each message box as it appears, so modal prompts never block the
 * test. Tests share files under the startup folder, and changed database rows are restored in
 * finally blocks. Child-run tests copy the folder, run only Child with a job name, then read the
 * calls file and check the files and flags left in the copy.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using common;
using Xunit;

// Downloads and upgrades over the local FTP server (stubs/common/ftp.sh), remote-ordered clean-ups and
// restart, through the desk, its tiles and the start chain. The jobs that end the process (eUpdate,
// restart) run in a child test run in a copy of this folder, where cmd.exe and eUpdate.exe only write
// down how they were called.
public class DownloadTests
{
    /// <summary>
    /// Every path is built by concatenating onto this value, which is why it ends with "/".
    /// </summary>
    static readonly string dir = Application.StartupPath + "/";

    // closes every message box (answering a question with its default button) and counts them
    class Boxes : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread whenever messages are pumped, including
        /// inside a modal message box's own loop.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 200 };
        public int count;

        public Boxes()
        {
            timer.Tick += (s, e) =>
            {
                // Finds the dialogs by type name and copies the list first, because closing a form
                // changes OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    count++;
                    f.Close();
                }
            };
            timer.Start();
        }

        public void Dispose() { timer.Dispose(); }
    }

    static void sql(string text) { standard_sql.exeSqlCommon_Base(text); }

    /// <summary>
    /// Staff "1" signs in with admin and any other staff with 1234. Each step must succeed, and
    /// they run in this order.
    /// </summary>
    static void login(string staff_ID)
    {
        Assert.True(Program.set_company("20240001"));
        Assert.True(new frmLogin().check_login(staff_ID, staff_ID == "1" ? "admin" : "1234"));
        private_use_function.Get_Local_main_mac_IP();
        Assert.True(Program.start_client());
    }

    /// <summary>
    /// Reads the private field by its exact name, so a renamed field leaves GetField returning null
    /// and the cast call fails.
    /// </summary>
    static void click(object owner, string item)
    {
        ((ToolStripItem)owner.GetType().GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).PerformClick();
    }

    static string version(string file) { return FileVersionInfo.GetVersionInfo(file).FileVersion; }

    /// <summary>
    /// Always leaves an empty folder, whether or not it existed before.
    /// </summary>
    static void clear(string folder)
    {
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
        Directory.CreateDirectory(folder);
    }

    static void wait_for(Func<bool> done)
    {
        // Pumps messages every 50 ms until done holds or 20 seconds pass. It returns quietly on
        // timeout, so the asserts that follow report the failure.
        for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(50))
            Application.DoEvents();
    }

    [Fact]
    public void Desk_fetches_missing_or_outdated_modules_and_renews_the_theme_images()
    {
        login("2");
        clear(dir + "tool");
        // The text "old" has no file version and stands for an outdated module.
        File.WriteAllText(dir + "tool/XS_XSKPZD.Dll", "old");
        clear(dir + "image");
        File.WriteAllText(dir + "image/stale.png", "");
        // 库存明细's file is not on the server
        sql("update sys_module set frm_Name='SPKC_GONE' where ID=3");
        try
        {
            using (Boxes boxes = new Boxes())
            using (frmLocal_mobule desk = new frmLocal_mobule())
            {
                desk.Show();
                wait_for(() => File.Exists(dir + "image/XS_XSKPZD_1.png") && File.Exists(dir + "image/SPKC_KCMXB_1.png"));
                Assert.Equal(2, boxes.count);
            }
        }
        finally
        {
            sql("update sys_module set frm_Name='SPKC_KCMXB' where ID=3");
        }
        Assert.Equal("1.0.0.0", version(dir + "tool/XS_XSKPZD.Dll"));
        Assert.False(File.Exists(dir + "tool/SPKC_GONE.Dll"));
        // The stale image is gone and exactly one _1 image per module remains.
        Assert.Equal(new[] { "SPKC_KCMXB_1.png", "XS_XSKPZD_1.png" }, Directory.GetFiles(dir + "image").Select(Path.GetFileName).OrderBy(n => n));
    }

    [Fact]
    public void Remote_upgrade_puts_the_remote_server_where_it_is_started()
    {
        login("2");
        clear(dir + "remote");
        // The desk is not shown; the click runs the whole remote upgrade before the desk is
        // disposed.
        using (new Boxes())
        using (frmLocal_mobule desk = new frmLocal_mobule())
            click(desk, "toolStripMenuItem_update_File_remote");
        Assert.True(File.Exists(dir + "remote/eRemote_Server.exe"));
        Assert.True(File.Exists(dir + "remote/Newtonsoft.Json.dll"));
    }

    [Fact]
    public void Failed_download_is_reported_and_the_others_still_arrive()
    {
        login("2");
        clear(dir + "remote");
        Directory.CreateDirectory(dir + "remote/eRemote_Server.exe"); // a folder where the file goes: it cannot be written
        using (Boxes boxes = new Boxes())
        {
            using (frmLocal_mobule desk = new frmLocal_mobule())
                click(desk, "toolStripMenuItem_update_File_remote");
            Assert.Equal(3, boxes.count); // question, 下载错误, 完成
        }
        Assert.True(File.Exists(dir + "remote/Newtonsoft.Json.dll"));
        clear(dir + "remote");
    }

    [Fact]
    public void Ftp_download_reports_its_progress()
    {
        long done = 0;
        // The callback receives bytes read, total size and percent. The last bytes-read value must
        // equal the downloaded length.
        Assert.True(ftp_client.DownloadFileWithProgress(ftp_client.ftp_url.TrimEnd('/'), ftp_client.ftp_userName, ftp_client.ftp_password,
            "tool/XS_XSKPZD.Dll", dir + "progress.Dll", (read, size, percent) => done = read));
        Assert.Equal(new FileInfo(dir + "progress.Dll").Length, done);
        File.Delete(dir + "progress.Dll");
    }

    [Fact]
    public void Tile_upgrade_refuses_while_the_module_is_open_else_fetches_it()
    {
        login("2");
        File.Delete(dir + "tool/XS_XSKPZD.Dll");
        // An MDI container as the main form lets the tile open its module as an MDI child.
        Program.frm_main = new Form { IsMdiContainer = true };
        local_mobule tile = new local_mobule { frm_Name = "XS_XSKPZD", mobule_ID = "2" };
        Program.frm_main.Controls.Add(tile);
        using (new Boxes())
        {
            Program.frm_main.Show();
            click(tile, "toolStripMenuItem_update");
            Assert.Equal("1.0.0.0", version(dir + "tool/XS_XSKPZD.Dll"));

            tile.do_open();
            Assert.Equal("XS_XSKPZD", Program.frm_main.MdiChildren.Single().Name);
            File.Delete(dir + "tool/XS_XSKPZD.Dll");
            // The module is now open, so this second update must refuse, leaving the deleted file
            // absent at 473.
            click(tile, "toolStripMenuItem_update");
            Program.frm_main.Dispose();
        }
        Assert.False(File.Exists(dir + "tool/XS_XSKPZD.Dll"));
    }

    [Fact]
    public void Start_fetches_the_client_when_the_server_names_another_version()
    {
        File.Delete(dir + "eClient_update.exe");
        private_common.server_Code = "01";
        login("2");
        // While soft_ver still matches, start_client fetches nothing.
        Assert.False(File.Exists(dir + "eClient_update.exe"));

        // A different server version makes the second sign-in fetch eClient_update.exe. The
        // version is reset in finally.
        sql("update database_server set soft_ver='1.1'");
        try
        {
            login("2");
        }
        finally
        {
            sql("update database_server set soft_ver='1.0'");
        }
        Assert.Equal("1.0.0.0", version(dir + "eClient_update.exe"));
        File.Delete(dir + "eClient_update.exe");
    }

    // The child's side of the tests below: does the job named in COMMON_DOWNLOAD_JOB; nothing otherwise.
    [Fact]
    public void Child()
    {
        string job = Environment.GetEnvironmentVariable("COMMON_DOWNLOAD_JOB");
        // In a normal test run this Fact does nothing and passes.
        if (job == null) return;
        using (new Boxes())
        {
            login("2");
            frmLocal_mobule desk = new frmLocal_mobule();
            desk.Show();
            if (job == "soft") click(desk, "toolStripMenuItem_update_File_soft");
            if (job == "module")
            {
                // An empty tool folder makes the module upgrade fetch every permitted module.
                clear(dir + "tool");
                click(desk, "toolStripMenuItem_update_File_module");
            }
        }
    }

    // Runs the child in a copy of this folder; returns the copy and, per line, the calls of cmd.exe and eUpdate.exe
    static string[] run_child(string job, Action<string> prepare, out string copy, out int pid)
    {
        copy = Path.Combine(Path.GetTempPath(), "common-download-" + Guid.NewGuid().ToString("N")) + "/";
        Directory.CreateDirectory(copy);
        // Only top-level files are copied; subfolders such as tool and bin start out missing in
        // the copy.
        foreach (string f in Directory.GetFiles(dir)) File.Copy(f, copy + Path.GetFileName(f));
        foreach (string fake in new[] { "cmd.exe", "eUpdate.exe" })
            File.WriteAllText(copy + fake, "#!/bin/sh\necho \"$(basename \"$0\") $*\" >> \"$COMMON_CALLS\"\n");
        Process.Start("chmod", "+x " + copy + "cmd.exe " + copy + "eUpdate.exe").WaitForExit();
        prepare(copy);

        // Runs only Child inside the copy. The process started here is the one whose id is
        // expected in the recorded calls.
        ProcessStartInfo psi = new ProcessStartInfo("mono", "xunit.console.exe common.Tests.dll -noappdomain -method DownloadTests.Child")
        {
            WorkingDirectory = copy,
            UseShellExecute = false,
            RedirectStandardOutput = true,
        };
        psi.EnvironmentVariables["COMMON_DOWNLOAD_JOB"] = job;
        psi.EnvironmentVariables["COMMON_CALLS"] = copy + "calls";
        // Putting the copy first on PATH makes a call by bare name reach the fakes.
        psi.EnvironmentVariables["PATH"] = copy + ":" + Environment.GetEnvironmentVariable("PATH");
        using (Process child = Process.Start(psi))
        {
            pid = child.Id;
            // Reads the redirected output in the background so a full pipe cannot stall the child.
            child.StandardOutput.ReadToEndAsync();
            // Kills the child after three minutes.
            if (!child.WaitForExit(180000)) child.Kill();
        }
        // Gives late writes to the calls file time to land before it is read.
        System.Threading.Thread.Sleep(200);
        return File.Exists(copy + "calls") ? File.ReadAllLines(copy + "calls") : new string[0];
    }

    [Fact]
    public void Main_program_upgrade_fetches_the_new_client_and_hands_over_to_eUpdate()
    {
        login("2");
        string copy; int pid;
        string[] calls = run_child("soft", c => { }, out copy, out pid);

        // eUpdate is called once, with the child's process id and the program path joined by "|".
        Assert.Equal(new[] { "eUpdate.exe " + pid + "|" + copy + "xunit.console.exe" }, calls);
        Assert.Equal("1.1.0.0", version(copy + "eClient_new.exe"));
        Directory.Delete(copy, true);
    }

    [Fact]
    public void Module_upgrade_fetches_the_permitted_modules_and_client_dlls_then_restarts()
    {
        login("2");
        string copy; int pid;
        string[] calls = run_child("module", c => { }, out copy, out pid);

        Assert.Equal(new[] { "SPKC_KCMXB.Dll", "XS_XSKPZD.Dll" }, Directory.GetFiles(copy + "tool").Select(Path.GetFileName).OrderBy(n => n));
        Assert.True(File.Exists(copy + "bin/client_Common.dll") && File.Exists(copy + "bin/client_Standard.dll"));
        // A single restart command that loops until the child's process id has gone, then starts
        // the program again.
        Assert.Equal(new[] { "cmd.exe /c (timeout /t 1 /nobreak >nul & tasklist /pid " + pid + " >nul && goto waitloop) & start  " + copy + "xunit.console.exe" }, calls);
        Directory.Delete(copy, true);
    }

    /// <summary>
    /// Creates each relative path under root as an empty file, making its folders first.
    /// </summary>
    static void files(string root, params string[] names)
    {
        foreach (string name in names)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(root + name));
            File.WriteAllText(root + name, "");
        }
    }

    [Theory]
    [InlineData("delete_update_Flag=1,delete_tool_Files_Flag=1,delete_tool_Files_List='a.Dll|b.Dll',delete_bin_common_Flag=1,delete_bin_help_Flag=1,delete_bin_remote_Flag=1",
        "eUpdate.exe tool/a.Dll tool/b.Dll bin/client_Common.dll bin/eHelp.dll remote/eRemote_Server.exe", "tool/c.Dll bin/client_Standard.dll")]
    [InlineData("delete_tool_Flag=1,delete_bin_Flag=1", "tool/a.Dll tool/c.Dll bin/client_Common.dll bin/eHelp.dll", "remote/eRemote_Server.exe")]
    public void Remote_ordered_deletes_clear_their_flags_and_restart(string flags, string deleted, string kept)
    {
        login("2");
        sql("update CDS_company_Client set " + flags + " where ID=" + standard_data.Computer_ID);
        string copy; int pid;
        // For the "delete" job Child only signs in and shows the desk, so the deletions and the
        // restart come from those two steps.
        string[] calls = run_child("delete", c => files(c, (deleted + " " + kept).Split(' ')), out copy, out pid);

        // This restart waits one second without the process-id loop.
        Assert.Equal(new[] { "cmd.exe /c timeout /t 1 /nobreak && start  " + copy + "xunit.console.exe" }, calls);
        Assert.All(deleted.Split(' '), f => Assert.False(File.Exists(copy + f), f));
        Assert.All(kept.Split(' '), f => Assert.True(File.Exists(copy + f), f));
        DataTable dt = new DataTable();
        // The sum of every delete flag; zero means each flag was cleared.
        standard_sql.exeSqlCommon_Base("select delete_update_Flag+delete_tool_Flag+delete_tool_Files_Flag+delete_bin_Flag+delete_bin_common_Flag+delete_bin_help_Flag+delete_bin_remote_Flag from CDS_company_Client where ID=" + standard_data.Computer_ID, ref dt);
        Assert.Equal(0, Convert.ToInt32(dt.Rows[0][0]));
        Directory.Delete(copy, true);
    }
}
