using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.Log;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Tools
{
    /// <summary>
    /// The data-center upload, started and stopped with DataCenter when DataCenterUploadSetting
    /// enables it: a heartbeat thread, a thread sending the finished inspection records and
    /// handing the unsynced file records to FileUploadThreads upload threads. Each is a JSON POST
    /// to Server: api/heartbeat, api/inspection-records (the record), api/files (FileUploadDto
    /// with the file's Bytes); a 2xx answer marks the record synced through DataCenter.
    /// </summary>
    public class DataCenterUploader
    {
        public static DataCenterUploader Instance { get; } = new DataCenterUploader();

        /// <summary>
        /// This computer's name.
        /// </summary>
        public string MachineId { get; } = Environment.MachineName;

        private readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private CancellationTokenSource _cts;
        private List<Thread> _threads = new List<Thread>();
        private BlockingCollection<FileRecord> _files;
        /// <summary>
        /// The file records handed to the upload threads and not yet done, by Id.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, FileRecord> _filesQueued = new ConcurrentDictionary<Guid, FileRecord>();

        private static DataCenterUploadSetting Setting => SettingManager.DeviceSetting.DataCenterUploadSetting;

        /// <summary>
        /// Starts the upload threads on the data center's records; nothing when upload is off.
        /// </summary>
        public void Start(DataCenter dataCenter)
        {
            if (!Setting.EnableUpload || _threads.Count > 0)
            {
                return;
            }

            _cts = new CancellationTokenSource();
            var token = _cts.Token;
            _files = new BlockingCollection<FileRecord>();
            _filesQueued.Clear();
            _threads.Add(new Thread(() => Repeat(token, Setting.HeartBeatIntervalInSecond, () => HeartBeat(Setting.Server, token))));
            _threads.Add(new Thread(() => Repeat(token, Setting.RecordSyncIntervalInSecond, () => SyncRecords(dataCenter, token))));
            for (int i = 0; i < Math.Max(1, Setting.FileUploadThreads); i++)
            {
                _threads.Add(new Thread(() => UploadFiles(dataCenter, token)));
            }

            foreach (var thread in _threads)
            {
                thread.IsBackground = true;
                thread.Start();
            }
        }

        public void Stop()
        {
            _cts?.Cancel();
            foreach (var thread in _threads)
            {
                thread.Join();
            }

            _threads.Clear();
        }

        /// <summary>
        /// Tells the server at the address that this machine is there, with its state; throws
        /// when the server does not answer with success.
        /// </summary>
        public void HeartBeat(string server)
        {
            HeartBeat(server, CancellationToken.None);
        }

        private void HeartBeat(string server, CancellationToken token)
        {
            Post(server, "api/heartbeat", token, new
            {
                MachineId,
                Setting.DeviceName,
                State = DeviceManager.Instance.State.ToString(),
                Time = DateTime.Now,
            });
        }

        /// <summary>
        /// Runs the work every interval until cancelled; a failed pass is logged and tried again.
        /// </summary>
        private static void Repeat(CancellationToken token, int intervalInSecond, Action work)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    if (!token.IsCancellationRequested)
                    {
                        LoggerHelper.Warn("数据中心同步失败：" + e.GetBaseException().Message);
                    }
                }

                token.WaitHandle.WaitOne(Math.Max(1, intervalInSecond) * 1000);
            }
        }

        /// <summary>
        /// Sends the finished inspection records, oldest first, and queues the unsynced files. A
        /// run is finished when it stopped normally, or is left over while no run is going on.
        /// </summary>
        private void SyncRecords(DataCenter dataCenter, CancellationToken token)
        {
            InspectionRecord record;
            while ((record = dataCenter.GetUnsyncInspectionRecord()) != null
                   && (record.StopNormally || DeviceManager.Instance.State != DeviceManager.DeviceState.Running))
            {
                Post(Setting.Server, "api/inspection-records", token, record);
                if (!dataCenter.FinishSyncingInspectionRecord(record))
                {
                    break;
                }
            }

            // Files already uploaded wait in FileRecords2Update for the data center to store their
            // sync state.
            foreach (var file in dataCenter.GetUnsyncFileRecords(100))
            {
                if (!dataCenter.FileRecords2Update.ContainsKey(file.FilePath) && _filesQueued.TryAdd(file.Id, file))
                {
                    _files.Add(file);
                }
            }
        }

        private void UploadFiles(DataCenter dataCenter, CancellationToken token)
        {
            try
            {
                foreach (var record in _files.GetConsumingEnumerable(token))
                {
                    try
                    {
                        if (dataCenter.IsFileUploaded(record.Id))
                        {
                            continue;
                        }

                        var dto = FileUploadDto.FromRecord(record);
                        if (File.Exists(dto.LocalFilePath))
                        {
                            dto.Bytes = File.ReadAllBytes(dto.LocalFilePath);
                            Post(Setting.Server, "api/files", token, dto);
                            record.SyncResult = 0;
                        }
                        else
                        {
                            // A file deleted before its upload is given up, so it does not hold
                            // up the others.
                            LoggerHelper.Warn("数据中心上传的文件不存在：" + dto.LocalFilePath);
                            record.SyncResult = -1;
                        }

                        record.SyncFinished = true;
                        record.SyncTime = DateTime.Now;
                        dataCenter.FileRecords2Update[record.FilePath] = record;
                    }
                    catch (Exception e)
                    {
                        if (!token.IsCancellationRequested)
                        {
                            LoggerHelper.Warn("数据中心上传文件失败：" + record.FilePath + " " + e.GetBaseException().Message);
                        }
                    }
                    finally
                    {
                        _filesQueued.TryRemove(record.Id, out _);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void Post(string server, string path, CancellationToken token, object body)
        {
            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            using (var response = _client.PostAsync(server.TrimEnd('/') + "/" + path, content, token).GetAwaiter().GetResult())
            {
                response.EnsureSuccessStatusCode();
            }
        }
    }
}
