/*
 * A singleton helper for stitching that turns calibration strings into physical points through the
 * StitchCaller library and sizes the stitched canvas from a list of tile bitmaps.
 */
using StitchCaller;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SysaLix.Plugin.Cameras.VirtualCamera
{
    public class StitchHelper
    {

        #region 单例模式
        public static StitchHelper Instance { get; set; } = new StitchHelper();
        private StitchHelper() { }
        #endregion
        /// <summary>
        /// Each string goes to Pix2Physical with px and py starting at zero, and the point written
        /// back is collected. Only the first point is returned, so an empty array throws at the
        /// index.
        /// </summary>
        public System.Drawing.PointF GetStartPositionX(string[] calibrationStrings)
        {
            System.Drawing.PointF startPos = PointF.Empty;
            List<PointF> globalPoints = new List<PointF>();
            foreach (string calibrationStr in calibrationStrings)
            {
                double px = 0;
                double py = 0;
                StitchCaller.StitchArithm.Instance.Pix2Physical(calibrationStr, ref px, ref py);
                globalPoints.Add(new PointF((float)px, (float)py));
            }

            return globalPoints[0];
        }
        /// <summary>
        /// The width comes from the first bitmap and the height is the sum of all heights.
        /// calibrationString is not read and startPos stays PointF.Empty.
        /// </summary>
        public void GetGlobalInfo(string[] calibrationString, List<Bitmap> bmps, out int width, out int height, out PointF startPos) 
        {
            width = 0;
            height = 0;
            startPos = PointF.Empty;
            width = bmps[0].Width;
            height = bmps.Sum(x => x.Height);
        }


    }
}
