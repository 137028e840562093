/*
 * Saves images off the caller's thread. Enqueue drops requests that have no image or no file name,
 * counts the rest and hands them to a single background thread started by the static constructor.
 * That thread saves them in arrival order and raises OnImageSaved with the full path. It then
 * disposes the bitmap if asked and decrements the count, even when saving failed, so Count
 * includes the image being saved. RenderDetecionResult separately draws a result image from a
 * source bitmap and its finished tools, all drawing serialized by one lock.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.Log;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SysaLix.EVSLib.Output
{
    /// <summary>
    /// 图像保存队列：一个后台线程依次保存，保存后以完整路径通知 OnImageSaved
    /// </summary>
    public static class ImageSaveQueue
    {
        /// <summary>
        /// 可选的保存格式
        /// </summary>
        public static readonly string[] SaveImageFormats = { "BMP", "JPG", "PNG" };

        /// <summary>
        /// No bounded capacity is set, so Add never blocks, and pending bitmaps stay in memory
        /// until the worker reaches them.
        /// </summary>
        private static readonly BlockingCollection<ImageSaveParam> Queue = new BlockingCollection<ImageSaveParam>();

        /// <summary>
        /// Changed only through Interlocked, by callers in Enqueue and by the worker in Run.
        /// </summary>
        private static int _count;

        /// <summary>
        /// 保存完一幅图像，参数为文件的完整路径
        /// </summary>
        public static event EventHandler<string> OnImageSaved;

        /// <summary>
        /// 尚未保存完的图像数量
        /// </summary>
        public static int Count => _count;

        static ImageSaveQueue()
        {
            // A background thread, so it does not keep the process alive. It loops for the life of
            // the process because nothing in this class completes the queue.
            var thread = new Thread(Run) { IsBackground = true, Name = "ImageSaveQueue" };
            thread.Start();
        }

        public static void Enqueue(ImageSaveParam param)
        {
            // Rejected requests are neither counted nor disposed, even with AutoDispose set; the
            // caller still holds the bitmap.
            if (param?.Image == null || string.IsNullOrWhiteSpace(param.FileName))
            {
                return;
            }
            Interlocked.Increment(ref _count);
            Queue.Add(param);
        }

        /// <summary>
        /// 格式名（BMP、JPG、PNG）对应的图像格式
        /// </summary>
        public static ImageFormat GetImageFormat(string format)
        {
            switch ((format ?? string.Empty).ToUpperInvariant())
            {
                case "BMP": return ImageFormat.Bmp;
                case "PNG": return ImageFormat.Png;
                // Anything else, including null and "JPG", falls back to JPEG.
                default: return ImageFormat.Jpeg;
            }
        }

        private static void Run()
        {
            // Blocks until an item arrives and yields items in the order they were added.
            foreach (var param in Queue.GetConsumingEnumerable())
            {
                try
                {
                    // GetFullPath resolves a relative name against the current directory, so the
                    // folder created here is the one Save writes into.
                    var dir = Path.GetDirectoryName(Path.GetFullPath(param.FileName));
                    Directory.CreateDirectory(dir);
                    param.Image.Save(param.FileName, param.SaveFormat ?? ImageFormat.Jpeg);
                    // Handlers run on this worker thread with a null sender. An exception thrown
                    // by a handler lands in the catch below and is logged as a save error.
                    OnImageSaved?.Invoke(null, Path.GetFullPath(param.FileName));
                }
                catch (Exception ex)
                {
                    LoggerHelper.Error($"保存图像 {param.FileName} 出错: {ex.Message}", ex);
                }
                finally
                {
                    // Runs whether the save succeeded or not, so Count gets back to zero only
                    // after every dequeued item is finished.
                    if (param.AutoDispose)
                    {
                        param.Image.Dispose();
                    }
                    Interlocked.Decrement(ref _count);
                }
            }
        }

        /// <summary>
        /// 在图像副本（24 位彩色）上画出算法工具的 ROI、结果与 NG 工具编号；OK/NG 工具各按设置画或不画
        /// </summary>
        private static readonly object RenderLocker = new object();

        public static Bitmap RenderDetecionResult(Bitmap image, IEnumerable<IAlgorithmTool> algorithmTools, float penWidth, float fontSize, bool displayResultAlgorithmIds,
            bool okAlgorithmRoi, bool ngAlgorithmRoi, bool okAlgorithmResult, bool ngAlgorithmResult)
        {
            // Drawing goes onto a new 24-bit copy, so the source bitmap is never modified. This
            // also gives a drawable Graphics even when the source uses an indexed or alpha format.
            var bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
            // Null and unfinished tools are left out of every drawing step and out of the NG id
            // list.
            var tools = (algorithmTools ?? new IAlgorithmTool[0]).Where(x => x != null && x.IsFinished).ToArray();
            var setting = Settings.AppSetting.Instance;
            // GDI+ under Mono is not safe for drawing text from several threads at once.
            lock (RenderLocker)
            {
                // Sizes are in pixels and clamped to at least 1, so a zero or negative pen width
                // or font size still draws.
                using (var g = Graphics.FromImage(bitmap))
                using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(fontSize, 1), GraphicsUnit.Pixel))
                {
                    g.DrawImage(image, 0, 0, image.Width, image.Height);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    foreach (var tool in tools)
                    {
                        var color = tool.IsNg ? setting.Color4NG : setting.Color4OK;
                        // Only tools that expose canvas tools have ROIs. Other tools get an empty
                        // array, and their text is placed at (2,2).
                        var rois = (tool as ICanvasToolRequired)?.CanvasTools?.Where(x => x?.AutoRoiData != null).Select(x => x.AutoRoiData).ToArray() ?? new IRoiData[0];
                        using (var pen = new Pen(color, Math.Max(penWidth, 1)))
                        using (var brush = new SolidBrush(color))
                        {
                            if (tool.IsNg ? ngAlgorithmRoi : okAlgorithmRoi)
                            {
                                foreach (var roi in rois)
                                {
                                    // Each ROI is drawn around its center and rotated by Angle.
                                    // For example, a 40x20 ROI at (100,50) is the rectangle from
                                    // (-20,-10) to (20,10) around that point. Restore undoes the
                                    // transform before the next ROI.
                                    var state = g.Save();
                                    g.TranslateTransform(roi.CenterX, roi.CenterY);
                                    g.RotateTransform(roi.Angle);
                                    g.DrawRectangle(pen, -roi.Width / 2, -roi.Height / 2, roi.Width, roi.Height);
                                    g.Restore(state);
                                }
                            }
                            if (tool.IsNg ? ngAlgorithmResult : okAlgorithmResult)
                            {
                                // The text starts 2 pixels below the first ROI's bounding box, or
                                // at (2,2) when there is no ROI.
                                var at = rois.Length > 0 ? new PointF(rois[0].BoundingBox.Left, rois[0].BoundingBox.Bottom + 2) : new PointF(2, 2);
                                // Lists every output that has a value as Code=value, giving for
                                // example "101 Area=12.500 Count=3".
                                var text = string.Join(" ", tool.OutputProperties.Values.Where(x => x.Value != null)
                                    .Select(x => $"{x.Property?.Code}={FormatValue(x.Value)}"));
                                g.DrawString($"{tool.Id} {text}", font, brush, at);
                            }
                        }
                    }
                    if (displayResultAlgorithmIds)
                    {
                        var ids = string.Join(",", tools.Where(x => x.IsNg).Select(x => x.Id));
                        if (ids.Length > 0)
                        {
                            using (var brush = new SolidBrush(setting.Color4NG))
                            {
                                // The position comes from the current project's setting, or
                                // (10,10) when there is no project or no setting.
                                var location = Settings.ProjectManager.CurrentProject?.LoadSetting<Settings.ProjectSetting>()?.ResultAlgorithmToolIdsStringLocation ?? new Point(10, 10);
                                g.DrawString("NG: " + ids, font, brush, location);
                            }
                        }
                    }
                }
            }
            return bitmap;
        }

        private static string FormatValue(object value)
        {
            // Floating-point values get three decimals (12.5 becomes 12.500); all other values use
            // ToString.
            return value is double || value is float ? Convert.ToDouble(value).ToString("F3") : value.ToString();
        }
    }
}
