/*
 * Extension helpers that parse loosely typed values into int, long, double and bool with a
 * fallback default. They also list enum values with their descriptions, test image file
 * extensions, and get ROI corner points.
 */
using SysaLix.EVSCore.AlgorithmTools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace SysaLix.EVSCore.Common
{
    /// <summary>
    /// 扩展方法
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Entries are lower case with a leading dot; the extension is lowercased before
        /// comparison.
        /// </summary>
        private static readonly string[] ImageFileExts = { ".bmp", ".png", ".jpg", ".jpeg", ".tif", ".tiff", ".gif" };

        public static int ParseInt(this object value, int defaultValue = 0)
        {
            if (value == null) return defaultValue;
            if (value is IConvertible && !(value is string))
            {
                // Non-string numbers go through Convert.ToInt32, which rounds to even (2.5 gives
                // 2, 3.5 gives 4); overflow and other failures return the default.
                try { return Convert.ToInt32(value); } catch (Exception) { return defaultValue; }
            }
            // Strings try int first and then double, truncated toward zero: "3.7" gives 3 and
            // "abc" gives the default.
            return int.TryParse(value.ToString(), out int result) ? result
                : double.TryParse(value.ToString(), out double d) ? (int)d : defaultValue;
        }

        public static long ParseLong(this object value, long defaultValue = 0)
        {
            if (value == null) return defaultValue;
            if (value is IConvertible && !(value is string))
            {
                try { return Convert.ToInt64(value); } catch (Exception) { return defaultValue; }
            }
            // Unlike ParseInt there is no double fallback, so "3.7" returns the default.
            return long.TryParse(value.ToString(), out long result) ? result : defaultValue;
        }

        /// <summary>
        /// 枚举的各值及其名称（有 Description 时取之），按定义顺序
        /// </summary>
        public static List<KeyValuePair<int, string>> ToEnumArrayList(this Type enumType)
        {
            return Enum.GetValues(enumType).Cast<object>().Select(x => new KeyValuePair<int, string>(Convert.ToInt32(x),
                (enumType.GetField(x.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false).FirstOrDefault() as System.ComponentModel.DescriptionAttribute)?.Description ?? x.ToString())).ToList();
        }

        /// <summary>
        /// 枚举值的 Description，没有时为其名称
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            // GetField is null for a value that matches no single member, such as a combination of
            // flags; the value's own ToString is used then.
            return (value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false).FirstOrDefault() as System.ComponentModel.DescriptionAttribute)?.Description ?? value.ToString();
        }

        public static double ParseDouble(this object value, double defaultValue = 0)
        {
            if (value == null) return defaultValue;
            // Everything, numbers included, goes through ToString and double.TryParse.
            return double.TryParse(value.ToString(), out double result) ? result : defaultValue;
        }

        public static bool ParseBool(this object value, bool defaultValue = false)
        {
            if (value == null) return defaultValue;
            if (value is bool b) return b;
            var text = value.ToString();
            if (bool.TryParse(text, out bool result)) return result;
            // Numeric text counts as true when non-zero ("2" gives true, "0" gives false); any
            // other text returns the default.
            return int.TryParse(text, out int number) ? number != 0 : defaultValue;
        }

        public static IEnumerable<T> WhereIf<T>(this IEnumerable<T> source, bool condition, Func<T, bool> predicate)
        {
            return condition ? source.Where(predicate) : source;
        }

        public static bool IsImageFileByExt(this string filename)
        {
            // A null filename is treated as empty and gives false.
            return ImageFileExts.Contains(Path.GetExtension(filename ?? string.Empty).ToLowerInvariant());
        }

        /// <summary>
        /// ROI 的四个角点（旋转矩形）
        /// </summary>
        /// <param name="roiData">ROI</param>
        /// <param name="clockwise">true 时角点顺序为左上、右上、右下、左下</param>
        public static Point[] GetRoiPoints(this IRoiData roiData, bool clockwise)
        {
            var corners = Geometry.ShapeUtility.CreateRect(roiData.CenterX, roiData.CenterY, roiData.Width, roiData.Height, roiData.Angle);
            // The reversed order starts from the last clockwise corner, i.e. left-bottom first.
            return clockwise ? corners : corners.Reverse().ToArray();
        }

        /// <summary>
        /// 屏蔽（Mask）ROI 的角点
        /// </summary>
        public static Point[][] GetNgRoiPoints(this List<CanvasToolInfo> canvasTools)
        {
            // Only active Mask tools that have AutoRoiData count; a null list gives an empty
            // array.
            return canvasTools?.Where(x => x.IsActived && x.RoiMode == CanvasToolMode.Mask && x.AutoRoiData != null)
                .Select(x => x.AutoRoiData.GetRoiPoints(true)).ToArray() ?? new Point[0][];
        }
    }
}
