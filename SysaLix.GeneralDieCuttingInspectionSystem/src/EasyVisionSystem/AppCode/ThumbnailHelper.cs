/*
 * Builds small thumbnails of images, keeps them in a shared in-memory dictionary and writes them
 * to a thumbnail folder as JPEG files named by an MD5 hash. GetThumbnail is the entry point. It
 * checks the dictionary, then the file on disk, and otherwise loads the source file and calls
 * CreateThumbnail, which scales the image and saves a copy on a background task. GetThumbnail
 * hands out clones and keeps the originals in the cache.
 */
using DevExpress.Utils.Drawing;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EVSCore.Common;
using SysaLix.EVSLib.Message;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
namespace SysaLix.EasyVisionSystem.AppCode
{
    public class ThumbnailHelper
    {
        /// <summary>
        /// Used both to encode saved thumbnails and to build their file extension in
        /// GetThumbnailFileName.
        /// </summary>
        static System.Drawing.Imaging.ImageFormat ThumImageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;

        private static ThumbnailHelper _defaultHelper;

        private Dictionary<string, Bitmap> _thumbnails;

        /// <summary>
        /// Created on first access and reused afterwards, so every caller shares one Thumbnails
        /// cache.
        /// </summary>
        public static ThumbnailHelper Default
        {
            get
            {
                if (_defaultHelper == null)
                {
                    _defaultHelper = new ThumbnailHelper();
                }
                return _defaultHelper;
            }
        }

        /// <summary>
        /// Maps a thumbnail's full file path, as built by GetThumbnailFileName, to a decoded
        /// bitmap; this class adds entries but never removes them.
        /// </summary>
        public Dictionary<string, Bitmap> Thumbnails
        {
            get
            {
                if (_thumbnails == null)
                {
                    _thumbnails = new Dictionary<string, Bitmap>();
                }
                return _thumbnails;
            }
        }

        /// <summary>
        /// Scales the image to fit inside a length-by-length square while keeping its aspect ratio;
        /// e.g. a 400×200 image with length 100 gives a 100×50 bitmap.
        /// </summary>
        public Bitmap CreateThumbnail(Image image, int length)
        {
            Rectangle rect = ImageLayoutHelper.GetImageBounds(new Rectangle(0, 0, length, length), image.Size, DevExpress.Utils.Drawing.ImageLayoutMode.ZoomInside);
            Bitmap bitMap = new Bitmap(rect.Width, rect.Height);
            using (Graphics g = Graphics.FromImage(bitMap))
            {
                // The fitted bounds may be offset within the square; resetting the origin makes
                // the image fill the new bitmap exactly.
                rect.X = 0;
                rect.Y = 0;
                g.DrawImage(image, rect);
            }
            return bitMap;
        }

        public Bitmap CreateThumbnail(Image image, string fileName, int length, string thumbPath)
        {
            Bitmap bmp = null;
            try
            {
                bmp = CreateThumbnail(image, length);
                string thumbFileName = GetThumbnailFileName(fileName, length, thumbPath);
                if (!Directory.Exists(thumbPath))
                {
                    Directory.CreateDirectory(thumbPath);
                }
                // The background save works on its own clone, so the returned bitmap can be cached
                // and used while the file is written; the clone is disposed after saving.
                Image bmpToSave = bmp.CloneBitmap();
                Task.Run(() =>
                {
                    bmpToSave?.Save(thumbFileName, ThumImageFormat);
                    bmpToSave?.Dispose();
                });

            }
            catch (Exception e)
            {
                MessageCenter.Instance.Error("缓存NG图像缩略图出错:error:" + e.Message, MessageMode.DEV_TOOLTIP);
            }
            return bmp;
        }

        /// <summary>
        /// The same path and length always give the same name: the uppercase hex MD5 of
        /// "path_length" plus ".Jpg", because "Jpeg" with every 'e' removed is "Jpg". For example,
        /// "a.bmp" at 120 hashes "a.bmp_120".
        /// </summary>
        public string GetThumbnailFileName(string originFileName, int thumbLength, string thumbPath)
        {
            string str = string.Format("{0}_{1}", originFileName, thumbLength);
            string tmpMD5 = CalculateMD5Hash(str);
            return Path.Combine(thumbPath, tmpMD5 + "." + ThumImageFormat.ToString().Replace("e", ""));
        }

        /// <summary>
        /// Encodes the input as ASCII, so any character outside it becomes '?' before hashing; the
        /// 16-byte hash becomes 32 hex characters.
        /// </summary>
        public string CalculateMD5Hash(string input)
        {
            // Create an MD5 instance
            MD5 md5 = MD5.Create();

            // Convert the input string to a byte array
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);

            // Calculate the MD5 hash of the input string
            byte[] hashBytes = md5.ComputeHash(inputBytes);

            // Create a new StringBuilder to store the hash as a string
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Convert each byte in the hash to a hex string
            for (int i = 0; i < hashBytes.Length; i++)
            {
                sb.Append(hashBytes[i].ToString("X2"));
            }

            // Return the hash as a string
            return sb.ToString();
        }

        /// <summary>
        /// Returns a clone, so the caller may dispose it without touching the cached bitmap, or
        /// null when loading or creation fails.
        /// </summary>
        public Image GetThumbnail(string fileName, int length, string thumbPath)
        {
            var thumbFileName = GetThumbnailFileName(fileName, length, thumbPath);
            // CreateThumbnail builds its result with new Bitmap(width, height), which defaults to
            // Format32bppArgb, so those entries pass this check.
            if (Thumbnails.ContainsKey(thumbFileName)
                && Thumbnails[thumbFileName].PixelFormat == PixelFormat.Format32bppArgb)
            {
                return Thumbnails[thumbFileName].CloneBitmap();
            }
            try
            {
                //加载缩略图
                if (File.Exists(thumbFileName))
                {
                    // A clone is cached because this bitmap is disposed when the using block ends.
                    using (Bitmap bmp = LoadImageFromFile(thumbFileName))
                    {
                        Thumbnails[thumbFileName] = bmp.CloneBitmap();
                        return Thumbnails[thumbFileName].CloneBitmap();
                    }
                }
                //创建缩略图
                using (Bitmap bmp = LoadImageFromFile(fileName))
                {
                    // This call also writes the thumbnail file, so a later cache miss can load it
                    // from disk.
                    Bitmap thumb = CreateThumbnail(bmp, fileName, length, thumbPath);
                    if (thumb != null)
                    {
                        Thumbnails[thumbFileName] = thumb;
                        return Thumbnails[thumbFileName].CloneBitmap();
                    }
                }
            }
            catch (Exception err)
            {
                MessageCenter.Instance.Error("缓存NG图像缩略图出错:error:" + err.Message, MessageMode.DEV_TOOLTIP);
            }
            return null;
        }

        /// <summary>
        /// Copies the file into memory so the file is closed on return; the MemoryStream is left
        /// open because Image.FromStream needs it for the bitmap's lifetime.
        /// </summary>
        public Bitmap LoadImageFromFile(string filename)
        {
            using (var fs = File.OpenRead(filename))
            {
                var ms = new MemoryStream();
                fs.CopyTo(ms);
                ms.Position = 0;
                return (Bitmap)Image.FromStream(ms);
            }
        }
    }
}
