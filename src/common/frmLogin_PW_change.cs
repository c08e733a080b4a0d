/*
 * Lets the signed-in operator change their password in a fixed-size dialog with two masked boxes.
 * The Yes button, which the Enter key also triggers, passes both texts to change_password. That
 * method first looks up the operator's CDS_staff row with the old password and writes the new one
 * only if the row is found. On success the dialog says so and closes; otherwise it warns and stays
 * open for another try. The operator is taken from standard_data.operator_ID, which must already
 * be set when the button is pressed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace common
{
    //修改密码：核对原密码后保存新密码
    public class frmLogin_PW_change : Form
    {
        TextBox textBox_old = new TextBox();
        TextBox textBox_new = new TextBox();

        public frmLogin_PW_change()
        {
            Text = "修改密码";
            ClientSize = new Size(320, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;

            // Rows are 35 pixels apart, and add_row puts each label 3 pixels below its box's top
            // so the two texts line up.
            add_row("原密码", textBox_old, 20);
            add_row("新密码", textBox_new, 55);
            Button button_Yes = new Button { Text = "确定", Location = new Point(120, 90), Size = new Size(80, 28) };
            button_Yes.Click += button_Yes_Click;
            Controls.Add(button_Yes);
            AcceptButton = button_Yes;
        }

        void add_row(string text, TextBox box, int top)
        {
            Controls.Add(new Label { Text = text, Location = new Point(20, top + 3), AutoSize = true });
            box.PasswordChar = '*';
            box.Location = new Point(90, top);
            box.Width = 200;
            Controls.Add(box);
        }

        //原密码正确时保存新密码
        public bool change_password(string old_password, string new_password)
        {
            // Both statements below take this same array; the update refers only to @new_password
            // and @staff_id.
            SqlParameter[] ps = new SqlParameter[] { new SqlParameter("@staff_id", standard_data.operator_ID)
                                                    ,new SqlParameter("@old_password", old_password)
                                                    ,new SqlParameter("@new_password", new_password) };
            DataTable dt = new DataTable();
            standard_sql.exeSqlCommon_Base("select ID from CDS_staff where ID=@staff_id and password=@old_password", ref dt, ps);
            // No row means the old password did not match, or the query failed, since
            // exeSqlCommon_Base then clears the table and shows the error; either way nothing is
            // updated.
            if (dt.Rows.Count == 0) return false;

            // The update's outcome is not read back: a database error is shown by
            // exeSqlCommon_Base, and the method returns true once the old password matched.
            standard_sql.exeSqlCommon_Base("update CDS_staff set password=@new_password where ID=@staff_id", ref dt, ps);
            return true;
        }

        private void button_Yes_Click(object sender, EventArgs e)
        {
            if (change_password(textBox_old.Text, textBox_new.Text))
            {
                MessageBox.Show("密码已修改。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            else
            {
                MessageBox.Show("原密码错误。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
