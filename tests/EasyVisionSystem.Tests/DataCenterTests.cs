using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using SysaLix.GeneralDieCuttingInspectionSystem.Forms;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;
using static SysaLix.Tests.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// The data-center upload against the stand-in server (stubs/DataCenter), started here on a
    /// free loopback port.
    /// </summary>
    public class DataCenterTests
    {
        [Fact]
        public void AFinishedRunAndItsFilesReachTheDataCenterServerAndAreMarkedSynced()
        {
            using (var data = new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                var received = Path.Combine(data.Dir, "DataCenterServer");
                var server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(TestPaths.Root, "stubs", "DataCenter", "data_center.py")}\" \"{received}\" 0")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                });
                var center = DataCenter.Instance;
                try
                {
                    string url = "http://" + server.StandardOutput.ReadLine().Split(' ')[2] + "/";
                    using (var form = new FrmDeviceSetting())
                    {
                        form.Show();
                        Find<TextEdit>(form, "txtDataCenterServer").Text = url;
                        Find<CheckEdit>(form, "chkUploadDataToDataCenter").Checked = true;
                        Assert.Equal(new[] { "数据中心连接成功：" + url }, AnswerMessageBoxes(() => Click(form, "btnTestDataCenter")));
                        Assert.Contains(DataCenterUploader.Instance.MachineId, File.ReadAllText(Path.Combine(received, "heartbeats.jsonl")));
                        Assert.Empty(AnswerMessageBoxes(() => Click(form, "btnOk")));
                    }
                    SettingManager.DeviceSetting.DataCenterUploadSetting.RecordSyncIntervalInSecond = 1;
                    center.UpdateStopTimeIntervalBySecond = 1;

                    var run = Run(center, "P1", new byte[] { 1, 2, 3 });
                    center.Start();
                    Wait(() => center.GetUnsyncInspectionRecord() == null && Directory.Exists(Path.Combine(received, "files")) && center.GetUnsyncFileRecords(10).Count == 0);
                    var record = JObject.Parse(File.ReadAllText(Path.Combine(received, "records", run.Id + ".json")));
                    Assert.Equal("P1", (string)record["Project"]);
                    Assert.Equal(3, (int)record["TotalCount"]);
                    Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(received, "files", DataCenterUploader.Instance.MachineId, "P1", "NGImages", "1.bmp")));

                    // Without a server the next run and its file stay unsynced.
                    server.Kill();
                    server.WaitForExit();
                    var run2 = Run(center, "P2", new byte[] { 4 });
                    Wait(() => center.GetUnsyncFileRecords(10).Count == 1);
                    Thread.Sleep(3000);
                    Assert.Equal(run2.Id, center.GetUnsyncInspectionRecord().Id);
                    Assert.False(center.IsFileUploaded(center.GetUnsyncFileRecords(10)[0].Id));
                    Assert.False(File.Exists(Path.Combine(received, "records", run2.Id + ".json")));
                }
                finally
                {
                    center.Stop();
                    if (!server.HasExited)
                    {
                        server.Kill();
                    }
                }
            }
        }

        /// <summary>
        /// A run opened and closed as the main window does, with one NG image saved under it.
        /// </summary>
        private static InspectionRecord Run(DataCenter center, string project, byte[] image)
        {
            var run = new InspectionRecord { MachineId = DataCenterUploader.Instance.MachineId, StartTime = DateTime.Now, Project = project, InitSequence = project };
            center.StartInspection(run);
            var relativePath = Path.Combine(project, "NGImages", "1.bmp");
            Directory.CreateDirectory(Path.Combine(FileDirectory.SavedImageFolder, project, "NGImages"));
            File.WriteAllBytes(Path.Combine(FileDirectory.SavedImageFolder, relativePath), image);
            center.SaveFileRecord(project, "1.bmp", relativePath, FileDirectory.SavedImageFolder, image.Length, FileType.Image);
            run.StopNormally = true;
            run.TotalCount = 3;
            Assert.True(center.StopInspection(run));
            return run;
        }

        private static void Wait(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < end)
            {
                Thread.Sleep(100);
            }
            Assert.True(condition());
        }
    }
}
