namespace common
{
    partial class frmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.button_form_cmd_min = new System.Windows.Forms.Button();
            this.panel_top = new System.Windows.Forms.Panel();
            this.label_bank_depart_staff = new System.Windows.Forms.Label();
            this.label_Authorize = new System.Windows.Forms.Label();
            this.button_Remote_Help = new System.Windows.Forms.Button();
            this.button_Operate_Help = new System.Windows.Forms.Button();
            this.label_ver = new System.Windows.Forms.Label();
            this.pictureBox_logo = new System.Windows.Forms.PictureBox();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.statusStrip_function = new System.Windows.Forms.StatusStrip();
            this.panel_bottom_right = new System.Windows.Forms.Panel();
            this.statusStrip_query = new System.Windows.Forms.StatusStrip();
            this.toolStripSplitButton_Print = new System.Windows.Forms.ToolStripSplitButton();
            this.ToolStripMenuItem_Print_No = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Print_Yes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel_Line_One = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSplitButton_goods_CX = new System.Windows.Forms.ToolStripSplitButton();
            this.ToolStripMenuItem_goods_CX_txm = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_goods_CX_zdy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_goods_CX_txm_zdy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_goods_CX_py = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_goods_CX_wb = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_goods_CX_py_wb = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_goods_CX_hh = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_goods_CX_spmc = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_goods_CX_sccj = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_goods_CX_tsm = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_bottom_right_desk = new System.Windows.Forms.Panel();
            this.panel_bottom_left_menu = new System.Windows.Forms.Panel();
            this.toolTip_main = new System.Windows.Forms.ToolTip(this.components);
            this.progressBar_main = new System.Windows.Forms.ProgressBar();
            this.toolStrip_menu = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton_power = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem_power_Lock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_power_Restart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_power_Line = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_power_Shutdown = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).BeginInit();
            this.panel_bottom.SuspendLayout();
            this.panel_bottom_right.SuspendLayout();
            this.statusStrip_query.SuspendLayout();
            this.toolStrip_menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_form_cmd_min
            // 
            this.button_form_cmd_min.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_form_cmd_min.FlatAppearance.BorderSize = 0;
            this.button_form_cmd_min.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_form_cmd_min.Font = new System.Drawing.Font("仿宋", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_form_cmd_min.Location = new System.Drawing.Point(1296, 0);
            this.button_form_cmd_min.Name = "button_form_cmd_min";
            this.button_form_cmd_min.Size = new System.Drawing.Size(70, 33);
            this.button_form_cmd_min.TabIndex = 3;
            this.button_form_cmd_min.Text = "-";
            this.button_form_cmd_min.UseVisualStyleBackColor = true;
            this.button_form_cmd_min.Click += new System.EventHandler(this.button_form_cmd_min_Click);
            this.button_form_cmd_min.Paint += new System.Windows.Forms.PaintEventHandler(this.button_form_cmd_min_Paint);
            // 
            // panel_top
            // 
            this.panel_top.Controls.Add(this.label_bank_depart_staff);
            this.panel_top.Controls.Add(this.label_Authorize);
            this.panel_top.Controls.Add(this.button_Remote_Help);
            this.panel_top.Controls.Add(this.button_Operate_Help);
            this.panel_top.Controls.Add(this.label_ver);
            this.panel_top.Controls.Add(this.pictureBox_logo);
            this.panel_top.Controls.Add(this.button_form_cmd_min);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(1366, 33);
            this.panel_top.TabIndex = 17;
            this.panel_top.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_top_Paint);
            // 
            // label_bank_depart_staff
            // 
            this.label_bank_depart_staff.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_bank_depart_staff.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_bank_depart_staff.ForeColor = System.Drawing.Color.DimGray;
            this.label_bank_depart_staff.Location = new System.Drawing.Point(273, 0);
            this.label_bank_depart_staff.Name = "label_bank_depart_staff";
            this.label_bank_depart_staff.Size = new System.Drawing.Size(823, 33);
            this.label_bank_depart_staff.TabIndex = 22;
            this.label_bank_depart_staff.Text = "员工名称";
            this.label_bank_depart_staff.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_bank_depart_staff.Click += new System.EventHandler(this.label_bank_depart_staff_Click);
            // 
            // label_Authorize
            // 
            this.label_Authorize.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_Authorize.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Authorize.ForeColor = System.Drawing.Color.DimGray;
            this.label_Authorize.Location = new System.Drawing.Point(191, 0);
            this.label_Authorize.Name = "label_Authorize";
            this.label_Authorize.Size = new System.Drawing.Size(82, 33);
            this.label_Authorize.TabIndex = 21;
            this.label_Authorize.Text = "授权状态";
            this.label_Authorize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_Remote_Help
            // 
            this.button_Remote_Help.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_Remote_Help.FlatAppearance.BorderSize = 0;
            this.button_Remote_Help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Remote_Help.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button_Remote_Help.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.button_Remote_Help.Location = new System.Drawing.Point(1122, 0);
            this.button_Remote_Help.Name = "button_Remote_Help";
            this.button_Remote_Help.Size = new System.Drawing.Size(87, 33);
            this.button_Remote_Help.TabIndex = 20;
            this.button_Remote_Help.Text = "远程协助";
            this.button_Remote_Help.UseVisualStyleBackColor = true;
            this.button_Remote_Help.Click += new System.EventHandler(this.button_Remote_Help_Click);
            // 
            // button_Operate_Help
            // 
            this.button_Operate_Help.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_Operate_Help.FlatAppearance.BorderSize = 0;
            this.button_Operate_Help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Operate_Help.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button_Operate_Help.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.button_Operate_Help.Location = new System.Drawing.Point(1209, 0);
            this.button_Operate_Help.Name = "button_Operate_Help";
            this.button_Operate_Help.Size = new System.Drawing.Size(87, 33);
            this.button_Operate_Help.TabIndex = 16;
            this.button_Operate_Help.Text = "操作帮助";
            this.button_Operate_Help.UseVisualStyleBackColor = true;
            this.button_Operate_Help.Click += new System.EventHandler(this.button_Operate_Help_Click);
            // 
            // label_ver
            // 
            this.label_ver.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_ver.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ver.ForeColor = System.Drawing.Color.DimGray;
            this.label_ver.Location = new System.Drawing.Point(127, 0);
            this.label_ver.Name = "label_ver";
            this.label_ver.Size = new System.Drawing.Size(64, 33);
            this.label_ver.TabIndex = 12;
            this.label_ver.Text = "ver";
            this.label_ver.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_ver.Paint += new System.Windows.Forms.PaintEventHandler(this.label_ver_Paint);
            // 
            // pictureBox_logo
            // 
            this.pictureBox_logo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_logo.BackgroundImage")));
            this.pictureBox_logo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_logo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox_logo.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_logo.Name = "pictureBox_logo";
            this.pictureBox_logo.Size = new System.Drawing.Size(127, 33);
            this.pictureBox_logo.TabIndex = 10;
            this.pictureBox_logo.TabStop = false;
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_bottom.Controls.Add(this.statusStrip_function);
            this.panel_bottom.Controls.Add(this.panel_bottom_right);
            this.panel_bottom.Controls.Add(this.panel_bottom_left_menu);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(0, 328);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(1366, 42);
            this.panel_bottom.TabIndex = 19;
            this.panel_bottom.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_bottom_Paint);
            // 
            // statusStrip_function
            // 
            this.statusStrip_function.AutoSize = false;
            this.statusStrip_function.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip_function.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusStrip_function.Location = new System.Drawing.Point(75, 0);
            this.statusStrip_function.Name = "statusStrip_function";
            this.statusStrip_function.Size = new System.Drawing.Size(895, 42);
            this.statusStrip_function.TabIndex = 56;
            this.statusStrip_function.Text = "statusStrip1";
            // 
            // panel_bottom_right
            // 
            this.panel_bottom_right.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel_bottom_right.BackColor = System.Drawing.Color.Transparent;
            this.panel_bottom_right.Controls.Add(this.statusStrip_query);
            this.panel_bottom_right.Controls.Add(this.panel_bottom_right_desk);
            this.panel_bottom_right.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_bottom_right.Location = new System.Drawing.Point(970, 0);
            this.panel_bottom_right.Name = "panel_bottom_right";
            this.panel_bottom_right.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.panel_bottom_right.Size = new System.Drawing.Size(396, 42);
            this.panel_bottom_right.TabIndex = 52;
            this.panel_bottom_right.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_right_Paint);
            // 
            // statusStrip_query
            // 
            this.statusStrip_query.AutoSize = false;
            this.statusStrip_query.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip_query.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusStrip_query.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton_Print,
            this.toolStripStatusLabel_Line_One,
            this.toolStripSplitButton_goods_CX});
            this.statusStrip_query.Location = new System.Drawing.Point(2, 0);
            this.statusStrip_query.Name = "statusStrip_query";
            this.statusStrip_query.Size = new System.Drawing.Size(331, 42);
            this.statusStrip_query.TabIndex = 45;
            // 
            // toolStripSplitButton_Print
            // 
            this.toolStripSplitButton_Print.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSplitButton_Print.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton_Print.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Print_No,
            this.ToolStripMenuItem_Print_Yes});
            this.toolStripSplitButton_Print.ForeColor = System.Drawing.Color.MediumBlue;
            this.toolStripSplitButton_Print.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton_Print.Image")));
            this.toolStripSplitButton_Print.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSplitButton_Print.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton_Print.Name = "toolStripSplitButton_Print";
            this.toolStripSplitButton_Print.Size = new System.Drawing.Size(72, 40);
            this.toolStripSplitButton_Print.Text = "单据打印";
            // 
            // ToolStripMenuItem_Print_No
            // 
            this.ToolStripMenuItem_Print_No.Name = "ToolStripMenuItem_Print_No";
            this.ToolStripMenuItem_Print_No.Size = new System.Drawing.Size(88, 22);
            this.ToolStripMenuItem_Print_No.Text = "否";
            // 
            // ToolStripMenuItem_Print_Yes
            // 
            this.ToolStripMenuItem_Print_Yes.Checked = true;
            this.ToolStripMenuItem_Print_Yes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToolStripMenuItem_Print_Yes.Name = "ToolStripMenuItem_Print_Yes";
            this.ToolStripMenuItem_Print_Yes.Size = new System.Drawing.Size(88, 22);
            this.ToolStripMenuItem_Print_Yes.Text = "是";
            // 
            // toolStripStatusLabel_Line_One
            // 
            this.toolStripStatusLabel_Line_One.Name = "toolStripStatusLabel_Line_One";
            this.toolStripStatusLabel_Line_One.Size = new System.Drawing.Size(15, 37);
            this.toolStripStatusLabel_Line_One.Text = " |";
            // 
            // toolStripSplitButton_goods_CX
            // 
            this.toolStripSplitButton_goods_CX.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSplitButton_goods_CX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton_goods_CX.DoubleClickEnabled = true;
            this.toolStripSplitButton_goods_CX.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_goods_CX_txm,
            this.ToolStripMenuItem_goods_CX_zdy,
            this.ToolStripMenuItem_goods_CX_txm_zdy,
            this.ToolStripMenuItem_goods_CX_py,
            this.ToolStripMenuItem_goods_CX_wb,
            this.ToolStripMenuItem_goods_CX_py_wb,
            this.ToolStripMenuItem_goods_CX_hh,
            this.ToolStripMenuItem_goods_CX_spmc,
            this.ToolStripMenuItem_goods_CX_sccj,
            this.ToolStripMenuItem_goods_CX_tsm});
            this.toolStripSplitButton_goods_CX.ForeColor = System.Drawing.Color.Maroon;
            this.toolStripSplitButton_goods_CX.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton_goods_CX.Image")));
            this.toolStripSplitButton_goods_CX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton_goods_CX.Name = "toolStripSplitButton_goods_CX";
            this.toolStripSplitButton_goods_CX.Size = new System.Drawing.Size(72, 40);
            this.toolStripSplitButton_goods_CX.Text = "查询方式";
            this.toolStripSplitButton_goods_CX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolStripMenuItem_goods_CX_txm
            // 
            this.ToolStripMenuItem_goods_CX_txm.Name = "ToolStripMenuItem_goods_CX_txm";
            this.ToolStripMenuItem_goods_CX_txm.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItem_goods_CX_txm.Text = "条形码";
            // 
            // ToolStripMenuItem_goods_CX_zdy
            // 
            this.ToolStripMenuItem_goods_CX_zdy.Name = "ToolStripMenuItem_goods_CX_zdy";
            this.ToolStripMenuItem_goods_CX_zdy.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItem_goods_CX_zdy.Text = "自编码";
            // 
            // ToolStripMenuItem_goods_CX_txm_zdy
            // 
            this.ToolStripMenuItem_goods_CX_txm_zdy.Name = "ToolStripMenuItem_goods_CX_txm_zdy";
            this.ToolStripMenuItem_goods_CX_txm_zdy.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItem_goods_CX_txm_zdy.Text = "条形码+自编码";
            // 
            // ToolStripMenuItem_goods_CX_py
            // 
            this.ToolStripMenuItem_goods_CX_py.Name = "ToolStripMenuItem_goods_CX_py";
            this.ToolStripMenuItem_goods_CX_py.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItem_goods_CX_py.Text = "拼音";
            // 
            // ToolStripMenuItem_goods_CX_wb
            // 
            this.ToolStripMenuItem_goods_CX_wb.Name = "ToolStripMenuItem_goods_CX_wb";
            this.ToolStripMenuItem_goods_CX_wb.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItem_goods_CX_wb.Text = "五笔";
            // 
            // ToolStripMenuItem_goods_CX_py_wb
            // 
            this.ToolStripMenuItem_goods_CX_py_wb.Name = "ToolStripMenuItem_goods_CX_py_wb";
            this.ToolStripMenuItem_goods_CX_py_wb.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItem_goods_CX_py_wb.Text = "拼音+五笔";
            // 
            // ToolStripMenuItem_goods_CX_hh
            // 
            this.ToolStripMenuItem_goods_CX_hh.Name = "ToolStripMenuItem_goods_CX_hh";
            this.ToolStripMenuItem_goods_CX_hh.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItem_goods_CX_hh.Text = "货号";
            // 
            // ToolStripMenuItem_goods_CX_spmc
            // 
            this.ToolStripMenuItem_goods_CX_spmc.Name = "ToolStripMenuItem_goods_CX_spmc";
            this.ToolStripMenuItem_goods_CX_spmc.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItem_goods_CX_spmc.Text = "商品名称";
            // 
            // ToolStripMenuItem_goods_CX_sccj
            // 
            this.ToolStripMenuItem_goods_CX_sccj.Name = "ToolStripMenuItem_goods_CX_sccj";
            this.ToolStripMenuItem_goods_CX_sccj.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItem_goods_CX_sccj.Text = "生产厂家";
            // 
            // ToolStripMenuItem_goods_CX_tsm
            // 
            this.ToolStripMenuItem_goods_CX_tsm.Name = "ToolStripMenuItem_goods_CX_tsm";
            this.ToolStripMenuItem_goods_CX_tsm.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItem_goods_CX_tsm.Text = "特色码";
            // 
            // panel_bottom_right_desk
            // 
            this.panel_bottom_right_desk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_bottom_right_desk.BackgroundImage")));
            this.panel_bottom_right_desk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel_bottom_right_desk.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_bottom_right_desk.Location = new System.Drawing.Point(333, 0);
            this.panel_bottom_right_desk.Name = "panel_bottom_right_desk";
            this.panel_bottom_right_desk.Size = new System.Drawing.Size(63, 42);
            this.panel_bottom_right_desk.TabIndex = 2;
            this.panel_bottom_right_desk.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_bottom_right_desk_Paint);
            // 
            // panel_bottom_left_menu
            // 
            this.panel_bottom_left_menu.BackColor = System.Drawing.Color.Transparent;
            this.panel_bottom_left_menu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_bottom_left_menu.BackgroundImage")));
            this.panel_bottom_left_menu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel_bottom_left_menu.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_bottom_left_menu.Location = new System.Drawing.Point(0, 0);
            this.panel_bottom_left_menu.Name = "panel_bottom_left_menu";
            this.panel_bottom_left_menu.Size = new System.Drawing.Size(75, 42);
            this.panel_bottom_left_menu.TabIndex = 50;
            this.panel_bottom_left_menu.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_bottom_left_menu_Paint);
            // 
            // progressBar_main
            // 
            this.progressBar_main.Location = new System.Drawing.Point(12, 39);
            this.progressBar_main.Name = "progressBar_main";
            this.progressBar_main.Size = new System.Drawing.Size(386, 23);
            this.progressBar_main.TabIndex = 14;
            // 
            // toolStrip_menu
            // 
            this.toolStrip_menu.AllowMerge = false;
            this.toolStrip_menu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.toolStrip_menu.AutoSize = false;
            this.toolStrip_menu.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip_menu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton_power});
            this.toolStrip_menu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip_menu.Location = new System.Drawing.Point(45, 149);
            this.toolStrip_menu.Name = "toolStrip_menu";
            this.toolStrip_menu.ShowItemToolTips = false;
            this.toolStrip_menu.Size = new System.Drawing.Size(271, 176);
            this.toolStrip_menu.TabIndex = 23;
            this.toolStrip_menu.Text = "toolStrip1";
            // 
            // toolStripDropDownButton_power
            // 
            this.toolStripDropDownButton_power.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripDropDownButton_power.AutoSize = false;
            this.toolStripDropDownButton_power.AutoToolTip = false;
            this.toolStripDropDownButton_power.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton_power.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_power_Lock,
            this.toolStripMenuItem_power_Restart,
            this.toolStripSeparator_power_Line,
            this.toolStripMenuItem_power_Shutdown});
            this.toolStripDropDownButton_power.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton_power.Image")));
            this.toolStripDropDownButton_power.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton_power.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton_power.Name = "toolStripDropDownButton_power";
            this.toolStripDropDownButton_power.Size = new System.Drawing.Size(170, 50);
            this.toolStripDropDownButton_power.Text = "toolStripDropDownButton1";
            // 
            // toolStripMenuItem_power_Lock
            // 
            this.toolStripMenuItem_power_Lock.Name = "toolStripMenuItem_power_Lock";
            this.toolStripMenuItem_power_Lock.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem_power_Lock.Text = "锁屏";
            this.toolStripMenuItem_power_Lock.Click += new System.EventHandler(this.toolStripMenuItem_power_Lock_Click);
            // 
            // toolStripMenuItem_power_Restart
            // 
            this.toolStripMenuItem_power_Restart.Name = "toolStripMenuItem_power_Restart";
            this.toolStripMenuItem_power_Restart.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem_power_Restart.Text = "重启";
            this.toolStripMenuItem_power_Restart.Click += new System.EventHandler(this.toolStripMenuItem_power_ReStart_Click);
            // 
            // toolStripSeparator_power_Line
            // 
            this.toolStripSeparator_power_Line.Name = "toolStripSeparator_power_Line";
            this.toolStripSeparator_power_Line.Size = new System.Drawing.Size(97, 6);
            // 
            // toolStripMenuItem_power_Shutdown
            // 
            this.toolStripMenuItem_power_Shutdown.Name = "toolStripMenuItem_power_Shutdown";
            this.toolStripMenuItem_power_Shutdown.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem_power_Shutdown.Text = "关闭";
            this.toolStripMenuItem_power_Shutdown.Click += new System.EventHandler(this.toolStripMenuItem_power_ShutDown_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1366, 370);
            this.ControlBox = false;
            this.Controls.Add(this.toolStrip_menu);
            this.Controls.Add(this.progressBar_main);
            this.Controls.Add(this.panel_bottom);
            this.Controls.Add(this.panel_top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "frmMain";
            this.Text = "医 • 平台";
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.panel_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).EndInit();
            this.panel_bottom.ResumeLayout(false);
            this.panel_bottom_right.ResumeLayout(false);
            this.statusStrip_query.ResumeLayout(false);
            this.statusStrip_query.PerformLayout();
            this.toolStrip_menu.ResumeLayout(false);
            this.toolStrip_menu.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button button_form_cmd_min;
        private System.Windows.Forms.Panel panel_top;
        private System.Windows.Forms.Panel panel_bottom;
        private System.Windows.Forms.ToolTip toolTip_main;
        private System.Windows.Forms.Label label_ver;
        private System.Windows.Forms.PictureBox pictureBox_logo;
        private System.Windows.Forms.Panel panel_bottom_left_menu;
        private System.Windows.Forms.Panel panel_bottom_right;
        public System.Windows.Forms.StatusStrip statusStrip_function;
        private System.Windows.Forms.Panel panel_bottom_right_desk;
        public System.Windows.Forms.StatusStrip statusStrip_query;
        public System.Windows.Forms.ToolStripSplitButton toolStripSplitButton_Print;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Print_No;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Print_Yes;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Line_One;
        public System.Windows.Forms.ToolStripSplitButton toolStripSplitButton_goods_CX;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_goods_CX_txm;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_goods_CX_zdy;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_goods_CX_txm_zdy;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_goods_CX_py;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_goods_CX_wb;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_goods_CX_py_wb;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_goods_CX_hh;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_goods_CX_spmc;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_goods_CX_sccj;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_goods_CX_tsm;
        private System.Windows.Forms.ProgressBar progressBar_main;
        private System.Windows.Forms.Button button_Operate_Help;
        private System.Windows.Forms.ToolStrip toolStrip_menu;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_power;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_power_Lock;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_power_Restart;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_power_Line;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_power_Shutdown;
        private System.Windows.Forms.Button button_Remote_Help;
        private System.Windows.Forms.Label label_Authorize;
        private System.Windows.Forms.Label label_bank_depart_staff;
    }
}
