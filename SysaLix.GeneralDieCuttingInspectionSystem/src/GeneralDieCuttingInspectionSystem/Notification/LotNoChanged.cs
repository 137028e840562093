/*
 * Notification data that carries one lot number string, with no validation.
 */
using SysaLix.EVSCore.Notification;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Notification
{
    public class LotNoChanged : INotificationData
    {
        public string LotNo { get; set; }
    }
}
