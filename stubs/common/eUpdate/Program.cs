// Stand-in for eUpdate.exe, the updater of common's 主程序升级 (another program, not rebuilt here).
// Called as: eUpdate.exe <pid>|"<exe>"  — waits until process <pid> has ended, puts eClient_new.exe
// (downloaded next to <exe>) in place of <exe>, and starts <exe> again.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace eUpdate
{
    static class Program
    {
        static int Main(string[] args)
        {
            // The quotes may or may not survive the command-line split, so join and strip them.
            string[] parts = string.Join(" ", args).Split(new[] { '|' }, 2);
            if (parts.Length != 2 || !int.TryParse(parts[0].Trim(), out int pid))
            {
                Console.Error.WriteLine("usage: eUpdate.exe <pid>|\"<exe>\"");
                return 2;
            }
            string exe = Path.GetFullPath(parts[1].Trim().Trim('"'));
            string new_exe = Path.Combine(Path.GetDirectoryName(exe), "eClient_new.exe");

            // Polling, as a process that is not our child can't be waited on everywhere.
            for (DateTime end = DateTime.Now.AddMinutes(2); running(pid); Thread.Sleep(200))
            {
                if (DateTime.Now > end)
                {
                    Console.Error.WriteLine("eUpdate: process " + pid + " did not end");
                    return 1;
                }
            }

            if (File.Exists(new_exe))
            {
                File.Copy(new_exe, exe, true);
                File.Delete(new_exe);
            }
            else
            {
                Console.Error.WriteLine("eUpdate: " + new_exe + " not found, starting the old program");
            }
            Process.Start(new ProcessStartInfo(exe) { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(exe) });
            return 0;
        }

        static bool running(int pid)
        {
            try
            {
                return !Process.GetProcessById(pid).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
