/*
 * Dialog for project parameters. Five public fields mirror five spinners and are the values
 * callers read after OK. Three paths fill the fields: the constructor and settingwnd_Load restore
 * defaults under a new-project title, SetOpenData copies from a loaded layout, and SetCurrtInfor
 * replaces only the controller count under a settings title. Each path ends in ShowData, which
 * pushes the fields into the spinners. btnOk_Click pulls all five spinner values back into the
 * fields.
 */
using System;
using System.Windows.Forms;

namespace Led
{
    /// <summary>
    /// 新建工程和工程设置窗口：网格宽高、灯具直径、灯具间距和控制器个数
    /// </summary>
    public partial class settingwnd : System.Windows.Forms.Form
    {
        public int HorzontalNum;//水平灯点数
        public int VerticalNum;//垂直灯点数
        public int LampDiameter;//灯具直径
        public int m_LampDistance;//灯具间距（像素）
        public int m_Ctreenum;//控制器个数

        public settingwnd()
        {
            InitializeComponent();
            // Defaults are loaded here so the form is usable without another setup call.
            settingwnd_Load();
        }

        /// <summary>
        /// 新建工程前恢复默认值
        /// </summary>
        public void settingwnd_Load()
        {
            HorzontalNum = 64;
            VerticalNum = 32;
            LampDiameter = 10;
            m_LampDistance = 20;
            m_Ctreenum = 1;
            this.Text = "新建工程";
            ShowData();
        }

        /// <summary>
        /// 打开lwf文件后，显示该布局的参数
        /// </summary>
        public void SetOpenData(CSystemTubeData tubeData)
        {
            // The X of GetSystemTube is the horizontal lamp count and Y is the vertical one.
            HorzontalNum = tubeData.GetSystemTube().X;
            VerticalNum = tubeData.GetSystemTube().Y;
            LampDiameter = tubeData.GetTubeSize();
            m_LampDistance = tubeData.GetLampDistance();
            m_Ctreenum = tubeData.GetControlNum();
            ShowData();
        }

        /// <summary>
        /// 工程设置前显示当前的控制器个数
        /// </summary>
        public void SetCurrtInfor(int num)
        {
            // The other four fields keep whatever the previous call left in them.
            m_Ctreenum = num;
            this.Text = "工程设置";
            ShowData();
        }

        private void ShowData()
        {
            SetValue(horzontalNum, HorzontalNum);
            SetValue(verticalNum, VerticalNum);
            SetValue(lampDiameter, LampDiameter);
            SetValue(lampDistance, m_LampDistance);
            SetValue(controlNum, m_Ctreenum);
        }

        private void SetValue(NumericUpDown nud, int value)
        {
            // Clamps into the spinner's range, since an out-of-range Value assignment would throw.
            // For example, a controller count of 0 shows 1 and 300 shows 255, while the field
            // keeps the unclamped number until OK.
            nud.Value = Math.Min(Math.Max(value, nud.Minimum), nud.Maximum);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            //检测并读取参数
            try
            {
                HorzontalNum = Convert.ToInt32(horzontalNum.Value.ToString());
                VerticalNum = Convert.ToInt32(verticalNum.Value.ToString());
                LampDiameter = Convert.ToInt32(lampDiameter.Value.ToString());
                m_LampDistance = Convert.ToInt32(lampDistance.Value.ToString());
                m_Ctreenum = Convert.ToInt32(controlNum.Value.ToString());
            }
            catch (Exception)
            {
                MessageBox.Show("请输入数值!");
                return;
            }

            // Closing with OK signals the caller that the five public fields now hold the spinner
            // values.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
