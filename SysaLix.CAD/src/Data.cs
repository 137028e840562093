/*
 * Holds a drawing control's view state as properties laid out for a property grid: the zoom text,
 * the mouse position and the selection box. Positions are kept in screen coordinates and in
 * drawing coordinates. Each setter stores a value only when it differs from the old one, then
 * raises PropertyChanged under its own property name. The drawing-coordinate points are hidden
 * from the grid and shown through read-only string properties instead.
 */
using CADImport;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SysaLix.CAD
{
    public class Data
    {
        /// <summary>
        /// Kept as display text; the setter neither parses nor checks it.
        /// </summary>
        private string _imageScale = "100%";
        [DisplayName("缩放比例")]
        [Category("A 通用")]
        public string ImageScale
        {
            get { return _imageScale; }
            set
            {
                // The early return means assigning an equal value raises no event.
                if (_imageScale == value) return;
                _imageScale = value;
                OnPropertyChanged();
            }
        }

        private Point _screenLocationMouse = Point.Empty;
        [DisplayName("屏幕位置")]
        [Category("B 鼠标")]
        public Point ScreenLocationMouse
        {
            get { return _screenLocationMouse; }
            set
            {
                if (_screenLocationMouse == value) return;
                _screenLocationMouse = value;
                OnPropertyChanged();
            }
        }

        private DPoint _cadLocationMouse = DPoint.Empty;
        /// <summary>
        /// Browsable(false) keeps this DPoint out of the grid; StrCadLocationMouse shows it there
        /// as text.
        /// </summary>
        [Browsable(false)]
        public DPoint CadLocationMouse
        {
            get { return _cadLocationMouse; }
            set
            {
                if (_cadLocationMouse == value) return;
                _cadLocationMouse = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Computed on each read and raises no event of its own; a change to CadLocationMouse is
        /// announced under the name CadLocationMouse, not this one.
        /// </summary>
        [DisplayName("内容位置")]
        [Category("B 鼠标")]
        public string StrCadLocationMouse
        {
            get { return string.Format("{0}, {1}", _cadLocationMouse.X, _cadLocationMouse.Y); }
        }

        private Point _screenLocationSelect = Point.Empty;
        [DisplayName("屏幕位置")]
        [Category("C 选择框")]
        public Point ScreenLocationSelect
        {
            get { return _screenLocationSelect; }
            set
            {
                if (_screenLocationSelect == value) return;
                _screenLocationSelect = value;
                OnPropertyChanged();
            }
        }
        private DPoint _cadLocationSelect = DPoint.Empty;
        [Browsable(false)]
        public DPoint CadLocationSelect
        {
            get { return _cadLocationSelect; }
            set
            {
                if (_cadLocationSelect == value) return;
                _cadLocationSelect = value;
                OnPropertyChanged();
            }
        }
        [DisplayName("内容位置")]
        [Category("C 选择框")]
        public string StrCadLocationSelect
        {
            get { return string.Format("{0}, {1}", _cadLocationSelect.X, _cadLocationSelect.Y); }
        }

        private Size _screenSizeSelect = Size.Empty;
        [DisplayName("屏幕尺寸")]
        [Category("C 选择框")]
        public Size ScreenSizeSelect
        {
            get { return _screenSizeSelect; }
            set
            {
                if (_screenSizeSelect == value) return;
                _screenSizeSelect = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the calling setter's name, so setters pass no argument; with
        /// no subscribers the null-conditional invoke does nothing.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
