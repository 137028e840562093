/*
 * Walks a form's control tree and applies translations from one Language to each control, so a
 * whole window is relabelled in one call. LoadForm resolves the code through the LanguageManager,
 * then LoadControlResource recurses through Controls. For each control, the virtual
 * LoadControlResourceInternal sets Text and tooltip, then reaches menu and toolbar items and grid
 * or list view columns, which Controls does not contain. The form's own Name is the key prefix at
 * every depth, giving keys such as "MainForm.BtnOk" whatever the nesting. Lookups and property
 * writes are delegated back to LanguageManager.
 */
using SysaLix.Log;
using System;
using System.Windows.Forms;

namespace SysaLix.Multilanguage
{
    /// <summary>
    /// 默认的语言窗体提供程序
    /// </summary>
    public class DefaultLanguageFormProvider : ILanguageFormProvider
    {
        /// <inheritdoc/>
        public bool LoadForm(LanguageManager manager, Control form, string languageCode, ToolTip toolTip = null)
        {
            // Any exception during the walk is logged and turned into false, so controls visited
            // before the failure keep their new text.
            try
            {
                var language = manager?.GetLanguage(languageCode);
                // An unregistered code makes GetLanguage return null, and a null manager
                // short-circuits through ?.; in both cases nothing is touched and false is
                // returned.
                if (form == null || language == null) return false;
                LoadControlResource(manager, language, form.Name, form, toolTip);
                return true;
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"加载Form({form?.GetType()?.FullName})本地化资源出错:{ex.Message}", ex);
                return false;
            }
        }

        /// <summary>
        /// 给指定控件及其子控件加载语言资源
        /// </summary>
        /// <param name="languageManger">语言管理器</param>
        /// <param name="language">语言</param>
        /// <param name="keyPrefix">语言Key前缀</param>
        /// <param name="control">指定控件</param>
        /// <param name="toolTip">工具提示</param>
        protected void LoadControlResource(LanguageManager languageManger, Language language, string keyPrefix, Control control, ToolTip toolTip = null)
        {
            if (control == null) return;
            LoadControlResourceInternal(languageManger, language, keyPrefix, control, toolTip);
            // Depth-first: a parent is translated before its children, and every child reuses the
            // same prefix.
            foreach (Control item in control.Controls)
            {
                LoadControlResource(languageManger, language, keyPrefix, item, toolTip);
            }
        }

        /// <summary>
        /// 给指定控件及其子控件加载语言资源(内部处理)
        /// </summary>
        /// <param name="languageManger">语言管理器</param>
        /// <param name="language">语言</param>
        /// <param name="keyPrefix">语言Key前缀</param>
        /// <param name="control">指定控件</param>
        /// <param name="toolTip">工具提示</param>
        protected virtual void LoadControlResourceInternal(LanguageManager languageManger, Language language, string keyPrefix, Control control, ToolTip toolTip = null)
        {
            // A control with no matching key keeps its current Text; the tooltip step only acts
            // when a ToolTip component was supplied.
            languageManger.UpdateText(language, keyPrefix, control);
            languageManger.UpdateTooltip(language, keyPrefix, control, toolTip);
            // 更新ToolStrip类型控件
            if (control is MenuStrip menuStrip)
            {
                foreach (ToolStripItem item in menuStrip.Items)
                {
                    LoadToolStripItemResource(languageManger, language, keyPrefix, item, toolTip);
                }
            }
            else if (control is ToolStrip toolStrip)
            {
                foreach (ToolStripItem item in toolStrip.Items)
                {
                    LoadToolStripItemResource(languageManger, language, keyPrefix, item, toolTip);
                }
            }
            else if (control is DataGridView dataGridView)
            {
                foreach (DataGridViewColumn item in dataGridView.Columns)
                {
                    // The header key is the prefix plus the column Name, e.g. "MainForm.colAge";
                    // the next call reads "MainForm.colAge.ToolTip" into the column's ToolTipText.
                    languageManger.UpdateTextWithPropertyName(language, keyPrefix, item, "HeaderText");
                    languageManger.UpdateTextWithPropertyName(language, keyPrefix, item, "Name", "ToolTipText", "ToolTip");
                }
            }
            else if (control is ListView listView)
            {
                foreach (ColumnHeader item in listView.Columns)
                {
                    languageManger.UpdateText(language, keyPrefix, item);
                }
            }
        }

        /// <summary>
        /// 给ToolStripItem加载语言资源
        /// </summary>
        /// <param name="languageManger">语言管理器</param>
        /// <param name="language">语言</param>
        /// <param name="keyPrefix">语言Key前缀</param>
        /// <param name="item">指定ToolStripItem对象</param>
        /// <param name="toolTip">工具提示</param>
        protected void LoadToolStripItemResource(LanguageManager languageManger, Language language, string keyPrefix, ToolStripItem item, ToolTip toolTip = null)
        {
            languageManger.UpdateText(language, keyPrefix, item);
            languageManger.UpdateTooltip(language, keyPrefix, item, toolTip);
            // Drop-down items form their own tree, so submenus of any depth are visited
            // recursively with the same prefix.
            if (item is ToolStripDropDownItem trsi && trsi.DropDownItems.Count > 0)
            {
                foreach (ToolStripItem menuSubItem in trsi.DropDownItems)
                {
                    LoadToolStripItemResource(languageManger, language, keyPrefix, menuSubItem, toolTip);
                }
            }
        }
    }
}
