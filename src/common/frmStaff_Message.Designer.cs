namespace common
{
    partial class frmStaff_Message
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStaff_Message));
            button_save = new System.Windows.Forms.Button();
            pictureBox_main = new System.Windows.Forms.PictureBox();
            label_staff_name = new System.Windows.Forms.Label();
            label_bank = new System.Windows.Forms.Label();
            textBox_bz = new System.Windows.Forms.TextBox();
            button_close = new System.Windows.Forms.Button();
            button_changePW = new System.Windows.Forms.Button();
            comboBox_ePT_skinTheme = new System.Windows.Forms.ComboBox();
            label11 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)pictureBox_main).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // button_save
            // 
            button_save.Location = new System.Drawing.Point(302, 206);
            button_save.Name = "button_save";
            button_save.Size = new System.Drawing.Size(86, 35);
            button_save.TabIndex = 9;
            button_save.Text = "保存";
            button_save.UseVisualStyleBackColor = true;
            button_save.Click += button_save_Click;
            // 
            // pictureBox_main
            // 
            pictureBox_main.BackgroundImage = (System.Drawing.Image)resources.GetObject("pictureBox_main.BackgroundImage");
            pictureBox_main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            pictureBox_main.Location = new System.Drawing.Point(406, 18);
            pictureBox_main.Name = "pictureBox_main";
            pictureBox_main.Size = new System.Drawing.Size(80, 80);
            pictureBox_main.TabIndex = 7;
            pictureBox_main.TabStop = false;
            pictureBox_main.Click += pictureBox_main_Click;
            // 
            // label_staff_name
            // 
            label_staff_name.AutoSize = true;
            label_staff_name.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            label_staff_name.Location = new System.Drawing.Point(69, 52);
            label_staff_name.Name = "label_staff_name";
            label_staff_name.Size = new System.Drawing.Size(52, 27);
            label_staff_name.TabIndex = 6;
            label_staff_name.Text = "姓名";
            // 
            // label_bank
            // 
            label_bank.AutoSize = true;
            label_bank.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            label_bank.Location = new System.Drawing.Point(68, 19);
            label_bank.Name = "label_bank";
            label_bank.Size = new System.Drawing.Size(61, 17);
            label_bank.TabIndex = 5;
            label_bank.Text = "机构-部门";
            // 
            // textBox_bz
            // 
            textBox_bz.Location = new System.Drawing.Point(70, 128);
            textBox_bz.Multiline = true;
            textBox_bz.Name = "textBox_bz";
            textBox_bz.Size = new System.Drawing.Size(416, 72);
            textBox_bz.TabIndex = 11;
            // 
            // button_close
            // 
            button_close.Location = new System.Drawing.Point(400, 206);
            button_close.Name = "button_close";
            button_close.Size = new System.Drawing.Size(86, 35);
            button_close.TabIndex = 12;
            button_close.Text = "关闭";
            button_close.UseVisualStyleBackColor = true;
            button_close.Click += button_close_Click;
            // 
            // button_changePW
            // 
            button_changePW.Location = new System.Drawing.Point(70, 206);
            button_changePW.Name = "button_changePW";
            button_changePW.Size = new System.Drawing.Size(112, 35);
            button_changePW.TabIndex = 13;
            button_changePW.Text = "修改密码";
            button_changePW.UseVisualStyleBackColor = true;
            button_changePW.Click += button_changePW_Click;
            // 
            // comboBox_ePT_skinTheme
            // 
            comboBox_ePT_skinTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox_ePT_skinTheme.FormattingEnabled = true;
            comboBox_ePT_skinTheme.Location = new System.Drawing.Point(127, 102);
            comboBox_ePT_skinTheme.Name = "comboBox_ePT_skinTheme";
            comboBox_ePT_skinTheme.Size = new System.Drawing.Size(171, 20);
            comboBox_ePT_skinTheme.TabIndex = 61;
            comboBox_ePT_skinTheme.SelectedIndexChanged += comboBox_ePT_skinTheme_SelectedIndexChanged;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(68, 105);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(53, 12);
            label11.TabIndex = 60;
            label11.Text = "平台肤色";
            // 
            // panel1
            // 
            panel1.Controls.Add(label_bank);
            panel1.Controls.Add(comboBox_ePT_skinTheme);
            panel1.Controls.Add(label_staff_name);
            panel1.Controls.Add(label11);
            panel1.Controls.Add(button_save);
            panel1.Controls.Add(button_changePW);
            panel1.Controls.Add(textBox_bz);
            panel1.Controls.Add(pictureBox_main);
            panel1.Controls.Add(button_close);
            panel1.Location = new System.Drawing.Point(17, 10);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(555, 253);
            panel1.TabIndex = 62;
            // 
            // frmStaff_Message
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(589, 273);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmStaff_Message";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Load += frmStaff_Message_Load;
            ((System.ComponentModel.ISupportInitialize)pictureBox_main).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.PictureBox pictureBox_main;
        private System.Windows.Forms.Label label_staff_name;
        private System.Windows.Forms.Label label_bank;
        private System.Windows.Forms.TextBox textBox_bz;
        private System.Windows.Forms.Button button_close;
        private System.Windows.Forms.Button button_changePW;
        private System.Windows.Forms.ComboBox comboBox_ePT_skinTheme;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel1;
    }
}
