/*
 * Starts a Windows Forms app on the test form and shows a message box for any unhandled UI-thread,
 * AppDomain or unobserved task exception. UI-thread and AppDomain failures also write a full dump
 * of the running process through DumpManager.Dump.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SysaLix.Dump;

namespace DumpTest
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The three handlers are attached before Application.Run, so exceptions thrown while
            // the form is built or running reach them.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            Application.ThreadException += Application_ThreadException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmTest());
        }

        private static void TaskScheduler_UnobservedTaskException(object sender,
            UnobservedTaskExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.InnerException.Message ?? "");
            // Marking the exception observed stops the runtime from treating it as unhandled when
            // the faulted task is finalized.
            e.SetObserved();
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show($"{e.Exception.Message}, {e.Exception.StackTrace}");
            DumpManager.Dump();
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MessageBox.Show($"{e.ExceptionObject}");
            DumpManager.Dump();
        }
    }
}
