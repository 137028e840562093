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
                        var field = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(field?.GetValue(box) as string ?? box.Text);
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
