/*
 * Plain record tying a key code to an action name and a target type name, as stored in AppSetting.
 */
namespace SysaLix.EVSLib.Settings
{
    /// <summary>
    /// 快捷键：对某类对象（Target）执行某动作（Action）的按键（System.Windows.Forms.Keys 的值）
    /// </summary>
    public class ShortCutSetting
    {
        public string Action { get; set; }

        public string Target { get; set; }

        public int Key { get; set; }
    }
}
