/*
 * Extends LightSetting with an IsOpen flag; the copy constructor copies five properties from an
 * existing setting and leaves IsOpen false.
 */
using SysaLix.EVSCore.Light;

namespace SysaLix.EasyVisionSystem.Dto
{
    public class LightSettingDto : LightSetting
    {
        public bool IsOpen { get; set; }

        public LightSettingDto()
        {

        }
        public LightSettingDto(LightSetting setting)
        {
            Channel = setting.Channel;
            Brightness = setting.Brightness;
            Delay = setting.Delay;
            Duration = setting.Duration;
            KeepOnLighting = setting.KeepOnLighting;
        }
    }
}
