/*
 * Carries an algorithm tool, a callback to run with that tool when the dialog is confirmed, and a
 * flag for add mode.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Notification;
using System;

namespace SysaLix.EasyVisionSystem.Notification
{
    internal class AlgorithmToolShowModalEventNotificationData : INotificationData
    {
        public IAlgorithmTool AlgorithmTool
        {
            get;
            set;
        }
        public Action<IAlgorithmTool> OnDialogResultOk
        {
            get;
            set;
        }
        public bool IsAddMode
        {
            get;
            set;
        }
    }
}
