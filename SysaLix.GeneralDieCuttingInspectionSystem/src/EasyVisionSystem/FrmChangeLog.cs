using DevExpress.XtraEditors;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 版本信息：程序的名称与版本
    /// </summary>
    public partial class FrmChangeLog : XtraForm
    {
        public FrmChangeLog()
        {
            InitializeComponent();

            // The program's own assembly: its name and version.
            var assemblyName = typeof(FrmChangeLog).Assembly.GetName();
            lblName.Text = assemblyName.Name;
            lblVersion.Text = "版本：V" + assemblyName.Version;
        }
    }
}
