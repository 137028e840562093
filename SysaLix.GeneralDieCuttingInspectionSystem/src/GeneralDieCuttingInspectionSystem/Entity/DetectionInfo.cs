/*
 * Describes one detection run as a SqlSugar entity: who ran it, when, for which project and lot,
 * how the imaging pipeline was set up, and how it performed. Groups of channel-named fields repeat
 * one pattern: image counts, Max…Image2Process limits, thread counts and Min/P99/P999/Max timings.
 * Marking counters, speed, distance and elapsed time summarise the rest of the run. The class only
 * holds values set elsewhere, and YieldRate is the one property kept out of the table.
 */
using SysaLix.Authority.Domain;
using SqlSugar;
using System;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Entity
{
    public class DetectionInfo : EntityBase
    {
        public string Username { get; set; }
        public DateTime StartTime { get; set; }

        /// <summary>
        /// The column accepts NULL, but the property is a plain DateTime, so an instance whose stop
        /// time was never set holds DateTime.MinValue, not null.
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public DateTime StopTime { get; set; }
        public string Project { get; set; }
        public string LotNo { get; set; }
        /// <summary>
        /// InitSequence also appears on FileRecord, FileUploadDto and InspectionRecord, so a value
        /// here can be compared with theirs.
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public string InitSequence { get; set; }
        [SugarColumn(IsNullable = true)]
        public string SaveImageDir { get; set; }
        /// <summary>
        /// Image counts exist for Back, Coaxial, Front1, Front2 and Bottom only; there is none for
        /// Front or any Sub channel, unlike the limit and thread groups below.
        /// </summary>
        public int TriggerTimes { get; set; }
        public int BackImages { get; set; }
        public int CoaxialImages { get; set; }
        public int Front1Images { get; set; }
        public int Front2Images { get; set; }
        public int BottomImages { get; set; }
        /// <summary>
        /// Limits and thread counts each use twelve parallel names: six channels and a Sub copy of
        /// each. Adding a channel means adding it to every group so they stay aligned.
        /// </summary>
        public int MaxBackImage2Process { get; set; }
        public int MaxCoaxialImage2Process { get; set; }
        public int MaxFront1Image2Process { get; set; }
        public int MaxFront2Image2Process { get; set; }
        public int MaxFrontImage2Process { get; set; }
        public int MaxBottomImage2Process { get; set; }
        public int MaxSubBackImage2Process { get; set; }
        public int MaxSubCoaxialImage2Process { get; set; }
        public int MaxSubFront1Image2Process { get; set; }
        public int MaxSubFront2Image2Process { get; set; }
        public int MaxSubFrontImage2Process { get; set; }
        public int MaxSubBottomImage2Process { get; set; }
        public int BackImageThreads { get; set; }
        public int CoaxialImageThreads { get; set; }
        public int Front1ImageThreads { get; set; }
        public int Front2ImageThreads { get; set; }
        public int FrontImageThreads { get; set; }
        public int BottomImageThreads { get; set; }
        public int SubBackImageThreads { get; set; }
        public int SubCoaxialImageThreads { get; set; }
        public int SubFront1ImageThreads { get; set; }
        public int SubFront2ImageThreads { get; set; }
        public int SubFrontImageThreads { get; set; }
        public int SubBottomImageThreads { get; set; }
        /// <summary>
        /// 总数
        /// </summary>
        public long Total { get; set; }
        /// <summary>
        /// 废弃数
        /// </summary>
        public long DiscardedCount { get; set; }
        /// <summary>
        /// NG数
        /// </summary>
        public long NgCount { get; set; }
        /// <summary>
        /// 良率
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public float YieldRate { get; set; }

        /// <summary>
        /// YieldRate above is ignored by SqlSugar, so it is never written and reads back as 0; only
        /// Total, DiscardedCount and NgCount are stored. MarkType is a plain int with no values
        /// defined here.
        /// </summary>
        public int MarkType { get; set; }

        /// <summary>
        /// 打标驱动器（NFC，RTC）执行次数,如果一个标签失败重新执行一次，算做需要执行2次，含此状态的一个标记状态
        /// </summary>
        public int MarkTimes { get; set; }
        /// <summary>
        /// 打标总数，不包含非打标品
        /// </summary>
        public int MarkCount { get; set; }
        /// <summary>
        /// 正在标记中的数（存入Redis，如果程序中断后恢复应该为0）
        /// </summary>
        public int MarkingCount { get; set; }
        /// <summary>
        /// 待打标的数量（非打标品数量不应该大于此值）
        /// </summary>
        public int ToMarkCount { get; set; }
        /// <summary>
        /// 非打标品的数量
        /// </summary>
        public int IgnoreMarkCount { get; set; }
        /// <summary>
        /// 漏标的数量（漏标品+非打标品=待打标品）
        /// </summary>
        public int UnmarkCount { get; set; }

        /// <summary>
        /// InspectionRecord keeps a single Speed instead of this low/high pair.
        /// </summary>
        public int LowSpeed { get; set; }

        public int HighSpeed { get; set; }

        /// <summary>
        /// 运行距离(m)
        /// </summary>
        public float Distance { get; set; }
        /// <summary>
        /// 经过秒数
        /// </summary>
        public long SecondsElapsed { get; set; }
        /// <summary>
        /// AverageSpeed, Distance and SecondsElapsed are stored as given; nothing here derives one
        /// from the others.
        /// </summary>
        public float AverageSpeed { get; set; }

        /// <summary>
        /// Timing summaries are ints, and the entity does not check that Min ≤ P99 ≤ P999 ≤ Max.
        /// </summary>
        public int DetectionInProcessMin { get; set; }

        public int DetectionInProcessP99 { get; set; }

        public int DetectionInProcessP999 { get; set; }

        public int DetectionInProcessMax { get; set; }

        public int ObjectDetectionMin { get; set; }

        public int ObjectDetectionP99 { get; set; }

        public int ObjectDetectionP999 { get; set; }

        public int ObjectDetectionMax { get; set; }

        /// <summary>
        /// Per-channel object-detection timings cover the six channels with no Sub variants.
        /// </summary>
        public int BackImageObjectDetectionMin { get; set; }

        public int BackImageObjectDetectionP99 { get; set; }

        public int BackImageObjectDetectionP999 { get; set; }

        public int BackImageObjectDetectionMax { get; set; }

        public int CoaxialImageObjectDetectionMin { get; set; }

        public int CoaxialImageObjectDetectionP99 { get; set; }

        public int CoaxialImageObjectDetectionP999 { get; set; }

        public int CoaxialImageObjectDetectionMax { get; set; }

        public int Front1ImageObjectDetectionMin { get; set; }

        public int Front1ImageObjectDetectionP99 { get; set; }

        public int Front1ImageObjectDetectionP999 { get; set; }

        public int Front1ImageObjectDetectionMax { get; set; }

        public int Front2ImageObjectDetectionMin { get; set; }

        public int Front2ImageObjectDetectionP99 { get; set; }

        public int Front2ImageObjectDetectionP999 { get; set; }

        public int Front2ImageObjectDetectionMax { get; set; }

        public int FrontImageObjectDetectionMin { get; set; }

        public int FrontImageObjectDetectionP99 { get; set; }

        public int FrontImageObjectDetectionP999 { get; set; }

        public int FrontImageObjectDetectionMax { get; set; }

        public int BottomImageObjectDetectionMin { get; set; }

        public int BottomImageObjectDetectionP99 { get; set; }

        public int BottomImageObjectDetectionP999 { get; set; }

        public int BottomImageObjectDetectionMax { get; set; }
        /// <summary>
        /// No default is set, so a new instance holds null here, while InspectionRecord starts the
        /// same field as an empty string.
        /// </summary>
        public string AlgorithmToolsPerformance { get; set; }

        /// <summary>
        /// Mark delays are floats and have no P999 column, unlike the detection timings.
        /// </summary>
        public float MarkDelayMin { get; set; }

        public float MarkDelayP99 { get; set; }

        public float MarkDelayMax { get; set; }
    }
}
