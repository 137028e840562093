/*
 * Summarises one inspection run of a machine as a SqlSugar entity: operator, time span, project
 * and lot, counts, yield, speed, distance, overall timing percentiles and sync state. It overlaps
 * DetectionInfo but has a single Speed, a StopNormally flag, no per-channel fields and no
 * SugarColumn attributes.
 */
using SysaLix.Authority.Domain;
using SqlSugar;
using System;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Entity
{
    public class InspectionRecord : EntityBase
    {
        public string MachineId { get; set; }
        public bool SyncFinished { get; set; }
        public DateTime SyncTime { get; set; }
        public string Username { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime StopTime { get; set; }
        public bool StopNormally { get; set; }
        public string Project { get; set; }
        public string LotNo { get; set; }
        public string InitSequence { get; set; }
        public long TotalCount { get; set; } = 0;
        public long DiscardedCount { get; set; } = 0;
        public long NgCount { get; set; } = 0;
        /// <summary>
        /// Without IsIgnore, YieldRate is stored and read back here, unlike in DetectionInfo.
        /// </summary>
        public float YieldRate { get; set; } = 0;
        public long ProductionCapacity { get; set; } = 0;
        public int Speed { get; set; }
        public float Distance { get; set; } = 0;
        public long SecondsElapsed { get; set; } = 0;
        public float AverageSpeed { get; set; } = 0;

        public int DetectionInProcessMin { get; set; } = 0;

        public int DetectionInProcessP99 { get; set; } = 0;

        public int DetectionInProcessP999 { get; set; } = 0;

        public int DetectionInProcessMax { get; set; } = 0;

        public int ObjectDetectionMin { get; set; } = 0;

        public int ObjectDetectionP99 { get; set; } = 0;

        public int ObjectDetectionP999 { get; set; } = 0;

        public int ObjectDetectionMax { get; set; } = 0;

        public string AlgorithmToolsPerformance { get; set; } = string.Empty;
    }
}
