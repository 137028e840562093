/*
 * Test window with two buttons that each raise an exception nobody catches. One throws on a new
 * thread. The other faults a task whose exception is never observed, then forces a collection and
 * waits for finalizers, so the task is finalized and its exception is reported right away rather
 * than at some later collection.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DumpTest
{
    /// <summary>
    /// 测试窗口：制造 Program 处理的两种异常
    /// </summary>
    public class FrmTest : Form
    {
        public FrmTest()
        {
            Text = "DumpTest";
            var btnUnhandled = new Button { Name = "btnUnhandled", Text = "未处理异常", Left = 12, Top = 12, Width = 180 };
            btnUnhandled.Click += BtnUnhandled_Click;
            var btnTask = new Button { Name = "btnTask", Text = "未观察的任务异常", Left = 12, Top = 48, Width = 180 };
            btnTask.Click += BtnTask_Click;
            Controls.Add(btnUnhandled);
            Controls.Add(btnTask);
            ClientSize = new System.Drawing.Size(204, 84);
        }

        private void BtnUnhandled_Click(object sender, EventArgs e)
        {
            // 在工作线程上抛出，异常未被处理，进程结束前写 Dump
            new Thread(() => throw new InvalidOperationException("未处理异常测试")).Start();
        }

        private void BtnTask_Click(object sender, EventArgs e)
        {
            // 任务异常无人观察，任务被回收时触发 UnobservedTaskException
            RunFaultedTask();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Kept out of line so that no reference to the task stays in the caller's frame when
        /// GC.Collect runs. Waiting on the handle lets the task finish without observing its
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunFaultedTask()
        {
            var task = Task.Run(() => throw new InvalidOperationException("未观察的任务异常测试"));
            ((IAsyncResult)task).AsyncWaitHandle.WaitOne();
        }
    }
}
