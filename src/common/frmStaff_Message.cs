/*
 * Shows the logged-in operator's company, department, name, remark, photo and chosen skin theme,
 * all loaded by standard_data.operator_ID. Picking a theme changes
 * private_common.main_func_backColor at once. Clicking the photo lets the user replace it from a
 * PNG or JPEG file. Saving writes the photo, theme and remark back to CDS_staff and copies the
 * photo and theme into standard_data. The init_flag field keeps the data binding done during Load
 * from triggering a theme change.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace common
{
    public partial class frmStaff_Message : Form
    {
        #region 变量区域
        /// <summary>
        /// Holds the theme ID read at load time, as text.
        /// </summary>
        private string current_theme_ID; // 当前的肤色ID 
        /// <summary>
        /// Becomes true only after the combo box selection is set from the database, so
        /// SelectedIndexChanged events raised while binding are ignored.
        /// </summary>
        private bool init_flag = false; // 当前窗口是否加载
        #endregion

        #region 窗口初始化加载

        public frmStaff_Message()
        {
            InitializeComponent();
        }

        private void frmStaff_Message_Load(object sender, EventArgs e)
        {
            try
            {
                // 1. 平台肤色
                string sql = "select ID,name from sys_theme where user_select_Flag=1 order by bh";
                // Loads the themes users may choose and inserts a blank row with ID "0" at the
                // top, so the list also offers an empty choice.
                DataTable dt_theme = new DataTable();
                standard_sql.exeSqlCommon_Base(sql, ref dt_theme);
                DataRow dr = dt_theme.NewRow();
                dr["ID"] = "0";dr["name"] = string.Empty;
                dt_theme.Rows.InsertAt(dr, 0);
                comboBox_ePT_skinTheme.DisplayMember = "name";
                comboBox_ePT_skinTheme.ValueMember = "ID";
                // DisplayMember and ValueMember are set before DataSource, so binding uses them at
                // once.
                comboBox_ePT_skinTheme.DataSource = dt_theme.DefaultView;

                //显示当前操作员的相关信息
                sql = @"select CDS_company.name AS company_Name,CDS_department.name AS department_Name,isnull(ePT_theme_ID,1) AS ePT_theme_ID,
                                  CDS_staff.name AS staff_name,CDS_staff.photoImage AS staff_photo,CDS_staff.bz AS staff_bz
                             from CDS_staff inner join CDS_department on CDS_staff.department_ID=CDS_department.ID 
			                                inner join CDS_company on CDS_department.company_ID=CDS_company.ID
                            where CDS_staff.ID='" + standard_data.operator_ID + "'";
                DataTable dt = new DataTable();
                standard_sql.exeSqlCommon_Base(sql, ref dt);
                // With no matching staff row, the labels keep their designer texts and init_flag
                // stays false, so theme changes are never applied.
                if (dt.Rows.Count > 0)
                {
                    // Company and department are shown on two lines of the same label.
                    label_bank.Text = dt.Rows[0][dt.Columns.IndexOf("company_Name")].ToString() + "\r\n"
                        + dt.Rows[0][dt.Columns.IndexOf("department_Name")].ToString();
                    label_staff_name.Text = dt.Rows[0][dt.Columns.IndexOf("staff_name")].ToString();                    
                    textBox_bz.Text = dt.Rows[0][dt.Columns.IndexOf("staff_bz")].ToString();
                    // 照片
                    current_theme_ID = dt.Rows[0][dt.Columns.IndexOf("ePT_theme_ID")].ToString();
                    // init_flag is set only after this assignment, so the selection made here does
                    // not call change_theme.
                    comboBox_ePT_skinTheme.SelectedValue = dt.Rows[0][dt.Columns.IndexOf("ePT_theme_ID")];
                    init_flag = true;
                    // A NULL photo makes this cast throw; the empty catch swallows it, and the
                    // texts and theme set above remain.
                    byte[] PicByte = (byte[])(dt.Rows[0][dt.Columns.IndexOf("staff_photo")]);
                    // The stream stays open because an image made by Image.FromStream needs its
                    // stream for its whole lifetime.
                    MemoryStream ms = new MemoryStream(PicByte);
                    //图片数据转换为BMP格式，先要加载System.Drawing命名空间  
                    this.pictureBox_main.BackgroundImage = Image.FromStream(ms);
                }
            }
            catch
            {
            }
        }

        #endregion

        #region 处理照片

        private void pictureBox_main_Click(object sender, EventArgs e)
        {
            OpenFileDialog open_file_dialog = new OpenFileDialog();
            open_file_dialog.Filter = "图像文件|*.png;*.jpeg;*.jpg";
            open_file_dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (open_file_dialog.ShowDialog() == DialogResult.OK)
            {
                Image old_image = this.pictureBox_main.BackgroundImage;
                // The file is read fully into memory first, so it is not held open. The previous
                // image is disposed only after the new one is in place.
                this.pictureBox_main.BackgroundImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(open_file_dialog.FileName)));
                old_image?.Dispose();
            }
        }

        #endregion

        #region 文本和图像 保存

        private void button_save_Click(object sender, EventArgs e)
        {
            try
            {
                // 保存图像
                MemoryStream stream = new MemoryStream();
                // The photo is stored as PNG whatever the source format; with no image, Save
                // throws and the message box below shows the error.
                pictureBox_main.BackgroundImage.Save(stream, ImageFormat.Png);
                byte[] photo_bytes = stream.ToArray();

                // The remark's single quotes are doubled, and the photo bytes go in as the
                // @picture parameter; a null selection writes an empty theme ID.
                string sql = @"update CDS_staff set photoImage=@picture,ePT_theme_ID='" + comboBox_ePT_skinTheme.SelectedValue?.ToString() + @"',bz='" + textBox_bz.Text.Replace("'", "''") + @"' 
                           where id='" + standard_data.operator_ID + "'";
                standard_sql.exeSqlCommon_BaseImage(sql, photo_bytes);

                // 赋值
                standard_data.operator_photo = pictureBox_main.BackgroundImage;
                // Stores the theme ID in standard_data as text.
                standard_data.operator_theme_ID = comboBox_ePT_skinTheme.SelectedValue?.ToString();
                // The form closes only after a successful save; on an error it stays open behind
                // the message.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_changePW_Click(object sender, EventArgs e)
        {
            // Shown modally, so this form waits until the password dialog closes.
            frmLogin_PW_change f = new frmLogin_PW_change();
            f.ShowDialog();
        }

        private void comboBox_ePT_skinTheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores changes made before the operator's own theme has been selected during Load.
            if (!init_flag) return;
            change_theme(comboBox_ePT_skinTheme.SelectedValue.ToString());
        }

        private void change_theme(string theme_ID)
        {
            try
            {
                // Looks up the colour of the chosen theme; when no row matches, the current colour
                // is left unchanged.
                string sql = "select main_func_backColor from sys_theme where ID='" + theme_ID + "'";
                DataTable dt = new DataTable();
                standard_sql.exeSqlCommon_Base(sql, ref dt);
                if (dt.Rows.Count > 0)
                {
                    // The column holds a 32-bit ARGB value; any error in this lookup is swallowed.
                    private_common.main_func_backColor = Color.FromArgb(Convert.ToInt32(dt.Rows[0]["main_func_backColor"]));
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
