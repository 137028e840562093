/*
 * Notification payload that bundles an algorithm tool, a callback and an add-mode flag.
 */
using System;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Notification;

namespace SysaLix.EasyVisionSystem.Notification
{
    internal class AlgorithmToolShowModalEventNotificationData : INotificationData
    {
        public IAlgorithmTool AlgorithmTool { get; set; }
        /// <summary>
        /// Delegate that receives an IAlgorithmTool; it is null unless a sender assigns one.
        /// </summary>
        public Action<IAlgorithmTool> OnDialogResultOk { get; set; }
        public bool IsAddMode { get; set; }
    }
}
