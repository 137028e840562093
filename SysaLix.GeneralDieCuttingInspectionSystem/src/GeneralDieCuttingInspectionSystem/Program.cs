using DevExpress.XtraEditors;
using SysaLix.Authority.Forms;
using SysaLix.Authority.Tool;
using SysaLix.Dump;
using SysaLix.EasyVisionSystem.MessageProvider;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.ZoomLens;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Message;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using SysaLix.Log;
using SysaLix.Multilanguage;
using SysaLix.Multilanguage.DevExpress;
using SysaLix.PluginCore;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem
{
    /// <summary>
    /// The program's start, from its folder: <c>cd bin &amp;&amp; mono SysaLix.GeneralDieCuttingInspectionSystem.exe</c>.
    /// The data (settings, projects, database, log) are in ..\Data of the program folder.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The plug-in kinds the program uses; the loader registers those of the dlls in the
        /// program folder.
        /// </summary>
        private static readonly Type[] PluginTypes =
        {
            typeof(ICameraControllerFactory), typeof(ICameraController),
            typeof(ILightControllerFactory), typeof(ILightController),
            typeof(IIOControllerFactory), typeof(IIOController),
            typeof(IZoomLensControllerFactory), typeof(IZoomLensController),
            typeof(IAlgorithmControllerFactory), typeof(IAlgorithmController),
        };

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // A crash at any point writes a dump into the program folder's Dump\.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            Application.ThreadException += Application_ThreadException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LoggerHelper.Info("程序启动");

            Startup.Init(PluginTypes);
            MultilanguageManager.Init("zh-CN");
            MultilanguageManager.RegisterLanguageFormProvider(typeof(Program).Assembly, new DevExpressLanguageFormProvider());
            // The providers show on the UI thread: the tool tip one sets up its context first.
            MessageCenter.Instance.Register(new MessageDevToolTipProvider());
            MessageCenter.Instance.Register(new MessageBoxProvider());
            MessageCenter.Instance.Register(new ListViewProvider());
            MessageCenter.Instance.Register(new DbMessageProvider());

            FrmMain frmMain = Start();
            if (frmMain != null)
            {
                Application.Run(frmMain);
            }
            DataCenter.Instance.Stop();
            Startup.Uninit();
            LoggerHelper.Info("程序退出");
        }

        /// <summary>
        /// After the plug-ins: the machine's settings, the current project, the database and the
        /// log-in. Gives the main window, or null when there is no project or the log-in is
        /// cancelled.
        /// </summary>
        public static FrmMain Start()
        {
            AppSetting.Load();
            SettingManager.LoadDeviceSetting();
            if (!ProjectManager.Load())
            {
                XtraMessageBox.Show("没有可加载的物料，请检查目录：" + FileDirectory.ProjectFolder, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            SettingManager.LoadProjectSetting();
            DBHelper.Init();

            using (FrmLogin frmLogin = new FrmLogin())
            {
                if (frmLogin.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
            }
            return new FrmMain();
        }

        private static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            LoggerHelper.Error("未处理的任务异常：" + e.Exception.InnerException?.Message, e.Exception);
            e.SetObserved();
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            LoggerHelper.Error("界面线程异常：" + e.Exception.Message, e.Exception);
            XtraMessageBox.Show(e.Exception.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LoggerHelper.Error("未处理的异常：" + e.ExceptionObject, e.ExceptionObject as Exception);
            DumpManager.Dump();
        }
    }
}
