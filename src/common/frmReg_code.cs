/*
 * Dialog for typing a numeric code into a masked text box. Holding any modifier key together with
 * S shows the typed characters, and releasing S masks them again. Confirming with a non-empty box
 * stores the trimmed text in code, sets flag and closes. Cancel closes with flag false. The caller
 * reads flag and code after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace common
{
    public partial class frmReg_code : Form
    {
        /// <summary>
        /// Stays false unless the confirm button accepted a code, including when the window is
        /// closed another way.
        /// </summary>
        public bool flag = false;
        public string code = "";

        public frmReg_code()
        {
            InitializeComponent();
        }

        private void frmReg_code_Load(object sender, EventArgs e)
        {
            // KeyPreview lets the form's KeyDown and KeyUp see keys typed into the text box, which
            // the reveal shortcut relies on.
            this.KeyPreview = true; // 设置该窗口，优先获得键盘消息
            textBox_code.PasswordChar = '*';
        }

        private void frmReg_code_Shown(object sender, EventArgs e)
        {
            this.textBox_code.Focus();           
        }

        // 写密文的地方
        private void frmReg_code_KeyDown(object sender, KeyEventArgs e)
        {
            // Any modifier counts here, not only Ctrl, so Alt+S or Shift+S also reveal the text.
            if (Control.ModifierKeys != Keys.None)
            {
                // 当按下“Ctrl + S”时触发
                if (e.KeyCode == Keys.S)
                {
                    textBox_code.PasswordChar = (char)0;
                }
            }
        }

        private void frmReg_code_KeyUp(object sender, KeyEventArgs e)
        {
            if (Control.ModifierKeys != Keys.None)
            {
                if (e.KeyCode == Keys.S)
                {
                    // The mask comes back only when S is released while a modifier is still held.
                    textBox_code.PasswordChar = '*';
                }
            }
        }

        private void button_Yes_Click(object sender, EventArgs e)
        {
            // Checks the untrimmed text; the digit filter normally keeps spaces out of the box.
            if (textBox_code.Text == "")
            {
                textBox_code.Focus();
            }
            else
            {
                code = textBox_code.Text.Trim();
                flag = true;
                this.Close();
            }
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            flag = false;
            this.Close();
        }

        /// <summary>
        /// Backspace is let through and every other non-digit is swallowed by setting Handled. For
        /// example, Ctrl+S arrives as character 19, which is blocked, so the reveal shortcut never
        /// types anything.
        /// </summary>
        private void textBox_code_KeyPress(object sender, KeyPressEventArgs e)
        {
            // include backspace char: 退格键的 ASCII 值为 8 
            if (e.KeyChar == (char)8)
                e.Handled = false; // 这里可以提供额外的功能，使文本框的退格功能能起作用
            else if (!char.IsDigit(e.KeyChar))
                e.Handled = true;// KeyHandled = true 很重要，这样才能阻止该事件重复发生
        }

        private void textBox_code_MouseDown(object sender, MouseEventArgs e)
        {
        }
    }
}
