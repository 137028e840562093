/*
 * Asks for width, height and header length in spin boxes, defaulting to 640 by 480 with no header.
 * It keeps the base Accept, so OK always closes, and callers read the three values as ints
 * afterwards.
 */
using System.Windows.Forms;

namespace SysaLix.AlgorithmLib.Helper
{
    /// <summary>Asks the size (and header length) of a .raw file that has no .info beside it.</summary>
    internal class RawInfoForm : SimpleDialog
    {
        private readonly NumericUpDown nudWidth = new NumericUpDown { Name = "nudWidth", Maximum = 100000, Value = 640 };
        private readonly NumericUpDown nudHeight = new NumericUpDown { Name = "nudHeight", Maximum = 100000, Value = 480 };
        private readonly NumericUpDown nudHeadLen = new NumericUpDown { Name = "nudHeadLen", Maximum = int.MaxValue };

        public RawInfoForm()
        {
            Text = "Raw16图像尺寸";
            Build(Fields(("宽", nudWidth), ("高", nudHeight), ("头长度", nudHeadLen)), true, 260, 96);
        }

        /// <summary>
        /// These hide the Form's Width and Height, so they give the spin box values only through a
        /// RawInfoForm reference.
        /// </summary>
        public new int Width => (int)nudWidth.Value;
        public new int Height => (int)nudHeight.Value;
        public int HeadLen => (int)nudHeadLen.Value;
    }
}
