/*
 * Raises the static ProjectDetectionFinished event with a null sender and empty arguments.
 * MainDetectMgr.Finish calls OnProjectDetectionFinished once for each completed piece, as its last
 * step.
 */
using System;

namespace SysaLix.EVSLib
{
    /// <summary>
    /// 检测的事件（事件处理在检测线程上执行）
    /// </summary>
    public static class EventCenter
    {
        /// <summary>
        /// 一个工件的全部图像处理流程已完成
        /// </summary>
        public static event EventHandler<ProjectDetectionFinishedEventArgs> ProjectDetectionFinished;

        internal static void OnProjectDetectionFinished()
        {
            // Handlers run synchronously on whichever detection thread completed the piece, so a
            // slow handler holds up that flow's queue.
            ProjectDetectionFinished?.Invoke(null, new ProjectDetectionFinishedEventArgs());
        }
    }

    /// <summary>
    /// 工件检测完成事件的参数
    /// </summary>
    public class ProjectDetectionFinishedEventArgs : EventArgs
    {
    }
}
