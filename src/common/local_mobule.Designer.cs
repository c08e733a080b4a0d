namespace common
{
    partial class local_mobule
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(local_mobule));
            this.label_cmd_Name = new System.Windows.Forms.Label();
            this.contextMenuStrip_main = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_update = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip_main = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox_cmd = new System.Windows.Forms.PictureBox();
            this.label_ver = new System.Windows.Forms.Label();
            this.toolStripTextBox_name = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator_Line10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTextBox_ver = new System.Windows.Forms.ToolStripTextBox();
            this.contextMenuStrip_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_cmd)).BeginInit();
            this.SuspendLayout();
            // 
            // label_cmd_Name
            // 
            this.label_cmd_Name.BackColor = System.Drawing.Color.Transparent;
            this.label_cmd_Name.ContextMenuStrip = this.contextMenuStrip_main;
            this.label_cmd_Name.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label_cmd_Name.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_cmd_Name.Location = new System.Drawing.Point(0, 114);
            this.label_cmd_Name.Name = "label_cmd_Name";
            this.label_cmd_Name.Size = new System.Drawing.Size(110, 34);
            this.label_cmd_Name.TabIndex = 1;
            this.label_cmd_Name.Text = "功能名称";
            this.label_cmd_Name.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label_cmd_Name.Click += new System.EventHandler(this.label_cmd_Name_Click);
            this.label_cmd_Name.MouseEnter += new System.EventHandler(this.label_cmd_Name_MouseEnter);
            this.label_cmd_Name.MouseLeave += new System.EventHandler(this.label_cmd_Name_MouseLeave);
            // 
            // contextMenuStrip_main
            // 
            this.contextMenuStrip_main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox_name,
            this.toolStripSeparator_Line10,
            this.toolStripTextBox_ver,
            this.toolStripMenuItem_update});
            this.contextMenuStrip_main.Name = "contextMenuStrip_main";
            this.contextMenuStrip_main.Size = new System.Drawing.Size(181, 95);
            this.contextMenuStrip_main.Text = "阿斯顿发斯蒂芬";
            this.contextMenuStrip_main.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_main_Opening);
            // 
            // toolStripMenuItem_update
            // 
            this.toolStripMenuItem_update.Name = "toolStripMenuItem_update";
            this.toolStripMenuItem_update.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_update.Text = "升级模块";
            this.toolStripMenuItem_update.Click += new System.EventHandler(this.toolStripMenuItem_update_Click);
            // 
            // pictureBox_cmd
            // 
            this.pictureBox_cmd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_cmd.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_cmd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_cmd.BackgroundImage")));
            this.pictureBox_cmd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_cmd.ContextMenuStrip = this.contextMenuStrip_main;
            this.pictureBox_cmd.Location = new System.Drawing.Point(15, 22);
            this.pictureBox_cmd.Name = "pictureBox_cmd";
            this.pictureBox_cmd.Size = new System.Drawing.Size(80, 84);
            this.pictureBox_cmd.TabIndex = 4;
            this.pictureBox_cmd.TabStop = false;
            this.pictureBox_cmd.Click += new System.EventHandler(this.pictureBox_cmd_Click);
            this.pictureBox_cmd.MouseEnter += new System.EventHandler(this.pictureBox_cmd_MouseEnter);
            this.pictureBox_cmd.MouseLeave += new System.EventHandler(this.pictureBox_cmd_MouseLeave);
            // 
            // label_ver
            // 
            this.label_ver.AutoSize = true;
            this.label_ver.Location = new System.Drawing.Point(37, 7);
            this.label_ver.Name = "label_ver";
            this.label_ver.Size = new System.Drawing.Size(41, 12);
            this.label_ver.TabIndex = 5;
            this.label_ver.Text = "label1";
            // 
            // toolStripTextBox_name
            // 
            this.toolStripTextBox_name.AutoSize = false;
            this.toolStripTextBox_name.BackColor = System.Drawing.Color.White;
            this.toolStripTextBox_name.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toolStripTextBox_name.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripTextBox_name.ForeColor = System.Drawing.Color.DarkGreen;
            this.toolStripTextBox_name.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.toolStripTextBox_name.Name = "toolStripTextBox_name";
            this.toolStripTextBox_name.ReadOnly = true;
            this.toolStripTextBox_name.Size = new System.Drawing.Size(100, 21);
            this.toolStripTextBox_name.Text = "模块名称";
            // 
            // toolStripSeparator_Line10
            // 
            this.toolStripSeparator_Line10.Name = "toolStripSeparator_Line10";
            this.toolStripSeparator_Line10.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripTextBox_ver
            // 
            this.toolStripTextBox_ver.BackColor = System.Drawing.Color.White;
            this.toolStripTextBox_ver.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toolStripTextBox_ver.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripTextBox_ver.ForeColor = System.Drawing.Color.Black;
            this.toolStripTextBox_ver.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.toolStripTextBox_ver.Name = "toolStripTextBox_ver";
            this.toolStripTextBox_ver.ReadOnly = true;
            this.toolStripTextBox_ver.Size = new System.Drawing.Size(100, 16);
            this.toolStripTextBox_ver.Text = "版本";
            // 
            // local_mobule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MintCream;
            this.ContextMenuStrip = this.contextMenuStrip_main;
            this.Controls.Add(this.label_ver);
            this.Controls.Add(this.pictureBox_cmd);
            this.Controls.Add(this.label_cmd_Name);
            this.Name = "local_mobule";
            this.Size = new System.Drawing.Size(110, 148);
            this.Load += new System.EventHandler(this.local_mobule_Load);
            this.Click += new System.EventHandler(this.local_mobule_Click);
            this.contextMenuStrip_main.ResumeLayout(false);
            this.contextMenuStrip_main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_cmd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label label_cmd_Name;
        private System.Windows.Forms.ToolTip toolTip_main;
        public System.Windows.Forms.PictureBox pictureBox_cmd;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_main;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_update;
        public System.Windows.Forms.Label label_ver;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_name;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Line10;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_ver;
    }
}
