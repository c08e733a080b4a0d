/*
 * Runs the login dialog for a company that is already chosen. On load it fills the staff drop-down
 * from CDS_staff rows with the current standard_data.company_ID, ordered by bh. The login button
 * checks the selected staff ID and the typed password against the same table. A match stores the
 * operator ID and supper_Flag, sets private_use_function.LoginState, and closes the form so
 * Program.start_login can read the flag. A mismatch keeps the dialog open for another try.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace common
{
    //登录：选择本公司员工并输入密码
    public partial class frmLogin : Form
    {
        /// <summary>
        /// Holds the staff rows; the combo box is bound to its DefaultView.
        /// </summary>
        DataTable DT_staff;

        public frmLogin()
        {
            InitializeComponent();
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            init_data_staff();
        }

        private void frmLogin_Shown(object sender, EventArgs e)
        {
            // Binding preselects the first staff row, so the cursor goes straight to the password.
            textBox_password.Focus();
        }

        private void init_data_staff()
        {
            string sql = @"select ID AS staff_ID,name AS staff_Name
                             from CDS_staff
                            where company_ID=@company_id
                         order by bh";
            this.DT_staff = new DataTable();
            standard_sql.exeSqlCommon_Base(sql, ref this.DT_staff, new SqlParameter[] { new SqlParameter("@company_id", standard_data.company_ID) });

            // Display and value members are set before DataSource so the binding uses them
            // immediately.
            this.comboBox_staff.DisplayMember = "staff_Name";
            this.comboBox_staff.ValueMember = "staff_ID";
            this.comboBox_staff.DataSource = this.DT_staff.DefaultView;
        }

        //核对密码，成功时记下操作员
        public bool check_login(string staff_ID, string password)
        {
            string sql = @"select ID,supper_Flag from CDS_staff
                            where company_ID=@company_id and ID=@staff_id and password=@password";
            DataTable dt = new DataTable();
            standard_sql.exeSqlCommon_Base(sql, ref dt, new SqlParameter[] { new SqlParameter("@company_id", standard_data.company_ID)
                                                                           ,new SqlParameter("@staff_id", staff_ID)
                                                                           ,new SqlParameter("@password", password) });
            // A row is returned only when company, staff ID and password all match.
            if (dt.Rows.Count == 0) return false;

            standard_data.operator_ID = dt.Rows[0][dt.Columns.IndexOf("ID")].ToString();
            standard_data.supper_Flag = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("supper_Flag")]);
            // The only place LoginState becomes true.
            private_use_function.LoginState = true;
            return true;
        }

        private void button_login_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when the company has no staff, so the click does nothing.
            if (this.comboBox_staff.SelectedValue == null) return;

            if (check_login(this.comboBox_staff.SelectedValue.ToString(), this.textBox_password.Text))
            {
                this.Close();
            }
            else
            {
                MessageBox.Show("密码错误，请重新输入。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Selecting the old text lets the user retype the password at once.
                this.textBox_password.SelectAll();
                this.textBox_password.Focus();
            }
        }

        private void button_exit_Click(object sender, EventArgs e)
        {
            // An explicit false makes Program.start_login abort startup.
            private_use_function.LoginState = false;
            this.Close();
        }
    }
}
