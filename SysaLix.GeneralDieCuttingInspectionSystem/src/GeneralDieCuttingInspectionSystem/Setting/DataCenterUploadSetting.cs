/*
 * Options for uploading to a data center: an on/off switch, record retention days, device name,
 * server address, heartbeat and sync intervals in seconds, and file upload thread count.
 */
namespace SysaLix.GeneralDieCuttingInspectionSystem.Setting
{
    public class DataCenterUploadSetting
    {
        public bool EnableUpload { get; set; }
        public int ExpireDays { get; set; } = 90;
        public string DeviceName { get; set; } = "Die Cutting AOI Device";
        public string Server { get; set; } = "https://localhost:44344/";
        public int HeartBeatIntervalInSecond { get; set; } = 5;
        public int RecordSyncIntervalInSecond { get; set; } = 10;
        public int FileUploadThreads { get; set; } = 5;
    }
}
