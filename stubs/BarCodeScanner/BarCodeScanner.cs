// Stand-in for SysaLix.BarCodeScanner's BarCodeScanner, which reads a keyboard-wedge HID scanner
// through Win32 raw input for a window (a device library that can't be had). Mono has no raw
// input, so this listens to the window's own key input instead: it turns on the form's KeyPreview,
// collects the characters typed into it, and on Enter raises ScanEvent with the text collected (if
// any). Keys from any keyboard count, not only the chosen device; the event comes on the UI thread.
using System;
using System.Text;
using System.Windows.Forms;

namespace SysaLix.BarCodeScanner
{
    public class BarCodeScanner : IDisposable
    {
        private readonly Form _form;
        private readonly bool _keyPreview;
        private readonly StringBuilder _text = new StringBuilder();
        private bool _disposed;

        /// <summary>
        /// A barcode is the text typed up to Enter.
        /// </summary>
        public event EventHandler<string> ScanEvent;

        /// <summary>
        /// Listens to the form of window hwnd. device names the scanner to read; exclusive is taken
        /// and ignored (its meaning in the device library is not known).
        /// </summary>
        public BarCodeScanner(IntPtr hwnd, HidDevice device, bool exclusive)
        {
            _form = Control.FromHandle(hwnd)?.FindForm();
            if (_form == null)
            {
                throw new ArgumentException("The handle is not a window of this program.", nameof(hwnd));
            }
            _keyPreview = _form.KeyPreview;
            _form.KeyPreview = true;
            _form.KeyPress += Form_KeyPress;
        }

        private void Form_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' || e.KeyChar == '\n')
            {
                var barcode = _text.ToString();
                _text.Clear();
                if (barcode.Length > 0)
                {
                    ScanEvent?.Invoke(this, barcode);
                }
            }
            else if (!char.IsControl(e.KeyChar))
            {
                _text.Append(e.KeyChar);
            }
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            _form.KeyPress -= Form_KeyPress;
            if (!_form.IsDisposed)
            {
                _form.KeyPreview = _keyPreview;
            }
            _text.Clear();
        }
    }
}
