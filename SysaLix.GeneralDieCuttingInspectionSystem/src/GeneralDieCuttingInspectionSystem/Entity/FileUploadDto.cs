/*
 * Carries file metadata plus raw bytes for transfer. FromRecord builds it from a FileRecord, and
 * LocalFilePath joins BaseDir and FilePath with Path.Combine; for example, D:\img and lot1\a.jpg
 * give D:\img\lot1\a.jpg, and a rooted FilePath replaces BaseDir.
 */
using SqlSugar;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Entity
{
    public class FileUploadDto
    {
        public string MachineId { get; set; }
        public string InitSequence { get; set; }

        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string BaseDir { get; set; }

        /// <summary>
        /// 本地文件路径
        /// </summary>
        public string LocalFilePath => System.IO.Path.Combine(BaseDir, FilePath);
        public long FileSize { get; set; }
        public FileType FileType { get; set; }
        public ImageType ImageType { get; set; } = ImageType.ResultImage;
        public ResultImageType ResultImageType { get; set; } = ResultImageType.NgImage;
        /// <summary>
        /// FromRecord leaves this null, so the content has to be loaded separately.
        /// </summary>
        public byte[] Bytes { get; set; }

        /// <summary>
        /// Copies every record field except SyncFinished, SyncResult and SyncTime; a null record
        /// throws NullReferenceException.
        /// </summary>
        public static FileUploadDto FromRecord(FileRecord record)
        {
            return new FileUploadDto
            {
                MachineId = record.MachineId,
                InitSequence = record.InitSequence,
                FileName = record.FileName,
                FilePath = record.FilePath,
                BaseDir = record.BaseDir,
                FileSize = record.FileSize,
                FileType = record.FileType,
                ImageType = record.ImageType,
                ResultImageType = record.ResultImageType,
            };
        }
    }
}
