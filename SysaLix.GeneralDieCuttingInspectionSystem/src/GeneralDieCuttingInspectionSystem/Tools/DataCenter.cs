/*
 * Keeps the inspection and file records in the database in step with a running inspection. Start
 * launches a background thread that, every UpdateStopTimeIntervalBySecond seconds, refreshes the
 * newest inspection record's stop time and counts from MainDetectMgr. The same pass then writes
 * the FileRecords2Save queue as inserts and the FileRecords2Update queue as updates.
 * SaveFileRecord only queues records, keyed by file path, so callers producing images never wait
 * on the database. One lock object guards each repository, and the uploader started alongside the
 * thread receives this instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SysaLix.Authority.AppService;
using SysaLix.Authority.Domain;
using SysaLix.EVSLib;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.Log;
using SqlSugar;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Tools
{
    public class DataCenter
    {
        /// <summary>
        /// Both repositories are used by the work thread and by callers on other threads; each is
        /// touched only inside its matching lock object declared below.
        /// </summary>
        private readonly InspectionRecordRepository _inspectionRecordRepository = new InspectionRecordRepository();
        private readonly FileRecordRepository _fileRecordRepository = new FileRecordRepository();
        /// <summary>
        /// Created anew by each Start; the loop tests it once per pass, before sleeping.
        /// </summary>
        private CancellationTokenSource _cts;
        private Thread _workThread;
        /// <summary>
        /// Separate locks let a file-record flush run while an inspection-record update is in
        /// progress, but serialize all calls on the same repository.
        /// </summary>
        private readonly object _lock4InspectionRecord = new object();
        private readonly object _lock4FileRecord = new object();

        /// <summary>
        ///  待保存的图片文件
        /// </summary>
        public ConcurrentDictionary<string, FileRecord> FileRecords2Save { get; private set; } =
            new ConcurrentDictionary<string, FileRecord>();


        /// <summary>
        ///  待上传的图片文件
        /// </summary>
        public ConcurrentDictionary<string, FileRecord> FileRecords2Update { get; private set; } =
            new ConcurrentDictionary<string, FileRecord>();

        /// <summary>
        ///  更新结束时间的时间间隔（秒），默认5秒
        /// </summary>
        public int UpdateStopTimeIntervalBySecond { get; set; } = 5;


        public static DataCenter Instance { get; } = new DataCenter();

        public DataCenter()
        {
        }

        /// <summary>
        /// Queued file records stay in memory until the thread's first pass, which comes one full
        /// interval after this call.
        /// </summary>
        public void Start()
        {
            _cts = new CancellationTokenSource();
            _workThread = new Thread(() =>
            {
                while (!_cts.IsCancellationRequested)
                {
                    // The sleep comes first, so with the default of 5 the first refresh and flush
                    // happen 5000 ms after Start; an interval of 0 makes the loop run with no
                    // pause.
                    Thread.Sleep(UpdateStopTimeIntervalBySecond * 1000);

                    #region 定时更新停止时间

                    // Each of the three sections has its own try, so a failure in one is logged
                    // and the other two still run on the same pass.
                    try
                    {
                        InspectionRecord[] results = null;
                        lock (_lock4InspectionRecord)
                        {
                            // Only the newest record by CreateTime is refreshed, so older runs
                            // that never stopped normally keep their last written values.
                            // The read and the update hold one lock, so StopInspection cannot
                            // store the final record between them.
                            results = _inspectionRecordRepository.CurrentDb.AsQueryable()
                                .OrderByDescending(x => x.CreateTime).Take(1)
                                .ToArray();
                            if (results.Any())
                            {
                                var inspectionRecord = results[0];
                                if (!inspectionRecord.StopNormally)
                                {
                                    // 如果已经由停止函数处理，就不需要定时处理了
                                    inspectionRecord.StopTime = DateTime.Now;
                                    // Counts are copied from MainDetectMgr's live statistics, so a
                                    // run that ends without a normal stop keeps figures at most
                                    // one interval old.
                                    inspectionRecord.TotalCount = MainDetectMgr.YieldStatistics.Total;
                                    inspectionRecord.DiscardedCount = MainDetectMgr.DiscardedNumber;
                                    inspectionRecord.NgCount = MainDetectMgr.YieldStatistics.NgCount;
                                    inspectionRecord.YieldRate = (float)MainDetectMgr.YieldStatistics.Yield;
                                    _inspectionRecordRepository.Update(inspectionRecord);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerHelper.Error(e.Message, e);
                    }

                    #endregion

                    #region 保存检测记录文件

                    try
                    {
                        // Keys are snapshotted before the insert, so records queued while it runs
                        // are not in the snapshot and stay for the next pass.
                        if (FileRecords2Save.Count > 0)
                        {
                            List<FileRecord> FileRecordsList = new List<FileRecord>();
                            string[] keys = FileRecords2Save.Keys.ToArray();
                            foreach (string key in keys)
                            {
                                FileRecordsList.Add(FileRecords2Save[key]);
                            }

                            lock (_lock4FileRecord)
                            {
                                _fileRecordRepository.Insert(FileRecordsList);
                            }

                            // Keys are removed only after Insert returns; if Insert throws, the
                            // catch skips removal and the same records are tried again on the next
                            // pass.
                            foreach (string key in keys)
                            {
                                FileRecords2Save.TryRemove(key, out _);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerHelper.Error("保存FileRecord出错：" + e.Message, e);
                    }

                    #endregion

                    #region 同步检测记录文件

                    try
                    {
                        // Same snapshot, write, then remove pattern as the save section, but sent
                        // as updates to existing rows.
                        if (FileRecords2Update.Count > 0)
                        {
                            List<FileRecord> FileRecordsList = new List<FileRecord>();
                            string[] keys = FileRecords2Update.Keys.ToArray();
                            foreach (string key in keys)
                            {
                                FileRecordsList.Add(FileRecords2Update[key]);
                            }

                            lock (_lock4FileRecord)
                            {
                                _fileRecordRepository.Update(FileRecordsList);
                            }

                            foreach (string key in keys)
                            {
                                FileRecords2Update.TryRemove(key, out _);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerHelper.Error("更新FileRecord出错：" + e.Message, e);
                    }

                    #endregion
                }
            });
            _workThread.Start();
            DataCenterUploader.Instance.Start(this);
        }

        /// <summary>
        /// Uploader first, then the work thread; no final flush is done, so records still in the
        /// two queues are not written by this thread.
        /// </summary>
        public void Stop()
        {
            DataCenterUploader.Instance.Stop();
            _cts?.Cancel();
            _workThread?.Abort();
        }

        /// <summary>
        ///  删除过期的检测记录和文件记录
        /// </summary>
        /// <param name="expiredDays">保留过期天数</param>
        public void DeleteExpiredRecords(int expiredDays)
        {
            try
            {
                // Formatting to a date string and parsing it back drops the time of day, giving
                // today's midnight as the base for the cutoff.
                var today = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
                // With expiredDays = 7, rows created before midnight seven days ago are deleted
                // and rows from that day on stay; 0 deletes everything before today, and a
                // negative value moves the cutoff past today.
                var expiredDay = today.AddDays(-expiredDays);
                lock (_lock4InspectionRecord)
                {
                    _inspectionRecordRepository.Delete(x => x.CreateTime < expiredDay);
                }

                lock (_lock4FileRecord)
                {
                    _fileRecordRepository.Delete(x => x.CreateTime < expiredDay);
                }
            }
            catch (Exception e)
            {
                LoggerHelper.Error(e.Message, null);
            }
        }

        /// <summary>
        /// 开始一次检测
        /// </summary>
        /// <param name="inspectionRecord"></param>
        /// <returns></returns>
        public Guid StartInspection(InspectionRecord inspectionRecord)
        {
            // Every new inspection first purges expired rows, using the retention days from the
            // upload settings.
            DeleteExpiredRecords(SettingManager.DeviceSetting.DataCenterUploadSetting.ExpireDays);
            // Stays Guid.Empty when the record is null, Insert returns false, or Insert throws.
            Guid id = Guid.Empty;
            try
            {
                if (inspectionRecord != null)
                {
                    lock (_lock4InspectionRecord)
                    {
                        if (_inspectionRecordRepository.Insert(inspectionRecord))
                        {
                            id = inspectionRecord.Id;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LoggerHelper.Error(e.Message, e);
            }
            finally
            {
                // In finally, so the device is marked Running even when the record could not be
                // stored.
                DeviceManager.Instance.State = DeviceManager.DeviceState.Running;
            }

            return id;
        }

        /// <summary>
        /// 结束一次检测
        /// </summary>
        /// <returns></returns>
        public bool StopInspection(InspectionRecord inspectionRecord)
        {
            // Set before any check, so the device returns to StandBy even for a null record or a
            // failed update.
            DeviceManager.Instance.State = DeviceManager.DeviceState.StandBy;
            bool result = false;
            try
            {
                if (inspectionRecord != null)
                {
                    lock (_lock4InspectionRecord)
                    {
                        result = _inspectionRecordRepository.Update(inspectionRecord);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerHelper.Error(e.Message, e);
                return false;
            }

            return result;
        }

        /// <summary>
        /// 获取未同步过的InspectionRecord
        /// </summary>
        public InspectionRecord GetUnsyncInspectionRecord()
        {
            // Starts empty so a failed query falls through to the null return below.
            InspectionRecord[] results = Array.Empty<InspectionRecord>();
            try
            {
                lock (_lock4InspectionRecord)
                {
                    // Returns the unsynced record with the earliest StartTime, or null when there
                    // is none or the query fails.
                    results = _inspectionRecordRepository.CurrentDb.AsQueryable()
                        .Where(x => !x.SyncFinished).OrderBy(x => x.StartTime).Take(1)
                        .ToArray();
                }
            }
            catch (Exception e)
            {
                LoggerHelper.Error(e.Message, e);
            }

            if (results.Length == 0)
            {
                return null;
            }

            return results[0];
        }

        /// <summary>
        /// 标记已处理过的InspectionRecord
        /// </summary>
        public bool FinishSyncingInspectionRecord(InspectionRecord inspectionRecord)
        {
            bool result = false;
            try
            {
                if (inspectionRecord != null)
                {
                    lock (_lock4InspectionRecord)
                    {
                        // The flags are set on the caller's object before Update, so they remain
                        // set in memory even when Update fails or throws.
                        inspectionRecord.SyncTime = DateTime.Now;
                        inspectionRecord.SyncFinished = true;
                        result = _inspectionRecordRepository.Update(inspectionRecord);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerHelper.Error(e.Message, e);
            }

            return result;
        }

        /// <summary>
        /// queues a file record that the work thread will insert into the database
        /// </summary>
        /// <param name="initSequence">FileRecord.InitSequence</param>
        /// <param name="filename"></param>
        /// <param name="filePath"></param>
        /// <param name="baseDir">Base directory of file</param>
        /// <param name="fileSize"></param>
        /// <param name="type"></param>
        public void SaveFileRecord(string initSequence, string filename, string filePath, string baseDir,
            long fileSize, FileType type)
        {
            // Record with machine id and path data; the image-type fields below are set only when
            // type is Image.
            FileRecord record = new FileRecord
            {
                MachineId = DataCenterUploader.Instance.MachineId,
                InitSequence = initSequence,
                FileName = filename,
                FilePath = filePath,
                BaseDir = baseDir,
                FileSize = fileSize,
                FileType = type,
            };
            // The checks are not exclusive: each match overwrites the previous one, so later tests
            // win; a path containing both "NGImages" and the AQL folder name ends as AqlImage with
            // OkImage.
            if (type == FileType.Image)
            {
                if (filePath.Contains("OKImages"))
                {
                    record.ImageType = ImageType.ResultImage;
                    record.ResultImageType = ResultImageType.OkImage;
                }

                if (filePath.Contains("NGImages"))
                {
                    record.ImageType = ImageType.ResultImage;
                    record.ResultImageType = ResultImageType.NgImage;
                }

                if (filePath.Contains(SettingManager.DeviceSetting.AQLDirName))
                {
                    record.ImageType = ImageType.AqlImage;
                    record.ResultImageType = ResultImageType.OkImage;
                }

                if (filePath.Contains(SettingManager.DeviceSetting.NgDisposalDirName))
                {
                    record.ImageType = ImageType.NgDisposalImage;
                    record.ResultImageType = ResultImageType.OkImage;
                }

                if (filePath.Contains(SettingManager.DeviceSetting.ManualDisposalDirName))
                {
                    record.ImageType = ImageType.ManualDisposalImage;
                    record.ResultImageType = ResultImageType.OkImage;
                }

                // This branch sets only ImageType; ResultImageType keeps whatever an earlier match
                // set, or its default.
                if (filePath.Contains("RawImages"))
                {
                    if (filePath.Contains(DeviceManager.Instance.SubImage))
                    {
                        record.ImageType = ImageType.RawImageWorkpiece;
                    }
                    else
                    {
                        record.ImageType = ImageType.RawImageWholeView;
                    }
                }
            }

            // Keyed by FilePath, so queuing the same path again before the next flush replaces the
            // earlier record, and only the last one is inserted.
            FileRecords2Save[record.FilePath] = record;
        }

        public List<FileRecord> GetUnsyncFileRecords(int maxCount)
        {
            try
            {
                lock (_lock4FileRecord)
                {
                    // Returns at most maxCount unsynced rows, oldest CreateTime first; the lock is
                    // held until ToList has run the query.
                    return _fileRecordRepository.CurrentDb.AsQueryable()
                        .Where(x => !x.SyncFinished).OrderBy(x => x.CreateTime).Take(maxCount)
                        .ToList();
                }
            }
            catch (Exception e)
            {
                LoggerHelper.Error(e.Message, e);
                // An empty list on error lets callers treat a failure the same as having nothing
                // to sync.
                return new List<FileRecord>();
            }
        }

        public bool IsFileUploaded(Guid id)
        {
            try
            {
                lock (_lock4FileRecord)
                {
                    // True only when the row exists and is marked synced; a missing row and a
                    // query error both give false.
                    return _fileRecordRepository.CurrentDb.AsQueryable().Where(x => x.Id == id && x.SyncFinished)
                        .Count() > 0;
                }
            }
            catch (Exception e)
            {
                LoggerHelper.Error(e.Message, e);
                return false;
            }
        }
    }
}
