namespace common
{
    partial class frmDown_file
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
            progressBar_main = new System.Windows.Forms.ProgressBar();
            label_percent = new System.Windows.Forms.Label();
            label_file_count = new System.Windows.Forms.Label();
            label_title = new System.Windows.Forms.Label();
            panel_state = new System.Windows.Forms.Panel();
            label_message = new System.Windows.Forms.Label();
            label_rate = new System.Windows.Forms.Label();
            panel_state.SuspendLayout();
            SuspendLayout();
            // 
            // progressBar_main
            // 
            progressBar_main.Location = new System.Drawing.Point(70, 79);
            progressBar_main.Name = "progressBar_main";
            progressBar_main.Size = new System.Drawing.Size(445, 23);
            progressBar_main.TabIndex = 0;
            // 
            // label_percent
            // 
            label_percent.AutoSize = true;
            label_percent.Location = new System.Drawing.Point(70, 63);
            label_percent.Name = "label_percent";
            label_percent.Size = new System.Drawing.Size(47, 12);
            label_percent.TabIndex = 1;
            label_percent.Text = "percent";
            // 
            // label_file_count
            // 
            label_file_count.AutoSize = true;
            label_file_count.Location = new System.Drawing.Point(70, 106);
            label_file_count.Name = "label_file_count";
            label_file_count.Size = new System.Drawing.Size(53, 12);
            label_file_count.TabIndex = 2;
            label_file_count.Text = "文件名称";
            // 
            // label_title
            // 
            label_title.BackColor = System.Drawing.Color.White;
            label_title.Dock = System.Windows.Forms.DockStyle.Top;
            label_title.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            label_title.Location = new System.Drawing.Point(0, 0);
            label_title.Name = "label_title";
            label_title.Size = new System.Drawing.Size(585, 38);
            label_title.TabIndex = 3;
            label_title.Text = "下载文件";
            label_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_state
            // 
            panel_state.Controls.Add(label_message);
            panel_state.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel_state.Location = new System.Drawing.Point(0, 136);
            panel_state.Name = "panel_state";
            panel_state.Size = new System.Drawing.Size(585, 30);
            panel_state.TabIndex = 4;
            // 
            // label_message
            // 
            label_message.AutoSize = true;
            label_message.Location = new System.Drawing.Point(68, 9);
            label_message.Name = "label_message";
            label_message.Size = new System.Drawing.Size(47, 12);
            label_message.TabIndex = 3;
            label_message.Text = "提示...";
            // 
            // label_rate
            // 
            label_rate.AutoSize = true;
            label_rate.Location = new System.Drawing.Point(453, 63);
            label_rate.Name = "label_rate";
            label_rate.Size = new System.Drawing.Size(47, 12);
            label_rate.TabIndex = 5;
            label_rate.Text = "percent";
            // 
            // frmDown_file
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.WhiteSmoke;
            ClientSize = new System.Drawing.Size(585, 166);
            Controls.Add(label_rate);
            Controls.Add(panel_state);
            Controls.Add(label_title);
            Controls.Add(label_file_count);
            Controls.Add(label_percent);
            Controls.Add(progressBar_main);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDown_file";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Load += frmDown_file_Load;
            panel_state.ResumeLayout(false);
            panel_state.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.ProgressBar progressBar_main;
        private System.Windows.Forms.Label label_percent;
        private System.Windows.Forms.Label label_file_count;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Panel panel_state;
        private System.Windows.Forms.Label label_message;
        private System.Windows.Forms.Label label_rate;

        #endregion
    }
}
