/*
 * Wraps a GDI+ Bitmap and manages direct access to its pixel memory. loadFromFile or setBitmap
 * replace the held image, first disposing the previous one. lockBits pins the pixels so that data,
 * stride and byte_per_pix describe the raw buffer, and unlockBits releases it. getBitmap and
 * destroyBmp unlock first, so the bitmap is not handed out or disposed while it is locked. Files
 * ending in .raw are read as headerless 16-bit grayscale, with their size taken from a companion
 * text file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace SysaLix.AlgorithmLib.DataType
{
    /// <summary>
    /// 影像
    /// </summary>
    public class Picture
    {
        private BitmapData bmp_data;    //暫存影像Bitmap鎖定後的影像資料
        private Bitmap bmp;             //影像

        /// <summary>
        /// 由指定檔案讀取影像
        /// </summary>
        /// <param name="FileName"></param>
        public void loadFromFile(String FileName)
        {
            // The old image is released before loading, so if loading fails the Picture is left
            // empty rather than still holding the previous image.
            destroyBmp();
            try
            {
                // The extension test ignores case, so "IMG.RAW" also takes the raw path.
                if (FileName.EndsWith(".raw", StringComparison.CurrentCultureIgnoreCase))
                {
                    bmp = LoadRaw16(FileName);
                }
                else
                {
                    bmp = new Bitmap(FileName);
                }
                if (bmp != null)
                {
                    // The source path is kept in the bitmap's Tag.
                    bmp.Tag = FileName;
                }
            }
            catch(Exception ex)
            {
            }
        }
        /// <summary>
        /// 讀取RAW檔
        /// </summary>
        /// <param name="strFileName">檔案路徑</param>
        /// <returns></returns>
        static Bitmap LoadRaw16(String strFileName)
        {
            try
            {
                int W = 0;
                int H = 0;
                // The size file is named by appending ".info" to the full path, e.g. "a.raw.info"
                // holding "640,480" (width, then height); without it no image is made.
                if (File.Exists(strFileName + ".info"))
                {
                    using(var f = new FileStream(strFileName + ".info", FileMode.Open))
                    {
                        var byteread = new byte[f.Length];
                        f.Read(byteread, 0, byteread.Length);
                        var strBuffer = Encoding.Default.GetString(byteread);
                        var strWH = strBuffer.Split(',');

                        W = int.Parse(strWH[0]);
                        H = int.Parse(strWH[1]);
                    }
                }
                else
                {
                    return null;
                }

                if (File.Exists(strFileName))
                {
                    using (var f = new FileStream(strFileName, FileMode.Open))
                    {
                        // Each pixel takes two bytes, so a 640x480 image needs a file of exactly
                        // 614400 bytes; any other length returns null.
                        if (f.Length != W * H * 2)
                        {
                            return null;
                        }
                        var byteread = new byte[f.Length];
                        f.Read(byteread, 0, byteread.Length);

                        var bmp = new Bitmap(W, H, PixelFormat.Format16bppGrayScale);
                        var bd = bmp.LockBits(new Rectangle(Point.Empty, bmp.Size), ImageLockMode.ReadWrite, bmp.PixelFormat);
                        // When rows have no padding, the whole buffer is copied in one call.
                        if (bd.Stride == bd.Width * 2)
                        {
                            Marshal.Copy(byteread, 0, bd.Scan0, bd.Stride * bd.Height);
                        }
                        else
                        {
                            //若影像資料的Stride不同，因為不可以在BitmapData.Scan0加Stride，因此必須採用逐行填入的方式
                            var scan0 = bd.Scan0;
                            for (int y = 0; y < bd.Height; y++)
                            {
                                // Source rows are packed at Width*2 bytes while destination rows
                                // advance by Stride; for example, width 3 gives 6 source bytes per
                                // row but a 4-byte-aligned Stride of 8.
                                Marshal.Copy(byteread, y * bd.Width * 2, scan0, bd.Width * 2);
                                scan0 = IntPtr.Add(scan0, bd.Stride);
                            }
                        }
                        // This lock is local and separate from bmp_data, so it is released here
                        // and the bitmap is returned unlocked.
                        bmp.UnlockBits(bd);
                        return bmp;
                    }
                }
                return null;
            }
            catch(Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 由另一Bitmap勾稽影像
        /// </summary>
        /// <param name="Bmp">Bitmap</param>
        public void setBitmap(Bitmap Bmp)
        {
            // Passing in the held bitmap again returns early; otherwise destroyBmp would dispose
            // the very bitmap being set.
            if (this.bmp == Bmp)
            {
                return;
            }
            // The previous bitmap is disposed here, so callers must not keep using it.
            destroyBmp();
            bmp = Bmp;
        }
        
        /// <summary>
        /// 將Bitmap灰階表設為灰階
        /// </summary>
        public void setGrayTable()
        {
            if (bmp != null)
            {
                if(bmp.PixelFormat == PixelFormat.Format8bppIndexed)
                {
                    // The Palette getter returns a copy, so the entries are edited on that copy
                    // and then assigned back; without the assignment the change has no effect.
                    var palette = bmp.Palette;
                    for(int i= 0; i < palette.Entries.Length; i++)
                    {
                        // Entry i becomes (i,i,i), a linear ramp from black at 0 to white at 255.
                        palette.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    bmp.Palette = palette;
                }
            }
        }

        public Bitmap getBitmap()
        {
            // Any lock is released first, so afterwards data reads IntPtr.Zero and stride reads -1
            // until lockBits is called again.
            unlockBits();
            return bmp;
        }

        public bool IsNull()
        {
            return (bmp == null);
        }

        public bool IsSame(Picture other)
        {
            // This compares references, not pixels; two empty Pictures count as the same.
            return (bmp == other.bmp);
        }

        public PixelFormat getPixelFormat()
        {
            if (bmp != null)
            {
                return bmp.PixelFormat;
            }
            return PixelFormat.Undefined;
        }

        /// <summary>
        /// 釋放Bitmap
        /// </summary>
        public void destroyBmp()
        {
            if (bmp != null)
            {
                // The lock must be released before Dispose.
                unlockBits();
                bmp.Dispose();
                bmp = null;
            }
        }

        /// <summary>
        /// 原始位元資料
        /// </summary>
        public IntPtr data
        {
            get
            {
                if (bmp_data != null)
                {
                    // Valid only between lockBits and unlockBits; at any other time it is zero.
                    return bmp_data.Scan0;
                }
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// 影像寬度
        /// </summary>
        public int width
        {
            get
            {
                if (bmp != null)
                {
                    // Width and height need no lock, unlike stride; -1 signals that there is no
                    // image.
                    return bmp.Width;
                }
                return -1;
            }
        }

        /// <summary>
        /// 每行位元數
        /// </summary>
        public int stride
        {
            get
            {
                if (bmp_data != null)
                {
                    return bmp_data.Stride;
                }
                return -1;
            }
        }

        /// <summary>
        /// 影像高度
        /// </summary>
        public int height
        {
            get
            {
                if (bmp != null)
                {
                    return bmp.Height;
                }
                return -1;
            }
        }

        /// <summary>
        /// 每像素位元資料數
        /// </summary>
        public int byte_per_pix
        {
            get
            {
                if (bmp_data != null)
                {
                    // Row bytes are divided by pixel count using integer division, e.g. a Stride
                    // of 1920 over a Width of 640 gives 3.
                    return bmp_data.Stride / bmp_data.Width;
                }
                return -1;
            }
        }

        /// <summary>
        /// 鎖定影像資料，取得指標
        /// </summary>
        public void lockBits()
        {
            if (bmp == null)
            {
                return;
            }
            // Repeated calls keep the single existing lock instead of locking the bitmap a second
            // time.
            if (bmp_data == null)
            {
                // The bits are locked ReadWrite in their native format, so writes made through
                // data change the image.
                bmp_data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, bmp.PixelFormat);
            }
        }

        /// <summary>
        /// 解鎖影像資料，釋放指標
        /// </summary>
        public void unlockBits()
        {
            if (bmp_data != null)
            {
                bmp.UnlockBits(bmp_data);
                bmp_data = null;
            }
        }
    }
}
