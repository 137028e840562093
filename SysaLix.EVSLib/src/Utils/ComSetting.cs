using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSLib.Utils
{
    /// <summary>
    /// 程序与项目保存的串口设置（结束符见 PeripheralComSetting.EndChars）
    /// </summary>
    public class ComSetting : PeripheralComSetting
    {
    }
}
