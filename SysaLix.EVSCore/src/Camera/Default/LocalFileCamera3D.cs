/*
 * Simulates a 3D camera from a folder of depth files whose names end in "-3D" before the
 * extension, each optionally paired with a 2D image of the same name without that suffix. Start
 * marks the camera started and reloads the folder, then keeps Started only if the reload succeeds.
 * The reload runs one trial fetch to read the data size. Each FetchImage3D waits for a trigger
 * from SoftTrigger or HardTrigger on the shared auto-reset event, loads the depth data and any 2D
 * partner, then moves on to the next file, wrapping at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using SysaLix.EVSCore.Common;
using SysaLix.Geometry;
using SysaLix.Log;
using SysaLix.PluginCore.Json;
using Size = System.Drawing.Size;

namespace SysaLix.EVSCore.Camera.Default
{
    [JsonSerializeFlag("acb5c773-bd78-42aa-a68c-a4461ee79d2a")]
    public class LocalFileCamera3D : BaseCamera
    {
        private int _imageIndex = 0;

        private string _baseDir;

        public string BaseDir
        {
            get { return _baseDir; }
            set { _baseDir = value; }
        }

        private List<string> _imageFileList = new List<string>();
        private AutoResetEvent _fetchResetEvent;
        /// <summary>
        /// Suffix that marks depth files: part-3D.tif is a depth file and part.tif is its 2D
        /// partner.
        /// </summary>
        private string ext3D = "-3D";

        /// <summary>
        /// _baseDir stays null here, so Start then fails with the empty-directory message.
        /// </summary>
        public LocalFileCamera3D()
        {
            Config = new CameraConfig();
            _fetchResetEvent = new AutoResetEvent(false);
        }

        public LocalFileCamera3D(ICameraModel model, string id) : this(model, id, CameraConstants.LocalFileCamera3DFolder) { }
        public LocalFileCamera3D(ICameraModel model, string id, string dir) : base(model, id)
        {
            Config = new CameraConfig();
            _baseDir = dir;

            _fetchResetEvent = new AutoResetEvent(false);
        }

        public override OperationResult Start()
        {
            // The sizing fetch in ReloadCameraDir needs the camera marked as started.
            Started = true;
            var rst = ReloadCameraDir();
            Started = rst.Success;


            return rst;
        }

        public override OperationResult Disconnect()
        {
            // Drops a trigger that no fetch has consumed yet.
            _fetchResetEvent.Reset();

            return base.Disconnect();
        }

        public virtual bool HardTrigger()
        {
            bool triggered = _fetchResetEvent.Set();
            LoggerHelper.Info($"LocalFileCamera3D 模拟硬触发 {triggered}");
            return triggered;
        }

        public override bool SoftTrigger()
        {
            Thread.Sleep(10);
            return _fetchResetEvent.Set();
        }


        public override OperationResult<Image3D> FetchImage3D(uint timeoutInMs)
        {
            OperationResult<Image3D> rst = new OperationResult<Image3D>();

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
                    rst.Message = "目录" + _baseDir + "为空或不存在,获取图像失败";
                    return rst;
                }

                // Timeouts and the checks above return before the index advances, so the same file
                // is served next time.
                if (!_fetchResetEvent.WaitOne((int)timeoutInMs))
                {
                    rst.Success = false;
                    rst.Message = $"LocalFileCamera3D 取图超时{timeoutInMs}ms";
                    return rst;
                }

                rst.Data = new Image3D();
                var imageFile = _imageFileList[_imageIndex];
                var fileName = Path.GetFileNameWithoutExtension(imageFile);
                // Strips the suffix length from the name: dir/part-3D.tif gives part-3D, then
                // part, then dir/part.tif. The list holds only names ending in the suffix, so the
                // Substring length is never negative.
                var file2D = Path.Combine(Path.GetDirectoryName(imageFile), fileName.Substring(0, fileName.Length - ext3D.Length) + Path.GetExtension(imageFile));
                // A missing 2D file leaves Raw2DImage unset, and the fetch still succeeds.
                if (File.Exists(file2D))
                {
                    rst.Data.Raw2DImage = ImageUtility.LoadBitmapFromFile(file2D);
                }
                rst.Data.Z3DImage = Image3DHelper.Load3DImage(imageFile);
                rst.Success = true;
            }
            catch (Exception ex)
            {
                rst.Success = false;
                rst.Message = "取图出错:" + ex.Message;
            }

            // This runs after a success and after a load error, so a failing file is skipped next
            // time. The list is nonempty here because an empty one returned earlier.
            _imageIndex++;
            _imageIndex %= _imageFileList.Count;

            return rst;
        }

        protected override string[] GetSupportedPixelFormatsInternal()
        {
            return new[] { "Mono8" };
        }

        private OperationResult ReloadCameraDir()
        {

            if (string.IsNullOrWhiteSpace(_baseDir))
            {
                return new OperationResult() { Success = false, Message = "目录为空" };
            }


            var dir = new DirectoryInfo(_baseDir);
            if (!dir.Exists)
            {
                return new OperationResult() { Success = false, Message = "目录不存在:" + _baseDir };
            }


            _imageFileList.Clear();
            _imageIndex = 0;

            var list = dir.GetFiles("*.*", SearchOption.TopDirectoryOnly).OrderBy(o => o.Name);
            // EndsWith is case-sensitive here, so part-3d.tif is not listed. Files without the
            // suffix, including the 2D partners, are left out.
            _imageFileList.AddRange(list.Where(x => x.FullName.IsImageFileByExt() && x.FullName.EndsWith(ext3D + Path.GetExtension(x.FullName))).Select(x => x.FullName));

            if (_imageFileList.Count > 0)
            {
                // The soft trigger gives the trial fetch a signal to consume, so it reads the
                // first file without an outside trigger. It relies on Start having set Started
                // first.
                SoftTrigger();

                var rstFetch3Dimg = FetchImage3D();
                if (rstFetch3Dimg.Success)
                {
                    // The camera size comes from the depth data, not the 2D image. If the trial
                    // fetch fails, the previous size stays and the reload still succeeds.
                    this.Width = (uint)rstFetch3Dimg.Data.DataWidth;
                    this.Height = (uint)rstFetch3Dimg.Data.DataHeight;
                    Config.CameraParamInfo.ROI.Size = new Size((int)Width, (int)Height);
                }

                // The trial fetch moved the index on; setting it back makes normal fetches start
                // at the first file.
                _imageIndex = 0;
            }

            LoggerHelper.Debug($"{nameof(LocalFileCamera3D)} {Id} ReloadBaseDir {_baseDir}");
            // This is returned even when no depth file was found; fetches then report an empty
            // directory.
            return new OperationResult() { Success = true };
        }

    }

}
