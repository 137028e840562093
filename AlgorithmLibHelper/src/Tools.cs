/*
 * Saves and loads 16-bit grayscale images in a headerless raw format, with the size kept in a text
 * sidecar named after the image plus ".info". SaveRaw16 writes packed pixel rows and a
 * "width,height" sidecar. LoadBitmap reads that sidecar back, or asks the user for width, height
 * and header length when it is missing and then creates it. Files without the .raw extension are
 * decoded by the regular Bitmap constructor. Loading reports problems in message boxes and returns
 * null instead of throwing.
 */
using System;
using System.Text;
using SysaLix.AlgorithmLib.DataType;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SysaLix.AlgorithmLib.Helper
{
    class Tools
    {
        public static void SaveRaw16(string strFileName, Bitmap bmp16)
        {
            // The bitmap is locked in its own pixel format, and the finally block unlocks it so
            // the bitmap stays usable even when file writing throws.
            BitmapData data = bmp16.LockBits(new Rectangle(Point.Empty, bmp16.Size), System.Drawing.Imaging.ImageLockMode.ReadOnly, bmp16.PixelFormat);
            try
            {
                using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                {
                    // Rows are written tightly packed without the row padding, so a file from
                    // a padded bitmap holds Width*2 bytes per row, not Stride; e.g. width 3 at 2
                    // bytes per pixel gives 6 bytes although the stride is 8.
                    int len = data.Width * Image.GetPixelFormatSize(data.PixelFormat) / 8;
                    byte[] bytAry = new byte[len];
                    for (int r = 0; r < data.Height; r++)
                    {
                        // Row r starts at Scan0 + r*Stride, and only the first len bytes of each
                        // row are copied into the reused buffer.
                        Marshal.Copy(IntPtr.Add(data.Scan0, r * data.Stride), bytAry, 0, len);
                        fs.Write(bytAry, 0, len);
                    }
                }
                // The sidecar holds only "width,height", so when LoadBitmap reads it back the
                // header length stays 0.
                using (FileStream fs = new FileStream(strFileName + ".info", FileMode.Create))
                {
                    // Encoding.Default is used both here and when LoadBitmap decodes the sidecar,
                    // so both sides agree on the text bytes.
                    byte[] bytAry = Encoding.Default.GetBytes(string.Format("{0},{1}", data.Width, data.Height));
                    fs.Write(bytAry, 0, bytAry.Length);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                bmp16.UnlockBits(data);
            }
        }

        /// <summary>
        /// 导入图像
        /// </summary>
        public static unsafe Bitmap LoadBitmap(string strFileName)
        {
            try
            {
                Bitmap bmp16 = null;
                // Only files ending in .raw (any letter case) take the raw path; every other
                // extension goes to the GDI+ decoder at the end.
                if (strFileName.EndsWith(".raw", StringComparison.CurrentCultureIgnoreCase))
                {
                    int width = 0, height = 0, headlen = 0;
                    bool bSaveInfo = true;
                    // When the sidecar exists its first three comma-separated fields are width,
                    // height and an optional header length, and fields that are absent stay 0.
                    if (File.Exists(strFileName + ".info"))
                    {
                        bSaveInfo = false;
                        using (FileStream fs = new FileStream(strFileName + ".info", FileMode.Open))
                        {
                            byte[] bytAry = new byte[fs.Length];
                            fs.Read(bytAry, 0, bytAry.Length);
                            string strSizeInfo = Encoding.Default.GetString(bytAry);
                            var aryInfo = strSizeInfo.Split(',');
                            if (aryInfo.Length > 0) width = int.Parse(aryInfo[0]);
                            if (aryInfo.Length > 1) height = int.Parse(aryInfo[1]);
                            if (aryInfo.Length > 2) headlen = int.Parse(aryInfo[2]);
                        }
                    }
                    else
                    {
                        // The dialog's result is not checked, so whatever values the form holds
                        // are used.
                        RawInfoForm f = new RawInfoForm();
                        f.ShowDialog();
                        width = f.Width;
                        height = f.Height;
                        headlen = f.HeadLen;
                    }
                    if (File.Exists(strFileName))
                    {
                        using (FileStream fs = new FileStream(strFileName, FileMode.Open))
                        {
                            // The data after the header must hold at least 2 bytes per pixel, e.g.
                            // 640x480 needs 614400 bytes; extra trailing bytes are accepted.
                            if (fs.Length - headlen < width * height * 2)
                            {
                                System.Windows.Forms.MessageBox.Show("Raw16文件和对应的信息文件中尺寸信息不匹配.");
                                return null;
                            }
                            // The sidecar is written only when the sizes came from the dialog, so
                            // the next load of this file skips the prompt; a header length is
                            // appended only when positive.
                            if (bSaveInfo)
                            {
                                using (FileStream fsInfo = new FileStream(strFileName + ".info", FileMode.OpenOrCreate))
                                {
                                    if (headlen > 0)
                                    {
                                        byte[] bytAry = Encoding.Default.GetBytes(string.Format("{0},{1},{2}", width, height, headlen));
                                        fsInfo.Write(bytAry, 0, bytAry.Length);
                                    }
                                    else
                                    {
                                        byte[] bytAry = Encoding.Default.GetBytes(string.Format("{0},{1}", width, height));
                                        fsInfo.Write(bytAry, 0, bytAry.Length);
                                    }
                                }
                            }
                            // The buffer takes everything after the header, which may exceed the
                            // image size when the file is longer than required.
                            byte[] buf = new byte[fs.Length - headlen];
                            fs.Seek(headlen, SeekOrigin.Begin);//读取数据时跳过数据头
                            fs.Read(buf, 0, buf.Length);
                            bmp16 = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format16bppGrayScale);
                            BitmapData bd = bmp16.LockBits(new Rectangle(Point.Empty, bmp16.Size), System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp16.PixelFormat);
                            // Without row padding the whole image is one contiguous block, so a
                            // single copy of Stride*Height bytes fills it.
                            if (bd.Stride == bd.Width * 2)
                            {
                                System.Runtime.InteropServices.Marshal.Copy(buf, 0, bd.Scan0, bd.Stride * bd.Height);
                            }
                            else
                            {
                                //由于图像预处理没有考虑对齐问题，所以这里也不处理对齐问题
                                byte* pByte = (byte*)bd.Scan0.ToPointer();
                                IntPtr pDest = new IntPtr(pByte);
                                // With padding, each row takes Width*2 bytes from the packed
                                // buffer while the destination advances by Stride; e.g. width 3
                                // copies 6 bytes per row into rows 8 bytes apart.
                                for (int r = 0; r < bd.Height; r++)
                                {
                                    Marshal.Copy(buf, r * bd.Width * 2, pDest, bd.Width * 2);
                                    pDest = IntPtr.Add(pDest, bd.Stride);
                                }
                            }
                            bmp16.UnlockBits(bd);
                            // Keeping the path in Tag lets later code recover which file an image
                            // came from.
                            bmp16.Tag = strFileName; //在 Tag 中放入 图像路径
                            return bmp16;
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("Raw16文件:\"{0}\" 不存在", strFileName));
                        return null;
                    }
                }
                else
                {
                    // Non-raw images are decoded by GDI+, and the file path is stored in Tag the
                    // same way as for raw files.
                    bmp16 = new Bitmap(strFileName);
                    bmp16.Tag = strFileName; //在 Tag 中放入 图像路径
                }
                return bmp16;
            }
            catch (Exception ex)
            {
                // Any exception, such as int.Parse failing on a malformed sidecar or an unreadable
                // file, is shown to the user and turned into null, so callers must check for null.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return null;
            }
        }
    }
}
