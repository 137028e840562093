using SysaLix.EasyVisionSystem;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EasyVisionSystem.MessageProvider;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSLib.Message;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// The pieces the main program's screens share: the camera viewer, the one-instance forms and
    /// the message providers.
    /// </summary>
    public class EasyVisionSystemTests
    {
        [Fact]
        public void CameraViewerFetchesTheFolderCameraImagesInTurnAndShowsWhatTheHostHandsBack()
        {
            var dir = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var first = Images.Gray(40, 30, (x, y) => 50)) first.Save(Path.Combine(dir, "1.bmp"), ImageFormat.Bmp);
            using (var second = Images.Gray(50, 30, (x, y) => 200)) second.Save(Path.Combine(dir, "2.bmp"), ImageFormat.Bmp);
            var camera = new LocalFileCamera(new CameraModel(LocalFileCameraController.Brand, CameraConstants.Generic), "TrivalId-001", dir);
            var processed = Images.Gray(10, 10, (x, y) => 0);
            using (var viewer = new CameraViewer { CCDIndex = 3 })
            {
                viewer.SetCameraInfo(camera, new CameraConfig());
                var before = new List<int>();
                var fetched = new List<int>();
                int shown = 0;
                viewer.BeforeFetchingImageHandler += (s, e) => before.Add(e.CCDIndex);
                viewer.AfterFetchingImageHandler += (s, e) =>
                {
                    fetched.Add(e.Image.Width);
                    if (e.Image.Width == 50) e.ProcessedImage = processed;
                };
                viewer.SetImageHandler += (s, e) => shown++;

                Assert.True(viewer.FetchImage());
                Assert.Equal(40, viewer.Image.Width);
                Assert.True(viewer.FetchImage());

                Assert.Equal(new[] { 3, 3 }, before);
                Assert.Equal(new[] { 40, 50 }, fetched);
                Assert.Same(processed, viewer.Image);
                Assert.Same(processed, viewer.CanvasPanel.Canvas.Image);
                Assert.Equal(2, shown);
            }
            camera.Uninit();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void FormShowManagerKeepsOneInstanceUntilDisposed()
        {
            var form = FormShowManager.Show<FrmWaiting>();
            Assert.Same(form, FormShowManager.Show<FrmWaiting>());
            Assert.True(form.Visible);
            FormShowManager.Dispose();
            Assert.True(form.IsDisposed);
            var again = FormShowManager.Show<FrmWaiting>();
            Assert.NotSame(form, again);
            FormShowManager.Dispose();
        }

        /// <summary>
        /// Registered as the start registers them: a message reaches the providers of its mode only.
        /// </summary>
        [Fact]
        public void MessageCenterHandsMessagesToTheRegisteredProvidersOfTheirMode()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            MessageCenter.Instance.Register(new ListViewProvider());
            MessageCenter.Instance.Register(new MessageDevToolTipProvider());
            MessageCenter.Instance.Register(new DbMessageProvider());
            var listed = new List<MessageEventArgs>();
            EventHandler<MessageEventArgs> handler = (s, e) => listed.Add(e);
            ListViewProvider.MessageHandler += handler;
            try
            {
                MessageCenter.Instance.Error("相机断开", MessageMode.LIST_VIEW);
                MessageCenter.Instance.Success("保存成功");
                var until = DateTime.Now.AddSeconds(2);
                while (listed.Count == 0 && DateTime.Now < until)
                {
                    Application.DoEvents();
                }
                Application.DoEvents();

                var message = Assert.Single(listed);
                Assert.Equal("相机断开", message.Title);
                Assert.Equal(MessageType.ERROR, message.Type);
            }
            finally
            {
                ListViewProvider.MessageHandler -= handler;
            }
        }
    }
}
