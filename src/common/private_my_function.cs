/*
 * Win32 declarations for enumerating, showing and focusing windows, plus restart_software. That
 * method hands a detached cmd.exe a command line built from the current process id and executable
 * path, which pauses about a second before starting the executable again. The current process
 * exits immediately afterwards.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace common
{
    public class private_my_function
    {
        /// <summary>
        /// Matches the EnumWindows callback signature; returning true continues the enumeration.
        /// </summary>
        public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Win32 ShowWindow commands: SW_SHOW shows the window, and SW_RESTORE also brings it back
        /// from minimized or maximized.
        /// </summary>
        public const int SW_SHOW = 5;
        public const int SW_RESTORE = 9;

        public static void restart_software()
        {
            string appPath = Application.ExecutablePath;
            int currentPid = Process.GetCurrentProcess().Id;

            string cmd = string.Format(
                "/c (timeout /t 1 /nobreak >nul & " +
                "tasklist /pid {0} >nul && goto waitloop) & " +
                "start \"\" \"{1}\"", currentPid, appPath);

            ProcessStartInfo psi = new ProcessStartInfo("cmd.exe", cmd)
            {
                UseShellExecute = true // 必须开启 Shell 才能分离
            };

            Process.Start(psi);
            // Environment.Exit ends the process with code 0 and never returns to the caller,
            // leaving cmd.exe to start the new instance.
            Environment.Exit(0);
        }
    }
}
