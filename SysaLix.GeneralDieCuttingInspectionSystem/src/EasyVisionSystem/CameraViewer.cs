/*
 * Shows one camera's images on a canvas under a top bar holding a caption, an exposure spinner, a
 * continuous check box and a fetch button. SetCameraInfo binds a camera and its config and loads
 * the config's exposure into the spinner through SetExpousreTime, whose guard flag keeps that
 * value from being written back. FetchImage runs from the button, or again and again on a worker
 * task while the box stays ticked. It raises the before-fetch event, fetches through
 * CameraCaptureImageMgr, raises the after-fetch event and hands the processed image, or else the
 * raw one, to SetImage, which moves onto the control's thread.
 */
using DevExpress.XtraEditors;
using SysaLix.EasyCanvas.WindowsForms;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSLib.Cameras;
using SysaLix.EVSLib.Message;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// Live view of one camera on a canvas: fetches one image, or runs on continuously, from the
    /// camera with its config. Before each fetch the host lights the flash
    /// (BeforeFetchingImageHandler), after it the host may hand back a processed image
    /// (AfterFetchingImageHandler), and each image shown raises SetImageHandler.
    /// </summary>
    public class CameraViewer : XtraUserControl
    {
        private readonly LabelControl lblCaption;
        private readonly SimpleButton btnFetchImage;
        private readonly CheckEdit ckbContinuous;
        private readonly LabelControl lblExposure;
        private readonly SpinEdit spinExposure;
        /// <summary>
        /// True only while SetExpousreTime writes the spinner, so the ValueChanged handler does not
        /// push a value that came from the config back into the config and camera.
        /// </summary>
        private bool _settingExposure;

        /// <summary>
        /// Raised on whatever thread runs FetchImage, which is a worker task during continuous
        /// fetching, with CCDIndex and ConfigIndex filled and no image yet.
        /// </summary>
        public event EventHandler<FetchImageEventArgs> BeforeFetchingImageHandler;

        /// <summary>
        /// Raised only after a successful fetch, with Image set; a handler that sets ProcessedImage
        /// replaces what is shown, otherwise the raw image is shown.
        /// </summary>
        public event EventHandler<FetchImageEventArgs> AfterFetchingImageHandler;

        /// <summary>
        /// Raised on the control's thread after Image and the canvas background have been updated.
        /// </summary>
        public event EventHandler SetImageHandler;

        public CameraViewer()
        {
            CanvasPanel = new CanvasPanel { Dock = DockStyle.Fill, Name = "canvasPanel" };
            var pnlTop = new Panel { Dock = DockStyle.Top, Height = 30 };
            lblCaption = new LabelControl { Location = new Point(4, 8), AutoSize = true };
            btnFetchImage = new SimpleButton { Text = "取图", Size = new Size(60, 24), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            ckbContinuous = new CheckEdit { Text = "连续", Size = new Size(56, 24), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            lblExposure = new LabelControl { Text = "曝光(us)", AutoSize = true, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            spinExposure = new SpinEdit { Size = new Size(80, 24), Maximum = 10000000, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            pnlTop.Controls.AddRange(new Control[] { lblCaption, lblExposure, spinExposure, ckbContinuous, btnFetchImage });
            // Right-anchored controls are placed again on each resize, measured from the bar's
            // right edge: for a 400-pixel bar the button sits at x 336, the check box at 276, the
            // spinner at 190 and its label at 134.
            pnlTop.Resize += (s, e) =>
            {
                btnFetchImage.Location = new Point(pnlTop.Width - 64, 3);
                ckbContinuous.Location = new Point(pnlTop.Width - 124, 3);
                spinExposure.Location = new Point(pnlTop.Width - 210, 3);
                lblExposure.Location = new Point(pnlTop.Width - 266, 8);
            };
            // The Fill canvas is added before the Top bar so that the bar is docked first and the
            // canvas takes only the area left below it.
            Controls.Add(CanvasPanel);
            Controls.Add(pnlTop);

            btnFetchImage.Click += (s, e) => FetchImage();
            ckbContinuous.CheckedChanged += (s, e) =>
            {
                if (ckbContinuous.Checked)
                {
                    // Only ticking starts a worker; unticking does nothing here and just ends the
                    // loop at its next check.
                    Task.Run(FetchContinuously);
                }
            };
            spinExposure.ValueChanged += (s, e) =>
            {
                // Before SetCameraInfo has given a config, spinner changes are ignored; with a
                // config but no camera, only the config is updated.
                if (!_settingExposure && CameraConfig != null)
                {
                    // The spinner's decimal value is truncated to whole microseconds for both the
                    // config and the camera.
                    CameraConfig.CameraParamInfo.ExposureInUs = (int)spinExposure.Value;
                    Camera?.SetExposure((int)spinExposure.Value);
                }
            };
        }

        public string Caption
        {
            get => lblCaption.Text;
            set => lblCaption.Text = value;
        }

        /// <summary>
        /// Used in messages, in the fetch parameters and for the flow lookup; a negative value
        /// turns off the flow fallback in FetchImage.
        /// </summary>
        public int CCDIndex { get; set; }

        public bool ExposureEnabled
        {
            get => spinExposure.Enabled;
            set => spinExposure.Enabled = value;
        }

        public bool ExposureVisible
        {
            get => spinExposure.Visible;
            // Hides or shows the spinner together with its label, while the getter reads only the
            // spinner.
            set => spinExposure.Visible = lblExposure.Visible = value;
        }

        public ICamera Camera { get; private set; }

        public ICameraConfig CameraConfig { get; private set; }

        /// <summary>
        /// The image shown.
        /// </summary>
        public Bitmap Image { get; private set; }

        public CanvasPanel CanvasPanel { get; }

        public void SetCameraInfo(ICamera camera, ICameraConfig cameraConfig)
        {
            Camera = camera;
            CameraConfig = cameraConfig;
            // Either argument may be null; a null config leaves the last exposure shown in the
            // spinner.
            if (cameraConfig != null)
            {
                SetExpousreTime(cameraConfig.CameraParamInfo.ExposureInUs);
            }
        }

        /// <summary>
        /// Shows the exposure without writing it to the camera again.
        /// </summary>
        public void SetExpousreTime(int exposureInUs)
        {
            _settingExposure = true;
            // Clamped into the spinner's range, so with Maximum 10,000,000 a config value of
            // 12,000,000 shows as 10,000,000; the config keeps its own value, because the guard
            // blocks the write-back.
            spinExposure.Value = Math.Max(spinExposure.Minimum, Math.Min(spinExposure.Maximum, exposureInUs));
            _settingExposure = false;
        }

        /// <summary>
        /// Shows the image (on the control's thread) and raises SetImageHandler.
        /// </summary>
        public void SetImage(Bitmap image, bool fitView = true)
        {
            if (InvokeRequired)
            {
                // A call from a worker is queued and returns at once, so the image can appear
                // after FetchImage has already returned true.
                BeginInvoke(new Action(() => SetImage(image, fitView)));
                return;
            }
            // Image is set before the canvas and the event, so SetImageHandler subscribers read
            // the new image.
            Image = image;
            CanvasPanel.Canvas.SetBackgroundImage(image);
            if (fitView)
            {
                CanvasPanel.Canvas.FitView();
            }
            SetImageHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fetches one image from the camera with its config and shows it; may run on any thread.
        /// </summary>
        public bool FetchImage()
        {
            // A viewer bound to a CCD without camera info (an image-folder camera) fetches from
            // that CCD's flow.
            if (Camera == null && CCDIndex >= 0 && ProjectManager.CurrentProject?.GetImageProcessFlow(CCDIndex) is ImageProcessFlowConfig flow)
            {
                // Only the flow's first camera config is used; the binding stays, so later fetches
                // skip this lookup.
                SetCameraInfo(flow.Camera, flow.CameraConfigs[0]);
            }
            if (Camera == null)
            {
                MessageCenter.Instance.Error($"CCD{CCDIndex} 没有相机", MessageMode.MessageBox);
                return false;
            }
            // ConfigIndex falls back to 0 without a config; a BeforeFetching handler may change
            // args.ConfigIndex, and the changed value is the one passed to the fetch.
            var args = new FetchImageEventArgs { CCDIndex = CCDIndex, ConfigIndex = CameraConfig?.Index ?? 0 };
            BeforeFetchingImageHandler?.Invoke(this, args);
            var result = CameraCaptureImageMgr.FetchSingleImage(new FetchSingleImageParam(CCDIndex, args.ConfigIndex, true, false), Camera, CameraConfig);
            if (!result.Success)
            {
                MessageCenter.Instance.Error($"CCD{CCDIndex} 取图失败: {result.Message}", MessageMode.MessageBox);
                return false;
            }
            args.Image = result.Data.BitmapImage;
            AfterFetchingImageHandler?.Invoke(this, args);
            SetImage(args.ProcessedImage ?? args.Image, true);
            return true;
        }

        private void FetchContinuously()
        {
            // The body is empty because each pass is one whole fetch and display; the loop ends
            // when the control is disposed, the box is unticked or a fetch fails, and a failure
            // has already shown an error box.
            while (!IsDisposed && ckbContinuous.Checked && FetchImage())
            {
            }
        }
    }
}
