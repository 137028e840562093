using SysaLix.EasyCanvas.WindowsForms.Exts;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SysaLix.EasyCanvas.WindowsForms
{
    /// <summary>
    /// The Windows Forms control showing a <see cref="Canvas"/>, drawn with GDI+. The wheel zooms
    /// about the cursor; the control takes the focus when the mouse enters it, since Mono sends the
    /// wheel to the focused control.
    /// </summary>
    public class CanvasPanel : Control
    {
        public CanvasPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Canvas = new Canvas();
            Canvas.Invalidated += (s, e) => Invalidate();
            Canvas.ViewPort.ViewSize = ClientSize;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Canvas Canvas { get; }

        [DefaultValue(true)]
        public bool ChangeScaleOnMouseWheel { get; set; } = true;

        /// <summary>Repaint on every mouse move (for views that draw what follows the mouse).</summary>
        [DefaultValue(false)]
        public bool InvalidateOnMouseMoving { get; set; }

        public IScaleLevel ScaleLevel { get; set; } = new DefaultScaleLevel();

        /// <summary>A key pressed while the panel has the focus (arrow keys included).</summary>
        public event Action<CanvasKeyEventArgs> CanvasKeyDown;

        protected override bool IsInputKey(Keys keyData)
        {
            // The arrow keys come to OnKeyDown instead of moving the focus.
            var key = keyData & Keys.KeyCode;
            return key == Keys.Left || key == Keys.Right || key == Keys.Up || key == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            CanvasKeyDown?.Invoke(new CanvasKeyEventArgs(e.KeyCode));
            base.OnKeyDown(e);
        }

        protected override void OnResize(EventArgs e)
        {
            Canvas.ViewPort.ViewSize = ClientSize;
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Canvas.Paint(e.Graphics);
            base.OnPaint(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (!Focused)
                Focus();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused)
                Focus();
            Canvas.OnMouseDown(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Canvas.OnMouseMove(e);
            if (InvalidateOnMouseMoving)
                Invalidate();
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Canvas.OnMouseUp(e);
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (ChangeScaleOnMouseWheel && e.Delta != 0)
            {
                var level = ScaleLevel ?? new DefaultScaleLevel();
                Canvas.ViewPort.ZoomAt(e.Location, level.GetNextScale(Canvas.ViewPort.Scale, e.Delta));
                Invalidate();
            }
            base.OnMouseWheel(e);
        }
    }
}
