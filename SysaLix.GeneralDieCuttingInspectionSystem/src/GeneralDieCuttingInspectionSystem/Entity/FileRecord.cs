/*
 * Stores one file of a machine's run as a SqlSugar entity: where it sits (BaseDir plus FilePath),
 * its size and kind, and its sync state.
 */
using SysaLix.Authority.Domain;
using SqlSugar;
using System;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Entity
{
    public class FileRecord : EntityBase
    {
        public string MachineId { get; set; }
        public bool SyncFinished { get; set; }
        public int SyncResult { get; set; }
        public DateTime SyncTime { get; set; }
        public string InitSequence { get; set; }

        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string BaseDir { get; set; }
        public long FileSize { get; set; }
        public FileType FileType { get; set; }
        /// <summary>
        /// If these are not set, a new record counts as a result image of the NG kind.
        /// </summary>
        public ImageType ImageType { get; set; } = ImageType.ResultImage;
        public ResultImageType ResultImageType { get; set; } = ResultImageType.NgImage;
    }
}
