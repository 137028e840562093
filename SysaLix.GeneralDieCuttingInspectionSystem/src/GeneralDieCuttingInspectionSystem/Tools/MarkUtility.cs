/*
 * Process-wide record of inspected workpiece points, grouped by image index in MarkDisplay, with
 * counts for marking progress and manual NG confirmation. Producers add points with
 * EnqueueNgImageIndex, and the first NG point of each image is reported to DeviceManager. The
 * marking and missing counts split NG points by DeviceManager's current trigger image index. An
 * operator picks a point with SetCurrentPoin and resolves it with SetNgCheck. Changes to the lists
 * and the counts that scan them use _lock4NgImages.
 */
using SysaLix.Log;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Tools
{
    public class MarkUtility
    {
        public static MarkUtility Instance { get; } = new MarkUtility();

        private WorkpiecePoint _currentPoint;

        public int MarkTimes { get; private set; }
        public int UnmarkTimes { get; private set; }
        public int NgCheckCount { get; set; }
        public int MarkDisplayCount => MarkDisplay.Count;

        /// <summary>
        /// The lock matters here because the inner lists are plain List objects that
        /// EnqueueNgImageIndex keeps adding to.
        /// </summary>
        public int MarkPointCount { get { lock (_lock4NgImages) return MarkDisplay.Values.SelectMany(list => list).Count(); } }
        public int MarkNgPointCount { get { lock (_lock4NgImages) return MarkDisplay.Values.SelectMany(list => list).Count(x => x.IsNg); } }
        public int MarkedCount => DeviceManager.Instance.GetInkjetTimes();
        public int MarkingCount
        {
            get
            {
                // NG points in images at or after the trigger index count as still to be marked.
                // With trigger index 10, NG points under keys 10 and 12 count here, and those
                // under key 8 count in MarkMissingCount.
                var triggerImageIndex = DeviceManager.Instance.GetTriggerImageIndex();
                lock (_lock4NgImages)
                    return MarkDisplay.Where(pair => pair.Key >= triggerImageIndex).SelectMany(pair => pair.Value).Count(point => point.IsNg);
            }
        }
        public int MarkMissingCount
        {
            get
            {
                var triggerImageIndex = DeviceManager.Instance.GetTriggerImageIndex();
                lock (_lock4NgImages)
                    return MarkDisplay.Where(pair => pair.Key < triggerImageIndex).SelectMany(pair => pair.Value).Count(point => point.IsNg);
            }
        }

        private readonly object _lock4NgImages = new object();
        public ConcurrentDictionary<long, List<WorkpiecePoint>> MarkDisplay { get; private set; } = new ConcurrentDictionary<long, List<WorkpiecePoint>>();

        private MarkUtility()
        {
        }

        public void EnqueueNgImageIndex(long ngIndex, WorkpiecePoint point)
        {
            // Needs SettingManager.LoadDeviceSetting to have run first; in offline mode nothing is
            // recorded.
            if (Setting.SettingManager.DeviceSetting.IsOffline) return;

            lock (_lock4NgImages)
            {
                if (!MarkDisplay.ContainsKey(ngIndex))
                {
                    MarkDisplay.TryAdd(ngIndex, new List<WorkpiecePoint>());
                }
                // DeviceManager is told about an image only for its first NG point. For points OK,
                // NG, NG under index 5, AddNgImageIndex(5) runs once, on the second point.
                if (point.IsNg && (MarkDisplay[ngIndex].Count == 0 || MarkDisplay[ngIndex].All(x => !x.IsNg)))
                {
                    DeviceManager.Instance.AddNgImageIndex(ngIndex);
                }
                MarkDisplay[ngIndex].Add(point);
            }
        }

        public void GetCount(float currentPosition, out int markingCount, out int toMarkCount)
        {
            #region 计数
            // Both outputs are always zero; currentPosition is not read.
            markingCount = 0;
            toMarkCount = 0;
            #endregion
        }

        /// <summary>
        /// Resets only the two mark counters; MarkDisplay and NgCheckCount are cleared by
        /// ClearMarkDisplay.
        /// </summary>
        public void Clear()
        {
            MarkTimes = 0;
            UnmarkTimes = 0;
        }

        /// <summary>
        /// Empties each list and then the dictionary, all under the lock, and resets NgCheckCount.
        /// </summary>
        public void ClearMarkDisplay()
        {
            lock (_lock4NgImages)
            {
                foreach (var pair in MarkDisplay)
                {
                    pair.Value.Clear();
                }
                MarkDisplay.Clear();
            }
            NgCheckCount = 0;
        }

        public void LogMarkDisplay()
        {
            LoggerHelper.Info("==================================================================================");
            LoggerHelper.Info($"MarkDisplay: {MarkDisplayCount}, MarkDisplayNgPointCount:{MarkNgPointCount}");
        }

        public void SetCurrentPoint(WorkpiecePoint point)
        {
            _currentPoint = point;
        }

        /// <summary>
        /// If the trigger index is unknown, the previously selected point stays selected. If the
        /// index exists but holds no point with that sequence, the selection becomes null and this
        /// is logged.
        /// </summary>
        public void SetCurrentPoin(long triggerSequence, long sequence)
        {
            lock (_lock4NgImages)
            {
                if (!MarkDisplay.ContainsKey(triggerSequence))
                {
                    return;
                }
                _currentPoint = MarkDisplay[triggerSequence].FirstOrDefault(x => x.Sequence == sequence);
            }
            if (_currentPoint == null)
            {
                LoggerHelper.Info($"未找到ng料信息:{triggerSequence}, {sequence}");
            }
        }

        public void SetNgCheck(bool isNg)
        {
            if (_currentPoint == null)
            {
                LoggerHelper.Info("未找到ng料信息");
                return;
            }

            LoggerHelper.Info($"人工确认物料({_currentPoint.Sequence})结果，NG:{isNg}");

            // NgCheckCount counts only points the operator changed from NG to OK.
            if (!isNg && _currentPoint.IsNg)
            {
                NgCheckCount++;
            }

            _currentPoint.IsNg = isNg;
            _currentPoint.IsManuallyConfirmed = true;

            // The workpiece waiting for confirmation is taken out by sequence and disposed. The
            // selection is then cleared, so a second SetNgCheck without a new selection only logs.
            DeviceManager.Instance.Workpieces2Confirmation.TryRemove(_currentPoint.Sequence, out var point);
            point?.Dispose();

            _currentPoint = null;
        }
    }
}
