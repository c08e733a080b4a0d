/*
 * FTP download helpers built on FtpWebRequest, with connection settings read from appSettings into
 * static fields. DownloadFileWithProgress first asks Get_FileSize for the length, then streams the
 * file to disk in 4 KB chunks and reports a percentage through an optional callback. The async
 * variant runs the same work on a pool thread and reports only success or failure. The remaining
 * methods turn sizes, speeds, percentages and remaining time into text.
 */
using common;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace common
{
    class ftp_client
    {
        /// <summary>
        /// These initialisers run once, on first use of the class; a missing key leaves its field
        /// null.
        /// </summary>
        public static string ftp_url = System.Configuration.ConfigurationManager.AppSettings["ftp_url"];
        public static string ftp_userName = System.Configuration.ConfigurationManager.AppSettings["ftp_userName"];
        public static string ftp_password = System.Configuration.ConfigurationManager.AppSettings["ftp_password"];


        public static bool DownloadFileWithProgress(string ftpServerUrl, string username, string password, string remoteFilePath, string localFilePath, Action<long, long, double> progressCallback = null)
        {
            FtpWebRequest request = null;
            FtpWebResponse response = null;
            Stream responseStream = null;
            FileStream localStream = null;
            try
            {
                // Base and path are joined with one added slash, so a trailing slash on the base
                // gives a doubled slash in the request path.
                request = (FtpWebRequest)WebRequest.Create(ftpServerUrl + "/" + remoteFilePath);
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.UseBinary = true;
                request.UsePassive = true;
                request.KeepAlive = false;

                if (!string.IsNullOrEmpty(username))
                {
                    request.Credentials = new NetworkCredential(username, password);
                }

                // The size query is a separate request that always uses the static ftp_userName
                // and ftp_password, not the username and password passed in. A result of -1 means
                // the size is unknown, and progress then reports 0.
                long fileSize = Get_FileSize(ftpServerUrl + "/" + remoteFilePath);

                if (fileSize == -1)
                {
                    Console.WriteLine("无法获取远程文件大小，进度显示可能不准确");
                }

                // For -1, Format_FileSize returns its unknown-size text instead of a number.
                Console.WriteLine($"文件大小: {Format_FileSize(fileSize)}");

                response = (FtpWebResponse)request.GetResponse();
                responseStream = response.GetResponseStream();

                localStream = File.Create(localFilePath);

                byte[] buffer = new byte[4096];
                int bytesRead;
                long totalBytesRead = 0;
                DateTime startTime = DateTime.Now;

                while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    localStream.Write(buffer, 0, bytesRead);
                    totalBytesRead += bytesRead;

                    // Progress fires only when the running total lands exactly on a multiple of
                    // 102400. With full 4096-byte reads that is every 25th read (25 × 4096 =
                    // 102400), but one short read shifts the total off those multiples.
                    if (totalBytesRead % (1024 * 100) == 0)
                    {
                        DisplayProgress(totalBytesRead, fileSize, startTime, progressCallback);
                    }
                }

                // This final report runs after the loop, so on success the callback always sees
                // the completed total at least once.
                DisplayProgress(totalBytesRead, fileSize, startTime, progressCallback);

                Console.WriteLine($"\n下载完成: {remoteFilePath} -> {localFilePath}");
                Console.WriteLine($"状态: {response.StatusDescription}");

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"\n下载失败: {ex.Message}");
                return false;
            }
            finally
            {
                // Streams close in reverse order of opening; the null checks cover a failure
                // before any of them was created.
                localStream?.Close();
                responseStream?.Close();
                response?.Close();
            }
        }
        /// <summary>
        /// Returns to the caller at once and cannot be awaited. Both callbacks run on a thread-pool
        /// thread, so UI code inside them has to marshal back to the UI thread itself.
        /// </summary>
        public static async void DownloadFileWithProgressAsync(string ftpServerUrl, string username, string password, string remoteFilePath, string localFilePath, Action<long, long, double> progressCallback = null, Action<bool> completedCallback = null)
        {
            await Task.Run(() =>
            {
                var result = DownloadFileWithProgress(ftpServerUrl, username, password, remoteFilePath, localFilePath, progressCallback);
                completedCallback?.Invoke(result);
            }
            );
        }
        private static void DisplayProgress(long bytesRead, long totalBytes, DateTime startTime, Action<long, long, double> progressCallback)
        {
            // Example: 51200 of 204800 bytes gives 25.0. An unknown or zero total reports 0.
            progressCallback?.Invoke(bytesRead, totalBytes, totalBytes > 0 ? bytesRead * 100.0d / totalBytes : 0);
        }
        private static string GenerateProgressBar(double progress, int width)
        {
            // Example: progress 37.5 at width 20 gives (int)7.5 = 7 '=' followed by 13 spaces. The
            // clamp keeps progress above 100 or below 0 within 0..width.
            int completed = (int)((progress / 100.0d) * width);

            completed = Math.Max(0, Math.Min(width, completed));

            return new string('=', completed) + new string(' ', width - completed);
        }
        private static string CalculateTimeInfo(long bytesRead, long totalBytes, TimeSpan elapsed)
        {
            // Estimates remaining time from the average speed since the start. For example,
            // 1048576 bytes read in 2 s of a 5242880-byte file gives 524288 B/s and 8 s left,
            // shown as 00:08.
            if (bytesRead == 0 || totalBytes <= 0)
                return "剩余: --:--";

            double speed = bytesRead / elapsed.TotalSeconds;
            if (speed == 0) return "剩余: --:--";

            long remainingBytes = totalBytes - bytesRead;
            double secondsRemaining = remainingBytes / speed;

            if (secondsRemaining < 0)
                return "剩余: 00:00";

            TimeSpan remaining = TimeSpan.FromSeconds(secondsRemaining);
            return $"剩余: {remaining:mm\\:ss}";
        }
        /// <summary>
        /// Takes a full URL, unlike the path-only argument of DownloadFileWithProgress. It returns
        /// the server-reported byte count, or -1 on any failure. An FTP error reply is also shown
        /// in a message box, which blocks the calling thread until dismissed.
        /// </summary>
        public static long Get_FileSize(string remoteFilePath)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(remoteFilePath);
                request.Method = WebRequestMethods.Ftp.GetFileSize;
                request.Credentials = new NetworkCredential(ftp_userName, ftp_password);
                request.UsePassive = true;

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    return response.ContentLength;
                }
            }
            catch (WebException ex)
            {
                FtpWebResponse response = ex.Response as FtpWebResponse;
                if (response != null)
                {
                    MessageBox.Show($"传输错误（{response.StatusCode}）：{response.StatusDescription}");
                }

                return -1;
            }
            catch
            {
                return -1;
            }
        }
        public static string Calculate_Progress(long bytesRead, long totalBytes)
        {
            if (totalBytes <= 0)
                return "0%";

            // Rounds up, so 1 byte of 1000 shows 1% and 999 of 1000 already shows 100%.
            return Math.Ceiling((double)bytesRead / (double)totalBytes * 100.0d).ToString() + "%";
        }
        public static string Calculate_SpeedInfo(long bytesRead, TimeSpan elapsed)
        {
            if (elapsed.TotalSeconds == 0)
                return "0 KB/s";

            // Average speed over the whole elapsed time, truncated to whole bytes before
            // formatting; e.g. 3145728 bytes in 2 s gives "1.5 MB/s".
            double speed = bytesRead / elapsed.TotalSeconds;
            return Format_FileSize((long)speed) + "/s";
        }
        public static string Format_FileSize(long bytes)
        {
            if (bytes < 0)
                return "未知";

            string[] units = { "B", "KB", "MB", "GB" };
            int unit = 0;
            double size = bytes;

            // Divides by 1024 until the value drops below 1024 or GB is reached. For example, 1536
            // gives "1.5 KB", and 5 × 1024^4 bytes stays in GB as "5120 GB".
            while (size >= 1024 && unit < units.Length - 1)
            {
                unit++;
                size /= 1024;
            }

            return $"{size:0.##} {units[unit]}";
        }
    }
}
