/*
 * Dialog that lets the user pick one company of the current group. On Load it fills the combo box
 * from CDS_company, but only when both group flags are set, and preselects
 * standard_data.company_ID. Confirming writes the choice back to standard_data.company_ID and, if
 * Default is ticked, saves that company's sys_Code to private_common.File_sysCode. Callers read
 * select_Flag after the dialog closes to learn whether a company was confirmed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using common;

namespace common 
{
    public partial class frmLogin_company_Select  : Form
    {
        /// <summary>
        /// Becomes true only in the confirm handler. Exit, or closing from the title bar, leaves it
        /// false.
        /// </summary>
        public Boolean select_Flag = false;

        DataTable DT_company_group;
        DataRow dr_select;

        public frmLogin_company_Select()
        {
            InitializeComponent();
        }

        private void frmLogin_company_Select_Load(object sender, EventArgs e)
        {
            // 获取公司数据
            init_data_group();
        }
        private void frmLogin_company_Select_Shown(object sender, EventArgs e)
        {
            button_exit.Focus();
        }

        //获取公司数据
        private void init_data_group()
        {
            // When either flag is off, the combo box has no data source, SelectedValue stays null,
            // and confirming only shows the warning.
            if (standard_data.company_Group_Flag && private_common.Computer_Use_Group_Flag)
            {
                string sql = @"select ID AS company_ID,name AS company_Name,sys_Code
                             from CDS_company 
                            where group_Flag=1 and group_Guid=@group_Guid 
                         order by bh";
                SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@group_Guid", standard_data.company_Group_Guid ?? string.Empty) };

                this.DT_company_group = new DataTable();
                standard_sql.exeSqlCommon_Base(sql, ref this.DT_company_group, sqlParameters);

                this.comboBox_company.DisplayMember = "company_Name";
                this.comboBox_company.ValueMember = "company_ID";
                this.comboBox_company.DataSource = this.DT_company_group.DefaultView;

                this.comboBox_company.SelectedValue = standard_data.company_ID;
            }
        }
        private void button_select_Click(object sender, EventArgs e)
        {
            if (this.comboBox_company.SelectedValue == null)
            {
                MessageBox.Show("请选择公司。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (this.checkBox_default.Checked)
            {
                // The filter text is built from the selected value, e.g. company_ID=12. When no
                // row matches, FirstOrDefault gives null and no file is written.
                dr_select = this.DT_company_group.Select(string.Format("company_ID={0}", this.comboBox_company.SelectedValue)).FirstOrDefault();
                if (dr_select != null)
                {
                    File.WriteAllText(private_common.File_sysCode, dr_select["sys_Code"].ToString());
                }
            }

            standard_data.company_ID = this.comboBox_company.SelectedValue.ToString();
            this.select_Flag = true;
            this.Close();
        }
        private void button_exit_Click(object sender, EventArgs e)
        {
            this.select_Flag = false;
            this.Close();
        }
    }
}
