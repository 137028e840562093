// Stand-in for DevExpress.XtraSplashScreen (DevExpress WinForms, not served by any registry): the
// wait-form manager. ShowForm creates the given form and shows it over its parent on the
// caller's thread; CloseForm closes it.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager
    {
        private static Form _form;

        private SplashScreenManager() { }

        public static SplashScreenManager Default { get; } = new SplashScreenManager();

        public bool IsSplashFormVisible => _form != null && !_form.IsDisposed && _form.Visible;

        /// <summary>
        /// Shows the form on the caller's thread and ignores useFadeIn and useFadeOut, unlike
        /// DevExpress, which runs its wait form on a thread of its own.
        /// </summary>
        public static void ShowForm(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (Default.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("The splash form has already been opened.");
                return;
            }
            _form = (Form)Activator.CreateInstance(splashFormType);
            _form.StartPosition = parentForm == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            _form.ShowInTaskbar = false;
            _form.TopMost = true;
            if (parentForm != null && parentForm.IsHandleCreated) _form.Show(parentForm);
            else _form.Show();
            _form.Refresh();
        }

        public static void CloseForm() => CloseForm(false);

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (!Default.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("The splash form has already been closed.");
                return;
            }
            var form = _form;
            _form = null;
            if (form.InvokeRequired) form.BeginInvoke(new Action(form.Close));
            else form.Close();
        }
    }
}
