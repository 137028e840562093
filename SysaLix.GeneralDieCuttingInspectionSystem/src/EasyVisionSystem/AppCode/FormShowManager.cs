using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem.AppCode
{
    /// <summary>
    /// Keeps one modeless instance of each form it shows; showing it again brings it to the front.
    /// </summary>
    public static class FormShowManager
    {
        private static readonly Dictionary<Type, Form> _forms = new Dictionary<Type, Form>();

        public static T Show<T>() where T : Form, new()
        {
            if (!_forms.TryGetValue(typeof(T), out Form form) || form.IsDisposed)
            {
                form = new T();
                _forms[typeof(T)] = form;
            }
            if (form.WindowState == FormWindowState.Minimized)
            {
                form.WindowState = FormWindowState.Normal;
            }
            form.Show();
            form.BringToFront();
            form.Activate();
            return (T)form;
        }

        /// <summary>
        /// Closes every form it keeps, as when the project changes.
        /// </summary>
        public static void Dispose()
        {
            foreach (var form in _forms.Values)
            {
                if (!form.IsDisposed)
                {
                    form.Close();
                    form.Dispose();
                }
            }
            _forms.Clear();
        }
    }
}
