namespace common
{
    partial class frmReg_code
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
            label1 = new System.Windows.Forms.Label();
            panel_cmd = new System.Windows.Forms.Panel();
            button_cancel = new System.Windows.Forms.Button();
            button_Yes = new System.Windows.Forms.Button();
            textBox_code = new System.Windows.Forms.TextBox();
            panel_cmd.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.White;
            label1.Dock = System.Windows.Forms.DockStyle.Top;
            label1.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(376, 46);
            label1.TabIndex = 0;
            label1.Text = "安装注册码";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_cmd
            // 
            panel_cmd.BackColor = System.Drawing.Color.Gainsboro;
            panel_cmd.Controls.Add(button_cancel);
            panel_cmd.Controls.Add(button_Yes);
            panel_cmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel_cmd.Location = new System.Drawing.Point(0, 112);
            panel_cmd.Name = "panel_cmd";
            panel_cmd.Size = new System.Drawing.Size(376, 46);
            panel_cmd.TabIndex = 1;
            // 
            // button_cancel
            // 
            button_cancel.Location = new System.Drawing.Point(195, 7);
            button_cancel.Name = "button_cancel";
            button_cancel.Size = new System.Drawing.Size(90, 32);
            button_cancel.TabIndex = 1;
            button_cancel.Text = "取消";
            button_cancel.UseVisualStyleBackColor = true;
            button_cancel.Click += button_cancel_Click;
            // 
            // button_Yes
            // 
            button_Yes.Location = new System.Drawing.Point(91, 7);
            button_Yes.Name = "button_Yes";
            button_Yes.Size = new System.Drawing.Size(90, 32);
            button_Yes.TabIndex = 0;
            button_Yes.Text = "确定";
            button_Yes.UseVisualStyleBackColor = true;
            button_Yes.Click += button_Yes_Click;
            // 
            // textBox_code
            // 
            textBox_code.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            textBox_code.Location = new System.Drawing.Point(75, 64);
            textBox_code.Name = "textBox_code";
            textBox_code.Size = new System.Drawing.Size(226, 30);
            textBox_code.TabIndex = 2;
            textBox_code.KeyPress += textBox_code_KeyPress;
            textBox_code.MouseDown += textBox_code_MouseDown;
            // 
            // frmReg_code
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.WhiteSmoke;
            ClientSize = new System.Drawing.Size(376, 158);
            Controls.Add(textBox_code);
            Controls.Add(panel_cmd);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmReg_code";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Load += frmReg_code_Load;
            Shown += frmReg_code_Shown;
            KeyDown += frmReg_code_KeyDown;
            KeyUp += frmReg_code_KeyUp;
            panel_cmd.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel_cmd;
        private System.Windows.Forms.Button button_Yes;
        private System.Windows.Forms.TextBox textBox_code;
        private System.Windows.Forms.Button button_cancel;
    }
}
