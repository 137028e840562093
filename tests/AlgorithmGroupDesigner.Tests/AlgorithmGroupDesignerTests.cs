/*
 * These tests drive ArithmGroupBuilder.show through its dialogs' own controls, scripting each form
 * as it opens. AnswerDialogs takes the call that opens the designer and a list of (form name,
 * action) steps, listed in the order the forms are expected to appear. State is shared through
 * named data pools and ArithmGroup instances. Each test uses its own pool name so the tests do not
 * share it. The small helpers wrap the recurring moves: picking a method, pressing a parameter's
 * button, typing a value and confirming, and selecting a grid row.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SysaLix.AlgorithmLib.ArithmGroup;
using SysaLix.AlgorithmLib.DataType;
using SysaLix.AlgorithmLib.Helper;
using Xunit;
using Path = System.IO.Path;
using static SysaLix.Tests.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// The group designer (002) as a host opens it, ArithmGroupBuilder.show, driven through its
    /// dialogs' own buttons: design and run a group, export it as caller code with its DLLs.
    /// </summary>
    public class AlgorithmGroupDesignerTests
    {
        [Fact]
        public void GroupIsDesignedRunAndGivenBackAsScript()
        {
            // The designer's pool and the resulting ArithmGroup instance are both looked up by
            // this name.
            const string name = "t-design";
            // Pool picture 1 is an 8 by 6 gray image, so the Lua step later reads 8 * 6 = 48
            // pixels from its copy.
            SetPicture(name, 1);
            string script = "";
            bool ok = false;
            // -1 tells an unread INT 3 apart from a computed value.
            int pixels = -1;
            // ok takes show's return value after the tsmiOK menu closes the designer, and script
            // is filled through ref.
            AnswerDialogs(() => ok = ArithmGroupBuilder.Instance.show(name, ref script),
                // Add a Lua step (LUAID = the pool, a script that the edit below replaces).
                ("GroupArithmForm", f => Click(f, "btnAddArithm")),
                ("ArithmListForm", f => Pick(f, "Script", "LUAScript")),
                ("ArithmSettingForm", f => Param(f, 0, "btnInputValue")),
                ("FormValue", f => Enter(f, "edtValue", name)),
                ("ArithmSettingForm", f => Param(f, 1, "btnInputValue")),
                ("FormValue", f => Enter(f, "edtValue", "setINT(3, 0, 'pixels', '')")),
                ("ArithmSettingForm", f => Click(f, "btnOK")),
                // Insert before it: clone pool picture 1 (picked) into a new pool picture 2.
                ("GroupArithmForm", f => { Select(f, 0); Click(f, "btnInsertArithm"); }),
                ("ArithmListForm", f => Pick(f, "Gray8Process", "clone")),
                ("ArithmSettingForm", f => Param(f, 0, "btnSelect")),
                ("DataInfo", f => { Find<DataGridView>(f, "tblItems").Rows[0].Selected = true; Click(f, "btnOK"); }),
                ("ArithmSettingForm", f => Param(f, 1, "btnNew")),
                ("frmInputAttri", f => { Find<TextBox>(f, "edtName").Text = "copy"; Enter(f, "edtID", "2"); }),
                ("ArithmSettingForm", f => Click(f, "btnOK")),
                // Edit the Lua step: the number of pixels of the copy into INT 3.
                ("GroupArithmForm", f => { Select(f, 1); Click(f, "btnEditSelected"); }),
                ("ArithmSettingForm", f => Param(f, 1, "btnInputValue")),
                ("FormValue", f => Enter(f, "edtValue", "local w, h = string.match(getPictureSize(2), '(%d+),(%d+)') setINT(3, tonumber(w) * tonumber(h), 'pixels', '')")),
                ("ArithmSettingForm", f => Click(f, "btnOK")),
                ("GroupArithmForm", f => Click(f, "btnRunGroup")),
                ("GroupArithmForm", f => { ArithmGroupBuilder.Instance.getArithmGroupDataPool(name).getINT(3, out INT v, out _, out _); pixels = v.v; }),
                ("GroupArithmForm", f => ClickMenu(f, "tsmiOK")));
            // 48 only comes out if clone copied the 8x6 picture into pool picture 2 and the edited
            // Lua ran after it.
            Assert.Equal(48, pixels);
            Assert.True(ok);
            // Inserting at selected row 0 puts clone ahead of the Lua step, which is why the edit
            // step selects row 1.
            Assert.Equal(new[] { "clone", "LUAScript" }, ArithmGroup.getInstance(name).Arithms.Select(x => x.MethodName));
            // The returned script opens with the pool it was designed against.
            Assert.StartsWith("<DataPoolID>" + name + "</DataPoolID>", script);
            // The script carries the edited Lua text rather than the first placeholder.
            Assert.Contains("getPictureSize(2)", script);
        }

        [Fact]
        public void ACancelledValueLeavesAParameterOnItsPoolEntry()
        {
            // Separate pool from the design test, so pool text 7 is created here alone.
            const string name = "t-cancel";
            SetPicture(name, 1);
            string script = "";
            // The show result and script are not checked. Only the stored group is inspected
            // afterwards.
            AnswerDialogs(() => ArithmGroupBuilder.Instance.show(name, ref script),
                ("GroupArithmForm", f => Click(f, "btnAddArithm")),
                ("ArithmListForm", f => Pick(f, "Script", "LUAScript")),
                // The LUAID goes to a new pool text 7; then a value is typed in and cancelled.
                ("ArithmSettingForm", f => Param(f, 0, "btnNew")),
                ("frmInputAttri", f => Enter(f, "edtID", "7")),
                ("FormValue", f => Enter(f, "edtValue", "0")),
                ("ArithmSettingForm", f => Param(f, 0, "btnInputValue")),
                ("FormValue", f => Click(f, "btnCancel")),
                ("ArithmSettingForm", f => Param(f, 1, "btnInputValue")),
                ("FormValue", f => Enter(f, "edtValue", "x = 1")),
                ("ArithmSettingForm", f => Click(f, "btnOK")),
                ("GroupArithmForm", f => ClickMenu(f, "tsmiOK")));
            // Parameter 0 of the Lua step is its LUAID.
            var luaId = ArithmGroup.getInstance(name).Arithms[0].ParamsDescribe.ParamDescribes[0];
            // Even after a value was typed and then cancelled, the parameter still points at the
            // pool entry chosen with btnNew.
            Assert.True(luaId.FromDataPool);
            Assert.Equal(7L, luaId.Value);
        }

        [Fact]
        public void ExportWritesTheCallerCodeAndCopiesTheDlls()
        {
            // The Guid in "N" format makes the folder unique per run, so leftovers from an earlier
            // run cannot satisfy the File.Exists checks.
            string dir = Path.Combine(Path.GetTempPath(), "t-export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Export collects the texts of the dialogs it answered. saveAs points the save
                // dialog at Caller.cs in the temp folder.
                var texts = Export("t-export", false, f => AnswerFileDialog(f, Path.Combine(dir, "Caller.cs")));
                // The generated caller code is read as GB2312.
                string code = File.ReadAllText(Path.Combine(dir, "Caller.cs"), System.Text.Encoding.GetEncoding("GB2312"));
                Assert.Contains("public static DataType.ReturnMessage Twice(", code);
                // The "designer" LUAID token is replaced in the exported code by a pool value
                // named after the function.
                Assert.Contains("<FormatedValue>dp_name_Twice</FormatedValue>", code);
                foreach (string file in new[] { "AlgorithmLibrary.dll", "AlgorithmGroup.dll", "LUACaller.dll", "libLUADll.so", "libAlgorithmGroupCodec.so" })
                    Assert.True(File.Exists(Path.Combine(dir, file)), file);
                // One collected dialog text mentions cudart.
                Assert.Contains(texts, t => t.Contains("cudart"));
            }
            finally
            {
                // Recursive delete also removes the copied DLLs, and it runs even when an
                // assertion fails.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void EncryptedExportIsRefused()
        {
            var texts = Export("t-encrypted", true, null);
            // The refusal message is matched verbatim among the collected dialog texts.
            Assert.Contains("加密狗中不包含密码", texts);
        }

        /// <summary>
        /// Opens a one-step Lua group (LUAID "designer", the token the export swaps) and exports it
        /// as Twice; with encrypt the refusal leaves the export form open, and it is cancelled.
        /// </summary>
        static System.Collections.Generic.List<string> Export(string name, bool encrypt, Action<Form> saveAs)
        {
            // The group is built under a different instance name, so the designer later loads it
            // from the script instead of reusing this instance.
            var group = ArithmGroup.getInstance(name + "-script");
            var lua = new ArithmItem("Script", "LUAScript", group);
            // Parameter 0 is the LUAID and parameter 1 the Lua source.
            lua.ParamsDescribe.ParamDescribes[0].Value = "designer";
            lua.ParamsDescribe.ParamDescribes[1].Value = "x = 1";
            group.addArithm(lua);
            // toString must succeed for the script to exist at all.
            Assert.True(group.toString(out string script));
            // Renaming the pool ID in the script makes the designer open it under name.
            script = script.Replace(name + "-script", name);
            // The third step depends on encrypt: after a refusal the export form is still open and
            // gets cancelled, otherwise the save dialog is answered.
            var steps = new System.Collections.Generic.List<(string, Action<Form>)>
            {
                ("GroupArithmForm", f => ClickMenu(f, "tsmiExport")),
                ("ExportForm", f => { Find<TextBox>(f, "edtFunctionName").Text = "Twice"; Find<CheckBox>(f, "chkEncrypt").Checked = encrypt; Click(f, "btnOK"); }),
                encrypt ? ("ExportForm", f => Click(f, "btnCancel")) : ("DialogForm", saveAs),
                ("GroupArithmForm", f => ClickMenu(f, "tsmiCancel")),
            };
            return AnswerDialogs(() => ArithmGroupBuilder.Instance.show(name, ref script), steps.ToArray());
        }

        static void SetPicture(string pool, long id)
        {
            var picture = new Picture();
            // Pixel value x + y gives a gradient, ranging from 0 at the origin to 7 + 5 = 12 at
            // the far corner.
            picture.setBitmap(Images.Gray(8, 6, (x, y) => x + y));
            // The picture is stored under the given id with the name "image".
            ArithmGroupBuilder.Instance.getArithmGroupDataPool(pool).setPicture(id, picture, "image", "");
        }

        static void Pick(Form f, string cls, string method)
        {
            // Choosing the class first lets lstMethod hold that class's methods before one is
            // chosen.
            Find<ListBox>(f, "lstClass").SelectedItem = cls;
            Find<ListBox>(f, "lstMethod").SelectedItem = method;
            Click(f, "btnOK");
        }

        /// <summary>Clicks a button of the setting form's index-th parameter.</summary>
        static void Param(Form f, int index, string button) => Click(Find<Panel>(f, "pnlParams").Controls[index], button);

        static void Enter(Form f, string box, string text)
        {
            Find<TextBox>(f, box).Text = text;
            // Every value and attribute dialog used here is confirmed the same way, with btnOK
            // after the text is set.
            Click(f, "btnOK");
        }

        static void Select(Form f, int row)
        {
            var grid = Find<DataGridView>(f, "tblGroup");
            // Setting CurrentCell is what the designer's insert and edit buttons act on, so it
            // must precede those clicks.
            grid.CurrentCell = grid.Rows[row].Cells[0];
        }

    }
}
