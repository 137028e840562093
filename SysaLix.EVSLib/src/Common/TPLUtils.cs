/*
 * Makes sure the calling thread has a synchronization context, installing a WinForms one when
 * there is none, so work can later be posted back to that thread.
 */
using System.Threading;
using System.Windows.Forms;

namespace SysaLix.EVSLib.Common
{
    /// <summary>
    /// 线程工具
    /// </summary>
    public static class TPLUtils
    {
        /// <summary>
        /// 当前线程的同步上下文；没有时为当前线程新建并设置一个 WinForms 同步上下文
        /// （在界面线程调用，之后 Post 的委托在该线程执行）
        /// </summary>
        public static SynchronizationContext GetThreadSynchronizationContext()
        {
            var context = SynchronizationContext.Current;
            // An existing context of any kind is returned unchanged.
            if (context == null)
            {
                context = new WindowsFormsSynchronizationContext();
                SynchronizationContext.SetSynchronizationContext(context);
            }
            return context;
        }
    }
}
