/*
 * Downloads each name in file_list from the FTP folder file_in_ftp_path into the local folder
 * file_Path, one file after another, and closes itself when the list is done. The caller must set
 * file_list, file_Path and file_in_ftp_path before the form is shown, because the Load handler
 * uses them at once. For each file it asks ftp_client for the size first, then streams the body in
 * 4096-byte blocks. While it does so it updates the count, percent and speed labels. A failing
 * file is reported, its partial local copy is deleted, and the loop goes on with the next name.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace common
{
    public partial class frmDown_file : Form
    {
        #region 变量定义
        public ArrayList file_list;// 待下载的文件名称
        public string file_Path;// 下载文件保存位置
        public string file_in_ftp_path;
        public bool change_file_name_Flag = false; // 下载文件时，是否改变文件名
        public string new_file_name;
        #endregion

        #region 窗口初始化加载
        public frmDown_file()
        {
            InitializeComponent();
            // 设置窗口没有标题栏，没有边框
            this.FormBorderStyle = FormBorderStyle.None;
            // 设置窗口启动位置为:手动显示
            this.StartPosition = FormStartPosition.Manual;
            // 设置窗口的位置,右下角
            this.Top = Screen.PrimaryScreen.WorkingArea.Height - this.Height;
            // StartPosition is set to Manual first so that these Top and Left values are used
            // instead of the designer's CenterScreen; together they put the window flush with the
            // bottom-right corner of the primary screen's working area.
            this.Left = Screen.PrimaryScreen.WorkingArea.Width - this.Width;

            // Cleared so that the error texts appended in the download loop start from an empty
            // label.
            label_message.Text = "";
        }

        // 窗口加载时的事件
        private async void frmDown_file_Load(object sender, EventArgs e)
        {
            // 如果检验数据的目录不存在，则创建一个
            if (!Directory.Exists(file_Path))
                Directory.CreateDirectory(file_Path);

            // The awaits inside downLoad_files resume on the UI thread, so the loop can update
            // labels and the progress bar directly.
            await downLoad_files();
        }
        #endregion

        // 下载所有文件
        private async Task downLoad_files()
        {
            for (int i = 0; i < file_list.Count; i++)
            {
                var fileName = file_list[i].ToString();
                // Shows the position in the list, e.g. the third of five names gives "3/5"; the
                // file size is appended to this text further down.
                label_file_count.Text = string.Format("{0}/{1}", i + 1, file_list.Count);
                // The remote path is the base URL, then file_in_ftp_path, a slash and the name;
                // with "/data" and "a.txt" it ends in "/data/a.txt".
                string url_file = ftp_client.ftp_url + file_in_ftp_path + "/" + fileName;
                // Stays null until File.Create succeeds, so the catch block deletes only a file
                // created in this iteration.
                string save_file = null; // 已创建的本地文件，下载失败时删除
                // 创建FTP请求对象
                try
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url_file);
                    request.Method = WebRequestMethods.Ftp.DownloadFile;
                    request.UseBinary = true;
                    request.UsePassive = true;
                    if (!string.IsNullOrEmpty(ftp_client.ftp_userName))
                    {
                        request.Credentials = new NetworkCredential(ftp_client.ftp_userName, ftp_client.ftp_password);
                    }
                    request.KeepAlive = false; // 文件下载完成后关闭连接请求
                    request.Timeout = 30000; // 设置连接请求的超时时间 30秒

                    // The size is fetched separately before the download request is sent; a result
                    // of -1 is treated as the file being absent, and the name is skipped without
                    // sending the request.
                    long totle_size = ftp_client.Get_FileSize(url_file);
                    if (totle_size == -1)
                    {
                        MessageBox.Show("文件不存在：" + url_file);
                         continue;
                    }
                    // 使用FtpWebResponse获取文件大小
                    label_file_count.Text += " 文件大小：" + ftp_client.Format_FileSize(totle_size);

                    // Maximum is an int, so larger sizes are clamped: a 3,221,225,472-byte file
                    // gives a Maximum of 2,147,483,647, and the bar reaches full before the data
                    // ends.
                    progressBar_main.Maximum = (int)Math.Min(totle_size, int.MaxValue); // long类型无法接收，超过int的部分不计
                    progressBar_main.Value = 0;
                    DateTime dt_start = DateTime.Now; // 记录开始时间

                    // 发送请求并获得响应
                    using (FtpWebResponse response = (FtpWebResponse)await request.GetResponseAsync())
                    {
                        using (Stream response_stream = response.GetResponseStream())
                        {
                            // The local name is new_file_name when change_file_name_Flag is set,
                            // otherwise the remote name; File.Create truncates any existing file
                            // of that name.
                            using (FileStream file_stream = File.Create(Path.Combine(file_Path, change_file_name_Flag ? new_file_name : fileName)))
                            {
                                // FileStream.Name holds the full path, which the catch block needs
                                // in order to delete the file.
                                save_file = file_stream.Name;
                                byte[] buffer = new byte[4096];
                                int bytes_read;
                                while ((bytes_read = await response_stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                                {
                                    // Only bytes_read bytes are written, because the last read can
                                    // fill the buffer partly. The progress update below adds the
                                    // same count and clamps it to Maximum, because setting Value
                                    // above Maximum throws.
                                    await file_stream.WriteAsync(buffer, 0, bytes_read);
                                    // 进度条
                                    progressBar_main.Value = (int)Math.Min((long)progressBar_main.Value + bytes_read, progressBar_main.Maximum);
                                    // The percent text is computed from the bytes counted so far
                                    // against Maximum.
                                    label_percent.Text = ftp_client.Calculate_Progress(progressBar_main.Value, progressBar_main.Maximum);
                                    // 速度
                                    TimeSpan elapsed = DateTime.Now - dt_start;
                                    // The speed uses the bytes counted so far and the time since
                                    // dt_start.
                                    label_rate.Text = ftp_client.Calculate_SpeedInfo(progressBar_main.Value, elapsed);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is appended to the status line and also shown in a message box;
                    // afterwards the loop continues with the next file.
                    label_message.Text += "下载错误：" + ex.Message;
                    if (save_file != null) File.Delete(save_file);
                    MessageBox.Show("下载错误：" + ex.Message);
                }
            }

            // Reached after every name has been tried, whether or not the downloads succeeded.
            this.Close();
        }
    }
}
