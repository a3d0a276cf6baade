using System.Windows.Forms;

namespace Led
{
    /// <summary>
    /// 端口导入导出窗口
    /// </summary>
    public class FormInOutImport : Form
    {
    }
}
