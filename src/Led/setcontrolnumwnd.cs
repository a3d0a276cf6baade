/*
 * Modal dialog for the controller count. SetControlNum seeds both the field and the spinner. OK
 * copies the spinner back into the field, so after Cancel GetControlNum still returns the seed.
 */
using System;
using System.Windows.Forms;

namespace Led
{
    /// <summary>
    /// 设置控制器个数窗口
    /// </summary>
    public partial class setcontrolnumwnd : System.Windows.Forms.Form
    {
        private int m_ControlNum;

        public setcontrolnumwnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示当前的控制器个数
        /// </summary>
        public int SetControlNum(int num)
        {
            m_ControlNum = num;
            // The spinner tops out at 255. Seeding 300 shows 255, but m_ControlNum stays 300 until
            // OK is clicked.
            controlNum.Value = Math.Min(num, controlNum.Maximum);
            return 0;
        }

        public int GetControlNum()
        {
            return m_ControlNum;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            //检测并读取参数
            try
            {
                m_ControlNum = Convert.ToInt32(controlNum.Value.ToString());
            }
            catch (Exception)
            {
                MessageBox.Show("请输入数值!");
                return;
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
