namespace common
{
    partial class frmLogin_company_Select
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
            this.button_select = new System.Windows.Forms.Button();
            this.label_title = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBox_company = new System.Windows.Forms.ComboBox();
            this.label_companyName = new System.Windows.Forms.Label();
            this.checkBox_default = new System.Windows.Forms.CheckBox();
            this.panel_cmd.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_cmd
            // 
            this.panel_cmd.BackColor = System.Drawing.Color.Gainsboro;
            this.panel_cmd.Controls.Add(this.button_exit);
            this.panel_cmd.Controls.Add(this.button_select);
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
            // button_select
            // 
            this.button_select.BackColor = System.Drawing.Color.White;
            this.button_select.Location = new System.Drawing.Point(138, 10);
            this.button_select.Name = "button_select";
            this.button_select.Size = new System.Drawing.Size(100, 36);
            this.button_select.TabIndex = 6;
            this.button_select.Text = "确定";
            this.button_select.UseVisualStyleBackColor = false;
            this.button_select.Click += new System.EventHandler(this.button_select_Click);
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
            this.label_title.Text = "公司选择";
            this.label_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBox_default);
            this.panel1.Controls.Add(this.comboBox_company);
            this.panel1.Controls.Add(this.label_companyName);
            this.panel1.Location = new System.Drawing.Point(24, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(454, 77);
            this.panel1.TabIndex = 15;
            // 
            // comboBox_company
            // 
            this.comboBox_company.BackColor = System.Drawing.Color.White;
            this.comboBox_company.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_company.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_company.FormattingEnabled = true;
            this.comboBox_company.Location = new System.Drawing.Point(80, 20);
            this.comboBox_company.Name = "comboBox_company";
            this.comboBox_company.Size = new System.Drawing.Size(356, 23);
            this.comboBox_company.TabIndex = 39;
            // 
            // label_companyName
            // 
            this.label_companyName.AutoSize = true;
            this.label_companyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_companyName.Location = new System.Drawing.Point(19, 24);
            this.label_companyName.Name = "label_companyName";
            this.label_companyName.Size = new System.Drawing.Size(55, 15);
            this.label_companyName.TabIndex = 40;
            this.label_companyName.Text = "公司名称";
            // 
            // checkBox_default
            // 
            this.checkBox_default.AutoSize = true;
            this.checkBox_default.Location = new System.Drawing.Point(80, 49);
            this.checkBox_default.Name = "checkBox_default";
            this.checkBox_default.Size = new System.Drawing.Size(48, 16);
            this.checkBox_default.TabIndex = 41;
            this.checkBox_default.Text = "默认";
            this.checkBox_default.UseVisualStyleBackColor = true;
            // 
            // frmLogin_company_Select
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 186);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel_cmd);
            this.Controls.Add(this.label_title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin_company_Select";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmLogin_company_Select_Load);
            this.Shown += new System.EventHandler(this.frmLogin_company_Select_Shown);
            this.panel_cmd.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel_cmd;
        private System.Windows.Forms.Button button_exit;
        private System.Windows.Forms.Button button_select;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox comboBox_company;
        private System.Windows.Forms.Label label_companyName;
        private System.Windows.Forms.CheckBox checkBox_default;
    }
}
