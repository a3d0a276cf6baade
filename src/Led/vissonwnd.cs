/*
 * Shows a fixed-size about dialog: the constructor builds the controls, then fills the version
 * label from the running assembly's version, and OK closes the dialog.
 */
using System;
using System.Reflection;

namespace Led
{
    /// <summary>
    /// 关于软件：程序名称和版本
    /// </summary>
    public partial class vissonwnd : System.Windows.Forms.Form
    {
        public vissonwnd()
        {
            InitializeComponent();
            labelVersion.Text = "版本 " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
