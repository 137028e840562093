using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// Driving a form as a user does: its controls by name, and its message boxes answered.
    /// </summary>
    internal static class Forms
    {
        public static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Clicks the named button as a user would: its tab pages brought to the front first.
        /// </summary>
        public static void Click(Control form, string name)
        {
            var button = Find<Button>(form, name);
            for (Control c = button; c.Parent != null; c = c.Parent)
            {
                if (c is TabPage page && c.Parent is TabControl tabs)
                {
                    tabs.SelectedTab = page;
                }
            }
            button.PerformClick();
        }

        /// <summary>
        /// Runs the action and answers each message box it shows with the button given; gives the
        /// texts of the boxes.
        /// </summary>
        public static List<string> AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            // Messages still pending from showing the form would end the first box's modal loop.
            Application.DoEvents();
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        texts.Add(BoxText(box));
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        // Mono's message box keeps its text in a private field.
        private static string BoxText(Form box) =>
            box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string ?? box.Text;

        /// <summary>
        /// Runs the action and answers, in order, the dialogs it opens: each step is given the form
        /// on top (the enabled one) once it is of the step's type; message boxes are answered OK.
        /// Gives the texts of the boxes. A step that throws, or waits 20 s, cancels the dialogs
        /// (boxes No, forms Cancel) and the call throws.
        /// </summary>
        public static List<string> AnswerDialogs(Action action, params (string form, Action<Form> answer)[] steps)
        {
            Application.DoEvents();
            var texts = new List<string>();
            int next = 0;
            bool busy = false;
            Exception error = null;
            DateTime since = DateTime.Now;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Enabled);
                    if (top == null || busy)
                        return;
                    bool stuck = error != null || DateTime.Now - since > TimeSpan.FromSeconds(20);
                    Action act = null;
                    if (top.GetType().Name.Contains("MessageBox"))
                    {
                        texts.Add(BoxText(top));
                        act = () => top.DialogResult = stuck ? DialogResult.No : DialogResult.OK;
                    }
                    else if (!stuck && next < steps.Length && top.GetType().Name == steps[next].form)
                    {
                        var answer = steps[next++].answer;
                        since = DateTime.Now;
                        act = () => answer(top);
                    }
                    else if (stuck)
                    {
                        act = () => top.DialogResult = DialogResult.Cancel;
                    }
                    if (act == null)
                        return;
                    // Posted, so that a dialog the answer opens runs its loop outside this tick.
                    busy = true;
                    top.BeginInvoke(new Action(() =>
                    {
                        busy = false;
                        try { act(); }
                        catch (Exception ex) { error = error ?? ex; }
                    }));
                };
                timer.Start();
                action();
            }
            if (error != null)
                throw new Exception("answering " + steps[next - 1].form, error);
            if (next < steps.Length)
                throw new Exception("dialog " + steps[next].form + " not answered; boxes: " + string.Join(" | ", texts));
            return texts;
        }

        /// <summary>
        /// Clicks the named menu item (Mono's Items.Find does not search drop-downs).
        /// </summary>
        public static void ClickMenu(Form form, string name)
        {
            ToolStripItem Item(ToolStripItemCollection items) => items.Cast<ToolStripItem>()
                .Select(i => i.Name == name ? i : i is ToolStripDropDownItem d ? Item(d.DropDownItems) : null).FirstOrDefault(i => i != null);
            Item(form.MainMenuStrip.Items).PerformClick();
        }

        /// <summary>
        /// Answers Mono's open/save file dialog form with the file name given.
        /// </summary>
        public static void AnswerFileDialog(Form dialog, string fileName)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var owner = dialog.GetType().GetField("owner", flags).GetValue(dialog);
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(owner)).Text = fileName;
            ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(owner)).PerformClick();
        }
    }
}
