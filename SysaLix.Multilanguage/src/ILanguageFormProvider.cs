using System.Windows.Forms;

namespace SysaLix.Multilanguage
{
    /// <summary>
    /// 语言窗体提供程序
    /// </summary>
    public interface ILanguageFormProvider
    {
        /// <summary>
        /// 加载Form窗体资源
        /// </summary>
        /// <param name="manager">语言管理器</param>
        /// <param name="form">窗口对象</param>
        /// <param name="languageCode">语言代码</param>
        /// <param name="toolTip">工具提示</param>
        /// <returns></returns>
        bool LoadForm(LanguageManager manager, Control form, string languageCode, ToolTip toolTip = null);
    }
}
