/*
 * Describes one algorithm-tool category: its code, display name, description, icon path,
 * visibility and sort order. It also holds string constants for the known category codes. The Icon
 * property does not use IconPath. It loads a PNG named after Code from the
 * Icons/AlogrithmToolCategory folder under the application base directory, and returns null when
 * that file is absent or cannot be read.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public class AlgorithmCategory
    {
        /// <summary>
        /// Folder names that Icon joins under the application base directory to find category
        /// icons.
        /// </summary>
        public const string IconsDir = "Icons";
        public const string AlogrithmToolCategoryDir = "AlogrithmToolCategory";
        /// <summary>
        /// Category codes. When one is used as Code, Icon looks for a file named after it;
        /// POSITION_ANGLE, for example, leads to Icons/AlogrithmToolCategory/PositionAngle.Png.
        /// </summary>
        public const string PRESENCE_DISCRIMINATION = "PresenceDiscrimination";
        public const string STAIN_FLAW = "StainFlaw";
        public const string POSITION_ANGLE = "PositionAngle";
        public const string GEOMETRIC_MEASUREMENT_DISTANCE = "GeometricMeasurementDistance";
        public const string GEOMETRIC_MEASUREMENT_WIDTH = "GeometricMeasurementWidth";
        public const string GEOMETRIC_MEASUREMENT_LINE_ANGLE = "GeometricMeasurementLineAngle";
        public const string GEOMETRIC_MEASUREMENT_INTERSECTION_CENTER = "GeometricMeasurementIntersectionCenter";
        public const string GEOMETRIC_MEASUREMENT_CIRCLE = "GeometricMeasurementCircle";
        public const string GEOMETRIC_MEASUREMENT_POINT = "GeometricMeasurementPoint";
        public const string COUNT = "Count";
        public const string IDENTIFICATION = "Identification";
        public const string DRAPHIC_DISPLAY = "DraphicDisplay";
        public const string MATHEMATICAL_OPERATION = "MathematicalOperation";
        public const string POSITION_ADJUSTMENT = "PositionAdjustment";
        public const string COORDINATE_SYSTEM = "CoordinateSystem";
        public const string OTHERS = "Others";
        public const string MEASUREMENT_3D = "Measurement3d";
        public const string IMAGE_PROCESSING = "ImageProcessing";

        /// <summary>
        /// Sequence defaults to 999 and visible to true. No argument is checked, so a null code is
        /// stored as given.
        /// </summary>
        public AlgorithmCategory(string code, string name, string description, string iconPath, int sequence = 999, bool visible = true)
        {
            Code = code;
            Name = name;
            Description = description;
            IconPath = iconPath;
            Visible = visible;
            Sequence = sequence;
        }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 图标路径
        /// </summary>
        public string IconPath { get; set; }

        /// <summary>
        /// 是否可见
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// 图标
        /// </summary>
        public System.Drawing.Image Icon
        {
            get
            {
                Image img = null;
                string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, IconsDir, AlogrithmToolCategoryDir, Code);
                // ImageFormat.Png.ToString() gives "Png", so the path ends in ".Png". On
                // case-sensitive file systems the file must use that casing.
                iconPath = iconPath + "." + ImageFormat.Png?.ToString();
                try
                {
                    if (File.Exists(iconPath))
                    {
                        // Image.FromFile keeps the file open until the returned image is disposed.
                        // Each read of Icon loads a fresh image that the caller then owns.
                        img = Image.FromFile(iconPath);
                    }
                }
                catch (Exception ex)
                {

                }
                // Any exception from loading is swallowed, so a corrupt file returns null just
                // like a missing one.
                return img;
            }
        }
    }
}
