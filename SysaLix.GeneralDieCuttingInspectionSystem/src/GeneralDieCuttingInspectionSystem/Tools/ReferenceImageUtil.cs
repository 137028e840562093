/*
 * Singleton holding the area definitions used for modeling, an empty array by default. It also
 * builds a name from an image's Tag by splitting on DeviceManager's separator.
 */
using System;
using System.Drawing;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Tools
{
    public class ReferenceImageUtil
    {
        public static ReferenceImageUtil Instance { get; } = new ReferenceImageUtil();

        public AnalyseArea.Environment.AreaInfo[] AreaInfos4Modeling { get; set; } = new AnalyseArea.Environment.AreaInfo[0];

        private ReferenceImageUtil()
        {
        }

        /// <summary>
        /// Needs at least seven tag parts and joins parts 2, 3 and 6 with commas. For
        /// "a|b|c|d|e|f|g" split on '|', it returns "c,d,g". A missing, blank or shorter tag gives
        /// an empty string.
        /// </summary>
        public string GetNameFromImageTag(Image bmp)
        {
            if (!string.IsNullOrWhiteSpace(bmp.Tag?.ToString()))
            {
                var tag = bmp.Tag.ToString();
                var tagParts = tag.Split(DeviceManager.Instance.ImageTagSeparator);
                if (tagParts.Length > 6)
                {
                    //返回 文件 特征，离高度 
                    return tagParts[2] + "," + tagParts[3] + "," + tagParts[6];
                }
            }

            return string.Empty;
        }
    }
}
