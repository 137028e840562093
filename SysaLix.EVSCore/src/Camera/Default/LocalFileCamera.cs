/*
 * Simulates a camera by serving image files from one folder. Start scans the top level of BaseDir
 * for image files, sorts them by name, takes Width, Height and the config ROI size from the first
 * file, and marks the camera started only when the scan succeeds. Each FetchImage blocks until
 * SoftTrigger or HardTrigger signals the shared auto-reset event, then loads the current file and
 * moves on to the next, wrapping at the end. Disconnect discards a trigger that no fetch has
 * consumed yet.
 */
using SysaLix.PluginCore.Json;
using SysaLix.EVSCore.Common;
using SysaLix.Log;
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Size = System.Drawing.Size;
using SysaLix.Geometry;

namespace SysaLix.EVSCore.Camera.Default
{
    [JsonSerializeFlag("bfe952e6-e8cb-4def-89c8-945cae08b3df")]
    public class LocalFileCamera : BaseCamera
    {
        private int _imageIndex = 0;

        public string BaseDir { get; set; }

        private readonly List<string> _imageFileList = new List<string>();
        /// <summary>
        /// A Set with no fetch waiting stays signalled until the next WaitOne consumes it, so
        /// several triggers before one fetch count as one.
        /// </summary>
        private readonly AutoResetEvent _fetchResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// BaseDir stays null here, so Start fails with the empty-directory message until BaseDir
        /// is assigned.
        /// </summary>
        public LocalFileCamera()
        {
            Config = new CameraConfig();
        }

        public LocalFileCamera(ICameraModel model, string id) : this(model, id, CameraConstants.LocalFileCameraFolder) { }
        public LocalFileCamera(ICameraModel model, string id, string dir) : base(model, id)
        {
            Config = new CameraConfig();
            BaseDir = dir;
        }

        public override OperationResult Start()
        {
            var rst = ReloadCameraDir();
            Started = rst.Success;


            return rst;
        }

        public override OperationResult Disconnect()
        {
            // Clearing a pending trigger keeps the next fetch from returning at once on a trigger
            // set before the disconnect.
            _fetchResetEvent.Reset();

            return base.Disconnect();
        }

        public virtual bool HardTrigger()
        {
            bool triggered = _fetchResetEvent.Set();
            LoggerHelper.Info($"LocalFileCamera 模拟硬触发 {triggered}");
            return triggered;
        }

        public override bool SoftTrigger()
        {
            Thread.Sleep(10);
            return _fetchResetEvent.Set();
        }


        public override OperationResult<Bitmap> FetchImage(uint timeoutInMs)
        {
            OperationResult<Bitmap> rst = new OperationResult<Bitmap>();

            try
            {
                if (!Started)
                {
                    rst.Success = false;
                    rst.Message = "相机没有启动";
                    return rst;
                }
                if (_imageFileList.Count == 0)
                {
                    rst.Success = false;
                    rst.Message = "目录" + BaseDir + "为空或不存在,获取图像失败";
                    return rst;
                }

                // A timeout returns before the index advances, so the same file is served by the
                // next fetch.
                if (!_fetchResetEvent.WaitOne((int)timeoutInMs))
                {
                    rst.Success = false;
                    rst.Message = $"LocalFileCamera 取图超时{timeoutInMs}ms";
                    return rst;
                }

                var dstImage = ImageUtility.LoadBitmap(_imageFileList[_imageIndex]);
                dstImage.Tag = DateTime.Now;
                rst.Data = dstImage;
                rst.Success = true;
            }
            catch (Exception ex)
            {
                rst.Success = false;
                rst.Message = "取图出错:" + ex.Message;
            }

            // This is reached on success and when loading throws, so an unreadable file is skipped
            // next time. With three files, index 2 becomes 3 and 3 % 3 wraps it to 0. The count is
            // nonzero here because an empty list returned earlier.
            _imageIndex++;
            _imageIndex %= _imageFileList.Count;

            return rst;

        }

        protected override string[] GetSupportedPixelFormatsInternal()
        {
            return new[] { "Mono8" };
        }

        /// <summary>
        /// The exposure is only kept, as a file has no sensor; it does not change the images.
        /// </summary>
        private int _exposure;

        public override int GetExposure()
        {
            return _exposure;
        }

        public override bool SetExposure(int expoValue)
        {
            _exposure = expoValue;
            return true;
        }

        /// <summary>
        /// The list is cleared and the index reset only after both directory checks pass, so a
        /// failed reload keeps the previous list.
        /// </summary>
        private OperationResult ReloadCameraDir()
        {
            if (string.IsNullOrWhiteSpace(BaseDir))
            {
                return new OperationResult() { Success = false, Message = "目录为空" };
            }


            var dir = new DirectoryInfo(BaseDir);
            if (!dir.Exists)
            {
                return new OperationResult() { Success = false, Message = "目录不存在:" + BaseDir };
            }


            _imageFileList.Clear();
            _imageIndex = 0;

            // OrderBy uses culture-aware string order, not numeric order: img10.bmp sorts before
            // img2.bmp because '1' comes before '2'.
            var list = dir.GetFiles("*.*", SearchOption.TopDirectoryOnly).OrderBy(o => o.Name);
            _imageFileList.AddRange(list.Where(x => x.FullName.IsImageFileByExt()).Select(x => x.FullName));

            if (_imageFileList.Count > 0)
            {
                // Only the first file sets the size, and later files of another size are not
                // checked. A null bitmap leaves the previous Width and Height.
                var bmp = ImageUtility.LoadBitmapFromFile(_imageFileList[0]);
                if (bmp != null)
                {
                    this.Width = (uint)bmp.Width;
                    this.Height = (uint)bmp.Height;
                    Config.CameraParamInfo.ROI.Size = new Size((int)Width, (int)Height);
                }
            }

            LoggerHelper.Debug($"{nameof(LocalFileCamera)} {Id} ReloadBaseDir {BaseDir}");
            // This is returned even when no image file was found, so Start marks the camera
            // started and FetchImage then reports the empty directory.
            return new OperationResult() { Success = true };
        }

    }

}
