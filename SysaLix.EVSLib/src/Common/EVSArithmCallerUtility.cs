/*
 * Runs the Rectify calibration on a thread-pool task and waits up to the given timeout. It returns
 * a result object for both failure and timeout, rather than throwing.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;

namespace SysaLix.EVSLib.Common
{
    /// <summary>
    /// 单位像素长度检测结果
    /// </summary>
    public class GetPixelLengthResult
    {
        public bool sucess;

        /// <summary>
        /// 每像素毫米数
        /// </summary>
        public float pixelLength;

        public string message;
    }

    public static class EVSArithmCallerUtility
    {
        /// <summary>
        /// 由标定板图像求单位像素长度（标定字符串的分辨率），超时（毫秒）未完成时失败
        /// </summary>
        public static GetPixelLengthResult GetPixelLenAsync(Bitmap image, int timeout)
        {
            // The calibration string is read from the image first, then converted to a resolution;
            // a resolution of zero or less is reported as a failure with Rectify's last error.
            var task = Task.Run(() =>
            {
                if (!Rectify.Rectify.getCalibrationStringOfQRDot(image, out string calibrationString, 0))
                {
                    return new GetPixelLengthResult { message = Rectify.Rectify.LastError };
                }
                float pixelLength = (float)Rectify.Rectify.getResolution(calibrationString);
                return pixelLength > 0
                    ? new GetPixelLengthResult { sucess = true, pixelLength = pixelLength }
                    : new GetPixelLengthResult { message = Rectify.Rectify.LastError };
            });
            // A timeout of zero or less still waits 1 ms. On timeout the task keeps running in the
            // background and its result is discarded.
            return task.Wait(Math.Max(timeout, 1)) ? task.Result : new GetPixelLengthResult { message = $"检测超时（{timeout} ms）" };
        }
    }
}
