namespace common
{
    partial class frmLogin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel_cmd = new System.Windows.Forms.Panel();
            this.button_exit = new System.Windows.Forms.Button();
            this.button_login = new System.Windows.Forms.Button();
            this.label_title = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBox_staff = new System.Windows.Forms.ComboBox();
            this.label_staffName = new System.Windows.Forms.Label();
            this.textBox_password = new System.Windows.Forms.TextBox();
            this.label_password = new System.Windows.Forms.Label();
            this.panel_cmd.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_cmd
            // 
            this.panel_cmd.BackColor = System.Drawing.Color.Gainsboro;
            this.panel_cmd.Controls.Add(this.button_exit);
            this.panel_cmd.Controls.Add(this.button_login);
            this.panel_cmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_cmd.Location = new System.Drawing.Point(0, 131);
            this.panel_cmd.Name = "panel_cmd";
            this.panel_cmd.Size = new System.Drawing.Size(502, 55);
            this.panel_cmd.TabIndex = 14;
            // 
            // button_exit
            // 
            this.button_exit.BackColor = System.Drawing.Color.White;
            this.button_exit.Location = new System.Drawing.Point(265, 9);
            this.button_exit.Name = "button_exit";
            this.button_exit.Size = new System.Drawing.Size(100, 36);
            this.button_exit.TabIndex = 7;
            this.button_exit.Text = "退出";
            this.button_exit.UseVisualStyleBackColor = false;
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
            // 
            // button_login
            // 
            this.button_login.BackColor = System.Drawing.Color.White;
            this.button_login.Location = new System.Drawing.Point(138, 10);
            this.button_login.Name = "button_login";
            this.button_login.Size = new System.Drawing.Size(100, 36);
            this.button_login.TabIndex = 6;
            this.button_login.Text = "登录";
            this.button_login.UseVisualStyleBackColor = false;
            this.button_login.Click += new System.EventHandler(this.button_login_Click);
            // 
            // label_title
            // 
            this.label_title.BackColor = System.Drawing.Color.White;
            this.label_title.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_title.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_title.Location = new System.Drawing.Point(0, 0);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(502, 49);
            this.label_title.TabIndex = 13;
            this.label_title.Text = "用户登录";
            this.label_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBox_password);
            this.panel1.Controls.Add(this.label_password);
            this.panel1.Controls.Add(this.comboBox_staff);
            this.panel1.Controls.Add(this.label_staffName);
            this.panel1.Location = new System.Drawing.Point(24, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(454, 77);
            this.panel1.TabIndex = 15;
            // 
            // comboBox_staff
            // 
            this.comboBox_staff.BackColor = System.Drawing.Color.White;
            this.comboBox_staff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_staff.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_staff.FormattingEnabled = true;
            this.comboBox_staff.Location = new System.Drawing.Point(80, 20);
            this.comboBox_staff.Name = "comboBox_staff";
            this.comboBox_staff.Size = new System.Drawing.Size(356, 23);
            this.comboBox_staff.TabIndex = 39;
            // 
            // label_staffName
            // 
            this.label_staffName.AutoSize = true;
            this.label_staffName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_staffName.Location = new System.Drawing.Point(19, 24);
            this.label_staffName.Name = "label_staffName";
            this.label_staffName.Size = new System.Drawing.Size(55, 15);
            this.label_staffName.TabIndex = 40;
            this.label_staffName.Text = "员工";
            // 
            // label_password
            // 
            this.label_password.AutoSize = true;
            this.label_password.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_password.Location = new System.Drawing.Point(19, 51);
            this.label_password.Name = "label_password";
            this.label_password.Size = new System.Drawing.Size(55, 15);
            this.label_password.TabIndex = 42;
            this.label_password.Text = "密码";
            // 
            // textBox_password
            // 
            this.textBox_password.Location = new System.Drawing.Point(80, 48);
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.PasswordChar = '*';
            this.textBox_password.Size = new System.Drawing.Size(356, 21);
            this.textBox_password.TabIndex = 41;
            // 
            // frmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 186);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel_cmd);
            this.Controls.Add(this.label_title);
            this.AcceptButton = this.button_login;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.Text = "用户登录";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.Shown += new System.EventHandler(this.frmLogin_Shown);
            this.panel_cmd.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel_cmd;
        private System.Windows.Forms.Button button_exit;
        private System.Windows.Forms.Button button_login;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox comboBox_staff;
        private System.Windows.Forms.Label label_staffName;
        private System.Windows.Forms.TextBox textBox_password;
        private System.Windows.Forms.Label label_password;
    }
}
