/*
 * Modal dialog that picks a 1-based inclusive range of controllers or ports. The caller sets the
 * wording with SetMode and bounds both spinners with SetCurControlNum. After ShowDialog returns
 * OK, the caller reads GetStartControl and GetEndControl. Start and end are read independently and
 * returned as entered.
 */
using System;
using System.Windows.Forms;

namespace Led
{
    /// <summary>
    /// 选择一个范围（从1开始，包含两端）删除控制器、清除控制器布线或清除端口布线
    /// </summary>
    public partial class clearordeleteportdatawnd : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays 0 until OK is clicked; Cancel keeps the previous values.
        /// </summary>
        private int m_StartControl;
        private int m_EndControl;

        public clearordeleteportdatawnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 0 删除控制器，1 清除控制器布线，2 清除当前控制器的端口布线
        /// </summary>
        public int SetMode(int mode)
        {
            // Any mode other than 0 or 1 gets the port wording.
            switch (mode)
            {
                case 0:
                    this.Text = "删除控制器";
                    label1.Text = "删除控制器，从";
                    break;
                case 1:
                    this.Text = "清除控制器布线";
                    label1.Text = "清除控制器布线，从";
                    break;
                default:
                    this.Text = "清除端口布线";
                    label1.Text = "清除端口布线，从端口";
                    break;
            }
            return 0;
        }

        /// <summary>
        /// 范围为 1..total
        /// </summary>
        public int SetCurControlNum(int total)
        {
            // Lowering Maximum also pulls a larger current Value down to it.
            startNum.Maximum = total;
            endNum.Maximum = total;
            return 0;
        }

        public int GetStartControl()
        {
            return m_StartControl;
        }

        public int GetEndControl()
        {
            return m_EndControl;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            //检测并读取参数
            try
            {
                // The spinners show no decimals, so the string form is a whole number.
                m_StartControl = Convert.ToInt32(startNum.Value.ToString());
                m_EndControl = Convert.ToInt32(endNum.Value.ToString());
            }
            catch (Exception)
            {
                MessageBox.Show("请输入数值!");
                return;
            }

            // Setting DialogResult closes the modal form and becomes ShowDialog's return value.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
