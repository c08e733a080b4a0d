/*
 * Shows a borderless 800×20 block progress bar that advances one step on each 20 ms timer tick
 * while the form is open. Its Maximum comes from standard_data.Computer_loading_wait_value. When
 * the form closes, the timer stops and the tick count, capped at 100, is written to
 * loading_wait_value in CDS_company_Client for the row of standard_data.Computer_ID.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace common
{
    public partial class frmLoading : Form
    {
        #region 变量区
        private private_loading progressBar;
        private Timer timer;
        /// <summary>
        /// Counts timer ticks; at 20 ms a tick, 50 ticks are about one second.
        /// </summary>
        private int progressValue = 0;// 进度条初始值
        #endregion

        #region 窗口初始化加载
        public frmLoading()
        {
            InitializeComponent();

            this.FormBorderStyle = FormBorderStyle.None;
            this.Width = 800;
            this.Height = 20;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private void frmLoading_Load(object sender, EventArgs e)
        {
            progressBar = new private_loading
            {
                Dock = DockStyle.Fill,
                BlockCount = 20, // 每个进度条数量
                BlockSpacing = 2, // 进度条间距
                GradientStartColor = Color.LightGreen, // 渐变起始颜色
                GradientEndColor = Color.DarkGreen, // 渐变结束颜色
                EmptyBlockColor = Color.LightGray, // 没有进度条的颜色
                Maximum = standard_data.Computer_loading_wait_value, // 最大值
                Value = 0
            };
            this.Controls.Add(progressBar);

            // 使用定时器更新进度条
            timer = new Timer();
            // This is the Windows Forms timer, so Tick runs on the UI thread and may set the
            // control's Value directly.
            timer.Interval = 20;
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // 模拟加载过程
            progressValue++;
            progressBar.Value = progressValue;
        }

        private async void frmLoading_FormClosed(object sender, FormClosedEventArgs e) // 记录其时间
        {
            // Stopping first keeps any further tick from changing progressValue while it is being
            // stored.
            timer?.Stop();
            // 记录加载等待时间, 只记录启动窗口时的等待时间
            await Task.Run(() => 
            {
                // The stored value is capped, e.g. about three seconds open gives roughly 150
                // ticks, and 100 is written.
                if (progressValue > 100) progressValue = 100;
                string sql = "update CDS_company_Client set loading_wait_value=" + progressValue + " where id=" + standard_data.Computer_ID;
                standard_sql.exeSqlCommon_Base(sql);
            });
        } 
        #endregion
    }
}
