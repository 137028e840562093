/*
 * Tests the language manager against properties files written to a temporary folder. The fixture
 * writes one file per language, named assembly, language code, locale name, then .properties, and
 * calls Init once with zh-CN before the class's tests run. The tests then fill a form's texts and
 * tooltips by control name and switch the language of a shown form. They also look up formatted
 * values with fallbacks and check that a file's assembly name is taken whole, dots included.
 */
using SysaLix.Multilanguage;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SysaLix.Multilanguage.Tests
{
    /// <summary>
    /// Language files in a temp folder, loaded once per process as the program does.
    /// </summary>
    public class LanguageFilesFixture
    {
        public LanguageFilesFixture()
        {
            // A fresh folder is made for each process; nothing here deletes it.
            var dir = Path.Combine(Path.GetTempPath(), "lang-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Keys are the form name then the control name, with .ToolTip for tooltips; the form's
            // own title uses FrmDemo.FrmDemo.
            File.WriteAllLines(Path.Combine(dir, "Demo.App.zh-CN.简体中文.properties"), new[]
            {
                "// 演示窗口",
                "FrmDemo.FrmDemo=演示",
                "FrmDemo.btnOk=确定",
                "FrmDemo.btnOk.ToolTip=保存并关闭",
                "FrmDemo.colName=名称",
                "FrmDemo.colName.ToolTip=零件名称",
                "FrmDemo.mnuOpen=打开",
                "Greeting=你好，{0}",
            });
            // The English file has no tooltip keys.
            File.WriteAllLines(Path.Combine(dir, "Demo.App.en-US.English.properties"), new[]
            {
                "FrmDemo.FrmDemo=Demo",
                "FrmDemo.btnOk=OK",
                "FrmDemo.colName=Name",
                "FrmDemo.mnuOpen=Open",
                "Greeting=Hello, {0}",
            });
            // The assembly name holds the language code.
            File.WriteAllLines(Path.Combine(dir, "Screen.en.English.properties"), new[] { "Title=Screen" });
            // IClassFixture shares this one fixture across the class, so Init runs once, before
            // the class's first test.
            MultilanguageManager.Init("zh-CN", dir);
        }
    }

    public class MultilanguageTests : IClassFixture<LanguageFilesFixture>
    {
        [Fact]
        public void TranslatesFormAndSwitchesLanguage()
        {
            var manager = MultilanguageManager.GetInstance("Demo.App");
            using (var form = new Form { Name = "FrmDemo", Text = "FrmDemo" })
            using (var toolTip = new ToolTip())
            {
                var btnOk = new Button { Name = "btnOk", Text = "btnOk" };
                var grid = new DataGridView { Name = "grid" };
                var colName = new DataGridViewTextBoxColumn { Name = "colName", HeaderText = "colName" };
                grid.Columns.Add(colName);
                var menu = new MenuStrip { Name = "menu" };
                var mnuFile = new ToolStripMenuItem { Name = "mnuFile", Text = "mnuFile" };
                var mnuOpen = new ToolStripMenuItem { Name = "mnuOpen", Text = "mnuOpen" };
                mnuFile.DropDownItems.Add(mnuOpen);
                menu.Items.Add(mnuFile);
                form.Controls.AddRange(new Control[] { btnOk, grid, menu });

                // mnuFile has no key and keeps its text. A column tooltip goes to ToolTipText, and
                // a control tooltip goes to the ToolTip component.
                Assert.True(manager.LoadForm(form, toolTip));
                Assert.Equal("演示", form.Text);
                Assert.Equal("确定", btnOk.Text);
                Assert.Equal("保存并关闭", toolTip.GetToolTip(btnOk));
                Assert.Equal("名称", colName.HeaderText);
                Assert.Equal("零件名称", colName.ToolTipText);
                Assert.Equal("打开", mnuOpen.Text);
                Assert.Equal("mnuFile", mnuFile.Text);

                // The form is shown before switching, and the switch then re-translates its texts.
                form.Show();
                MultilanguageManager.ChangeLanguageByCode("en-US");
                Assert.Equal("en-US", MultilanguageManager.CurrentLanguage);
                Assert.Equal("Demo", form.Text);
                Assert.Equal("OK", btnOk.Text);
                Assert.Equal("Open", mnuOpen.Text);
                // A language prints as its locale name followed by the code in brackets.
                Assert.Equal("English (en-US)", manager.CurrentLanguage.ToString());
                MultilanguageManager.ChangeLanguage(manager.GetLanguage("zh-CN"));
                Assert.Equal("确定", btnOk.Text);
                form.Close();
            }
        }

        [Fact]
        public void LookupFormatsAndFallsBack()
        {
            var language = MultilanguageManager.GetInstance("Demo.App").GetLanguage("zh-CN");
            Assert.Equal("你好，Tom", language.GetValue("Greeting", "Tom"));
            // With no arguments the value comes back unformatted, with its placeholder kept.
            Assert.Equal("你好，{0}", language.GetValueOrDefault("Greeting", null, new object[0]));
            Assert.Equal("missing", language.GetValueOrDefault("Nothing", "missing"));
            // Supported languages are listed by that text, with English first.
            Assert.Equal(new[] { "English (en-US)", "简体中文 (zh-CN)" }, MultilanguageManager.GetInstance("Demo.App").GetSupportedLanguages());
        }

        [Fact]
        public void FileIsFiledUnderItsWholeAssemblyName()
        {
            // For Screen.en.English the assembly is Screen and the code is en.
            var language = MultilanguageManager.GetInstance("Screen").GetLanguage("en");
            Assert.NotNull(language);
            Assert.Equal("English", language.LocaleName);
            Assert.Equal("Screen", language.GetValue("Title"));
        }
    }
}
