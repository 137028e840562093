/*
 * Holds a name together with three integer figures: Min, Max and P999.
 */
using SysaLix.EasyVisionSystem.Notification;
using SysaLix.EVSCore;
using SysaLix.EVSCore.Notification;
using SysaLix.EVSLib.Common;
using SysaLix.EVSLib.Message;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using Newtonsoft.Json;

namespace SysaLix.EasyVisionSystem.Dtos
{
    public class ConsumingTimeDto
    {
        public string Name { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
        public int P999 { get; set; }
    }
}
