/*
 * Static helpers that fetch files and check versions for the client. download_file and
 * exam_client_ver_download pull files through WebClient; the latter downloads only after comparing
 * the server's soft_ver row with private_common.ver_Client. exam_soft_ver compares a local file's
 * product version, and DownLoad_background_image writes image blobs from sys_theme_module as PNG
 * files under private_common.path_image. Failures come back as a false result or are swallowed,
 * never thrown, and both download methods sleep 100 ms in finally on success and failure alike.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;


namespace common
{
    class do_download
    {
        public static bool download_file(string url, string fileName_source, string file_target)
        {
            bool result = false;

            try
            {
                // The remote name is plain concatenation, so url must carry its own trailing
                // separator; no slash is added between url and fileName_source.
                using (WebClient webClient1 = new WebClient())
                    webClient1.DownloadFile(url + fileName_source, file_target);

                result = true;
            }
            catch (Exception ex)
            {
                result = false;

                string mstr = ex.Message;
            }
            finally
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(100));
            }

            return result;
        }
        //检查软件的版本
        public static bool exam_soft_ver(string _pathFile, string ver_soft)
        {
            bool result = false;

            try
            {
                if (File.Exists(_pathFile))
                {
                    // True means the file exists and its ProductVersion differs from ver_soft. A
                    // missing file or an error reading its version gives false, so absence never
                    // counts as a different version.
                    if (FileVersionInfo.GetVersionInfo(_pathFile).ProductVersion != ver_soft)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                string mstr = ex.Message;
            }

            return result;
        }
        //检查客户端的版本
        public static bool exam_client_ver_download()
        {
            // result starts true, so an up-to-date client returns true without downloading. Only
            // an exception turns it false, for example a failed query, no row for the server code
            // (Rows[0] throws), or a failed download.
            bool result = true;

            try
            {
                //得到服务器程序的版本
                string sql = "select soft_ver from database_server where code=@server_Code";
                // A null server_Code is sent as an empty string rather than as DBNull.
                SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@server_Code", private_common.server_Code ?? string.Empty) };
                System.Data.DataTable DT = new System.Data.DataTable();
                standard_sql.exeSqlCommon_Base(sql, ref DT, sqlParameters);

                //检查客户端的版本,需要更新
                if (DT.Rows[0][0].ToString() != private_common.ver_Client)
                {
                    //更新软件  
                    using (WebClient webClient1 = new WebClient())
                    {
                        webClient1.Credentials = new NetworkCredential(ftp_client.ftp_userName, ftp_client.ftp_password);
                        // The downloaded program is saved beside the running one under a separate
                        // name; this method neither replaces nor starts it.
                        webClient1.DownloadFile(ftp_client.ftp_url + "eClient.exe", System.Windows.Forms.Application.StartupPath + "\\eClient_update.exe");
                    }
                }
            }
            catch(Exception ex)
            {
                result = false;
                string str = ex.Message;
            }
            finally
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(100));
            }

            return result;
        }

        /// <summary>
        /// The object parameter fits ParameterizedThreadStart. The argument must be an ArrayList of
        /// module ids; anything else fails the cast and is swallowed by the empty catch.
        /// </summary>
        public static void DownLoad_background_image(object image_list)
        {
            try
            {
                // 获取传入的参数
                ArrayList moduleIDs = (ArrayList)image_list;

                // One named parameter is made per id to build the IN list, e.g. three ids give
                // "@id0,@id1,@id2". Null ids are sent as DBNull.
                string[] paramNames = new string[moduleIDs.Count];
                SqlParameter[] sqlParameters = new SqlParameter[moduleIDs.Count];
                for (int i = 0; i < moduleIDs.Count; i++)
                {
                    paramNames[i] = "@id" + i;
                    sqlParameters[i] = new SqlParameter(paramNames[i], moduleIDs[i] ?? DBNull.Value);
                }

                string sql = $"select image_file_name,image_GN_big from sys_theme_module where id in ({string.Join(",", paramNames)})";
 
                DataTable DT = new DataTable();
                standard_sql.exeSqlCommon_Base(sql, ref DT, sqlParameters);

                for (int n = 0; n < DT.Rows.Count; n++)
                {
                    // Each row is saved as path_image + image_file_name + ".png", overwriting any
                    // file of that name. A DBNull image_GN_big fails the byte[] cast and silently
                    // ends the whole loop.
                    string imageName = private_common.path_image + DT.Rows[n][DT.Columns.IndexOf("image_file_name")].ToString() + ".png";
                    byte[] binaryData = (byte[])DT.Rows[n][DT.Columns.IndexOf("image_GN_big")];


                    using (MemoryStream memoryStream = new MemoryStream(binaryData))
                    {
                        using (Image image = Image.FromStream(memoryStream))
                        {
                            // through a managed stream: MONO_IOMAP does not reach the native image writer
                            using (FileStream file = File.Create(imageName))
                                image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
