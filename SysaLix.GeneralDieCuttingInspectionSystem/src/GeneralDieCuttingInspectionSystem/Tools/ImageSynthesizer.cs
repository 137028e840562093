/*
 * Merges two 8-bit gray bitmaps into one with the given merge type and gives the result a gray
 * palette. On failure the error is logged and the method returns whatever the merge produced,
 * which is null if no bitmap was made.
 */
using SysaLix.EVSCore.Common;
using SysaLix.Log;
using PictureProcessCaller;
using System;
using System.Drawing;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Tools
{
    public static class ImageSynthesizer
    {
        /// <summary>
        /// 图像合成
        /// </summary>
        public static Bitmap SynthesizeImage(Bitmap bmp1, Bitmap bmp2, int materialArea, PictureProcessArithm.MergeType type)
        {
            Bitmap bmpSynthesized = null;
            try
            {
                PictureProcessArithm.mergeGray8Images(new[] { bmp1, bmp2 }, type, ref bmpSynthesized);
                bmpSynthesized.SetGray8Palette();
            }
            catch (Exception e)
            {
                LoggerHelper.Error(e.Message, e);
            }

            return bmpSynthesized;
        }
    }
}
