/*
 * Holds one captured picture together with its camera index, field-of-view index, sequence number,
 * capture time and the file location it came from. Name and FileFullName are recomputed from these
 * values on every read. Dispose releases the held image and clears the reference, so a second call
 * does nothing.
 */
using SysaLix.EVSCore;
using System;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 表示一张图片，能识别出属于哪个相机，哪个图片
    /// </summary>
    public class ImageData : IDisposable
    {
        /// <summary>
        /// 相机索引
        /// </summary>
        public int CcdIndex { get; set; }

        /// <summary>
        /// 该图片对应的视野索引
        /// </summary>
        public int ConfigIndex { get; set; }

        /// <summary>
        /// 图片的序号
        /// </summary>
        public long Sequence { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public System.Drawing.Image Image { get; set; }

        /// <summary>
        /// 图片采集的时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 文件夹名称
        /// </summary>
        public string DirectoryName { get; set; }


        /// <summary>
        /// The format has no year, so two captures with the same month, day and millisecond in
        /// different years get the same Name.
        /// </summary>
        public virtual string Name => $"{CreateTime:MM-dd HH:mm:ss.fff}";
        /// <summary>
        /// Path.Combine throws ArgumentNullException if DirectoryName or FileName is null.
        /// </summary>
        public virtual string FileFullName => System.IO.Path.Combine(DirectoryName, FileName);

        /// <summary>
        /// The constructor leaves Image null, so the caller assigns the picture afterwards.
        /// </summary>
        public ImageData(int ccdIndex, int configIndex, long sequence, DateTime createTime, string fileName, string directoryName)
        {
            CcdIndex = ccdIndex;
            ConfigIndex = configIndex;
            Sequence = sequence;
            CreateTime = createTime;
            FileName = fileName;
            DirectoryName = directoryName;
        }

        public void Dispose()
        {
            if (Image != null)
            {
                Image.Dispose();
                // Clearing the reference makes the null check above skip a repeated Dispose.
                Image = null;
            }
        }
    }
}
