/*
 * Runs an ordered list of image preprocessors over the part of an image inside the detection ROI
 * and writes the result back. Run cuts the bounding box of the ROI into a working bitmap, passes
 * it through each active preprocessor in turn, pastes it back into the source image, stores a
 * clone in ProcessedImage and raises PreprocessedImageUpdated. Run owns the working bitmap and
 * disposes it in finally, and ProcessedImage disposes the bitmap it held before when a new one
 * arrives.
 */
using SysaLix.Log;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Preprocessor;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using EVSArithmCaller;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public class PreprocessorChain
    {
        /// <summary>
        /// One list backs GetPreprocessors, Processors and the Run overload without a list, so
        /// edits made through Processors reach all three.
        /// </summary>
        private List<IPreprocessor> _Preprocessors = new List<IPreprocessor>();

        public IReadOnlyList<IPreprocessor> GetPreprocessors() => _Preprocessors;

        public event EventHandler PreprocessedImageUpdated;

        public void AddPreprocessors(List<Preprocessor.IPreprocessor> PreprocessorList)
        {
            _Preprocessors.AddRange(PreprocessorList);
        }

        public void Clear()
        {
            _Preprocessors.Clear();
        }

        public List<IPreprocessor> Processors
        {
            get { return _Preprocessors; }
            // A null assignment becomes an empty list, so the Run overload over this list never
            // loops over null.
            set { _Preprocessors = value ?? new List<IPreprocessor>(); }
        }

        /// <summary>
        /// 预处理
        /// </summary>
        /// <param name="image">原始图像</param>
        /// <param name="referenceImage">基准图像，执行比较时用于比较的图像</param>
        /// <returns>处理后的图像</returns>
        public OperationResult<Bitmap> Run(Bitmap image,
            IList<IPreprocessor> Preprocessors,
            Bitmap referenceImage,
            DetectionRegion detectionRegion)
        {
            // With no region the whole image is used: a 640x480 image gets an ROI centred at
            // (320,240) with the image's size, whose unrotated bounding box is (0,0,640,480).
            if (detectionRegion == null)
                detectionRegion = new DetectionRegion()
                {
                    Region = new GraspRoi.SetRectRoi()
                    {
                        Location = new PointF(image.Width / 2f, image.Height / 2f),
                        Width = image.Width,
                        Height = image.Height,
                    }
                };
            // The working sub-image is declared outside try so finally can dispose it on every
            // exit path.
            Bitmap temp = null;
            try
            {
                //取得ROI范围内的图像，预处理都只针对ROI范围内的图像操作
                var roiBoundingBox = detectionRegion.Region.BoundingBox;
                // The bounding box is truncated to int, so (10.7, 20.2, 100.9, 50.5) crops at x
                // 10, y 20 with size 100 by 50; for a rotated ROI the crop is its axis-aligned
                // box, not the rotated shape.
                if (!EVSArithm.Instance.getSub(image,
                    (int)roiBoundingBox.X, (int)roiBoundingBox.Y,
                    (int)roiBoundingBox.Width, (int)roiBoundingBox.Height, ref temp))
                {
                    return new OperationResult<Bitmap>()
                    {
                        Success = false,
                        Message = "预处理前子图获取失败",
                    };
                }
                // Preprocessors run in list order and inactive ones are skipped; each gets the
                // current sub-image plus the full detection region.
                foreach (var preprocessor in Preprocessors)
                {
                    if (preprocessor.IsActive)
                    {
                        // The reference image is handed over just before the run, for
                        // preprocessors that compare against it.
                        if (preprocessor is IReferenceBasedPreprocessor)/*是否需传入基准图像*/
                        {
                            ((IReferenceBasedPreprocessor)preprocessor).ReferenceImage = referenceImage;
                        }
                        var t0 = DateTime.Now;
                        var r = preprocessor.Run(temp, detectionRegion);
                        var t1 = DateTime.Now;
                        LoggerHelper.Debug($"预处理算法({preprocessor.Name})耗时(ms): {(t1 - t0).TotalMilliseconds:F0}");
                        // On failure the preprocessor's own result is returned as is, and nothing
                        // is written back into the source image.
                        if (!r.Success) return r;

                        // A new bitmap from a preprocessor replaces the working one after the old
                        // one is disposed; when the same bitmap comes back it is kept, since
                        // disposing it would destroy the data still in use.
                        if (!ReferenceEquals(temp, r.Data))
                        {
                            temp?.Dispose();
                            temp = r.Data;
                        }
                    }
                }
                // Writes the processed sub-image back at the top-left of the bounding box; image
                // is passed by ref, and the returned Data is image as it stands after this call.
                if (!EVSArithm.Instance.setSub(ref image, temp, (int)roiBoundingBox.X, (int)roiBoundingBox.Y))
                {
                    return new OperationResult<Bitmap>()
                    {
                        Success = false,
                        Message = "预处理后设置子图失败",
                    };
                }
                // ProcessedImage takes the bitmap CloneBitmap returns for image, and its setter
                // disposes the one stored before; subscribers are told only after the write-back
                // has succeeded.
                ProcessedImage = ImageUtility.CloneBitmap(image);
                OnPreprocessedImageUpdated();
                return new OperationResult<Bitmap>()
                {
                    Success = true,
                    Data = image,
                };
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into a failed result carrying its message, so
                // Run reports errors through its result rather than throwing.
                LoggerHelper.Error("预处理出错", ex);
                return new OperationResult<Bitmap>()
                {
                    Success = false,
                    Message = ex.Message,
                };
            }
            finally
            {
                // Runs on every path, early returns included, so the working sub-image never
                // outlives Run and the write-back must be complete by this point.
                temp?.Dispose();
            }
        }

        /// <summary>
        /// 预处理
        /// </summary>
        /// <param name="image">原始图像</param>
        /// <param name="referenceImage">基准图像，执行比较时用于比较的图像</param>
        /// <returns>处理后的图像</returns>
        public OperationResult<Bitmap> Run(Bitmap image,
            Bitmap referenceImage,
            DetectionRegion detectionRegion)
        {
            // Uses the chain's own list; the other overload runs a list the caller supplies.
            return Run(image, _Preprocessors, referenceImage, detectionRegion);
        }

        private Bitmap _processedImage;

        /// <summary>
        /// 预处理后的图像
        /// </summary>
        [JsonIgnore]
        public Bitmap ProcessedImage
        {
            get { return _processedImage; }
            private set
            {
                // Assigning the bitmap already stored is ignored, so it is not disposed while
                // still held.
                if (!ReferenceEquals(_processedImage, value))
                {
                    _processedImage?.Dispose();
                    _processedImage = value;
                }
            }
        }

        protected virtual void OnPreprocessedImageUpdated()
        {
            PreprocessedImageUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
