/*
 * Wraps one Windows service, named in the constructor, for querying and control through
 * ServiceController, and installs or uninstalls it by running InstallUtil.exe elevated.
 * is_running, get_status, Start, Stop and get_display_name each call is_installed first and then
 * open a fresh ServiceController, so every call sees the current state. An absent service yields
 * false, Stopped or an empty string instead of an exception. Install and uninstall always target
 * eService.exe in the service folder under the startup path, whatever name was passed in.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;

namespace common
{
    class service_manager
    {
        private string service_name;
        public service_manager(string service_name)
        {
            this.service_name = service_name;
        }

        /// <summary>
        /// 检查服务是否已安装
        /// </summary>
        /// <returns>服务是否已安装</returns>
        public bool is_installed()
        {
            try
            {
                using (ServiceController serviceController = new ServiceController(service_name))
                {
                    // The constructor does not check that the service exists; reading Status is
                    // what throws InvalidOperationException when it is missing.
                    ServiceControllerStatus status = serviceController.Status;
                    return true;
                }
            }
            catch (InvalidOperationException)
            {
                // 服务不存在时会抛出此异常
                return false;
            }
        }

        /// <summary>
        /// 检查服务是否正在运行
        /// </summary>
        /// <returns>服务是否正在运行</returns>
        public bool is_running()
        {
            // A service that is not installed is reported as not running.
            if (!is_installed())
                return false;

            using (ServiceController serviceController = new ServiceController(this.service_name))
            {
                return serviceController.Status == ServiceControllerStatus.Running;
            }
        }

        /// <summary>
        /// 获取服务当前状态
        /// </summary>
        /// <returns>服务状态枚举值</returns>
        public ServiceControllerStatus get_status()
        {
            // A missing service is reported as Stopped, so this value alone cannot tell it apart
            // from an installed but stopped service; is_installed can.
            if (!is_installed())
                return ServiceControllerStatus.Stopped;

            using (ServiceController serviceController = new ServiceController(this.service_name))
            {
                return serviceController.Status;
            }
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <returns>启动操作是否成功</returns>
        public bool Start()
        {
            if (!is_installed())
                return false;

            using (ServiceController serviceController = new ServiceController(this.service_name))
            {
                if (serviceController.Status != ServiceControllerStatus.Running)
                {
                    // Start throws if the service cannot be started, and the wait throws if
                    // Running is not reached in time. Nothing here catches either, so the caller
                    // receives the exception.
                    serviceController.Start();
                    // 等待服务启动成功，最多30秒
                    serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                }

                return serviceController.Status == ServiceControllerStatus.Running;
            }
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        /// <returns>操作是否成功</returns>
        public bool Stop()
        {
            if (!is_installed())
                return false;

            using (ServiceController serviceController = new ServiceController(service_name))
            {
                if (serviceController.Status != ServiceControllerStatus.Stopped)
                {
                    // As in Start, a failed stop or a timeout in the wait propagates out of this
                    // method.
                    serviceController.Stop();
                    // 等待服务停止成功，最多30秒
                    serviceController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                }

                return serviceController.Status == ServiceControllerStatus.Stopped;
            }
        }

        /// <summary>
        /// 获取服务的显示名称
        /// </summary>
        /// <returns>服务的显示名称</returns>
        public string get_display_name()
        {
            if (!is_installed())
                return string.Empty;

            using (ServiceController serviceController = new ServiceController(service_name))
            {
                return serviceController.DisplayName;
            }
        }

        public bool install_service()
        {
            try
            {
                // Both paths point into the service subfolder of the startup directory;
                // Path.Combine supplies the separators.
                string installUtilPath = Path.Combine(Application.StartupPath, "service", "InstallUtil.exe");
                string servicePath = Path.Combine(Application.StartupPath, "service", "eService.exe");

                // The runas verb only elevates with UseShellExecute set to true. If the user
                // declines the elevation prompt, Process.Start throws, and the catch logs the
                // error and returns false.
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = installUtilPath,
                    Arguments = $"\"{servicePath}\"", // 不带 /u 就是安装
                    Verb = "runas", // 请求管理员权限
                    UseShellExecute = true,
                    CreateNoWindow = true
                };

                using (Process process = new Process())
                {
                    process.StartInfo = startInfo;
                    process.Start();
                    process.WaitForExit();

                    // WaitForExit blocks the calling thread until InstallUtil finishes. Exit code
                    // 0 counts as success and any other code as failure.
                    return process.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                // 记录异常信息
                log_Class.save_Error("【install_service】" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// The /u switch makes InstallUtil uninstall the same executable. Otherwise this mirrors
        /// install_service, including elevation, waiting, the exit-code check and logging.
        /// </summary>
        public bool uninstall_service()
        {
            try
            {
                string installUtilPath = Path.Combine(Application.StartupPath, "service", "InstallUtil.exe");
                string servicePath = Path.Combine(Application.StartupPath, "service", "eService.exe");

                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = installUtilPath,
                    Arguments = $"/u \"{servicePath}\"", // 不带 /u 就是安装
                    Verb = "runas", // 请求管理员权限
                    UseShellExecute = true,
                    CreateNoWindow = true
                };

                using (Process process = new Process())
                {
                    process.StartInfo = startInfo;
                    process.Start();
                    process.WaitForExit();

                    return process.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                // 记录异常信息
                log_Class.save_Error("【uninstall_service】" + ex.Message);
                return false;
            }
        }
    }
}
