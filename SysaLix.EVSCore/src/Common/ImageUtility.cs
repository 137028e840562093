/*
 * GDI+ bitmap helpers: a deep copy that keeps Tag, loading from file without locking the file, a
 * gray palette for 8-bit images, and clipped sub-images.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SysaLix.EVSCore.Common
{
    /// <summary>
    /// 图像工具
    /// </summary>
    public static class ImageUtility
    {
        /// <summary>
        /// 深拷贝位图（保持像素格式与调色板），null 返回 null
        /// </summary>
        public static Bitmap CloneBitmap(this Bitmap bitmap)
        {
            if (bitmap == null) return null;
            // GDI+ bitmaps cannot be used from several threads at once, so the copy is made under
            // a lock on the source.
            lock (bitmap)
            {
                var clone = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), bitmap.PixelFormat);
                // Tag is set on the copy explicitly.
                clone.Tag = bitmap.Tag;
                return clone;
            }
        }

        /// <summary>
        /// 从文件加载位图，不占用文件
        /// </summary>
        public static Bitmap LoadBitmap(string filename)
        {
            // The file's bytes are read into memory so the file stays unlocked; a stream-backed
            // Bitmap needs its stream, so a copy is returned before both are disposed.
            using (var stream = new MemoryStream(File.ReadAllBytes(filename)))
            using (var image = new Bitmap(stream))
            {
                return CloneBitmap(image);
            }
        }

        /// <summary>
        /// 从文件加载位图，失败返回 null
        /// </summary>
        public static Bitmap LoadBitmapFromFile(string filename)
        {
            try
            {
                // A missing file or any load error gives null.
                return File.Exists(filename) ? LoadBitmap(filename) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 8位图设置灰度调色板
        /// </summary>
        public static void SetGray8Palette(this Bitmap bitmap)
        {
            if (bitmap?.PixelFormat != PixelFormat.Format8bppIndexed) return;
            var palette = bitmap.Palette;
            for (int i = 0; i < 256; i++)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            // Palette returns a copy, so the edited palette must be assigned back.
            bitmap.Palette = palette;
        }

        /// <summary>
        /// 取子图，超出原图的部分不取
        /// </summary>
        public static Bitmap GetSubBitmap(this Bitmap bitmap, Rectangle rectangle)
        {
            // The rectangle is clipped to the image: (-10,-10,50,50) on a 100×100 image becomes
            // (0,0,40,40).
            rectangle.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            var sub = bitmap.Clone(rectangle, bitmap.PixelFormat);
            // The cut-out's palette is reset to gray.
            if (sub.PixelFormat == PixelFormat.Format8bppIndexed) sub.SetGray8Palette();
            return sub;
        }
    }
}
