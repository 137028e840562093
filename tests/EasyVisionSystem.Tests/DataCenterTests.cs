/*
 * Runs the data-center upload against a server address that refuses connections, and checks that a
 * finished inspection record and its image file stay unsynced. Run writes a record and one file
 * the way the main window does; the test then starts the upload loop and waits.
 */
using SysaLix.EVSLib;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// The data-center upload while its server is down.
    /// </summary>
    public class DataCenterTests
    {
        /// <summary>
        /// Without a server (a free loopback port that nothing listens on) a finished run and its
        /// file stay unsynced.
        /// </summary>
        [Fact]
        public void AFinishedRunAndItsFileStayUnsyncedWhileTheServerIsDown()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                // Port 0 lets the system pick a free loopback port. Stopping the listener right
                // away leaves nothing listening there, so uploads are refused.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                var upload = SettingManager.DeviceSetting.DataCenterUploadSetting;
                upload.Server = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
                listener.Stop();
                upload.EnableUpload = true;
                // The one-second intervals let the loop retry several times within the wait below.
                upload.RecordSyncIntervalInSecond = 1;
                var center = DataCenter.Instance;
                center.UpdateStopTimeIntervalBySecond = 1;
                try
                {
                    var run = Run(center, "P2", new byte[] { 4 });
                    center.Start();
                    Wait(() => center.GetUnsyncFileRecords(10).Count == 1);
                    // Sleeping 3 s after the file record appears allows several failed sync
                    // rounds.
                    Thread.Sleep(3000);
                    Assert.Equal(run.Id, center.GetUnsyncInspectionRecord().Id);
                    Assert.False(center.IsFileUploaded(center.GetUnsyncFileRecords(10)[0].Id));
                }
                finally
                {
                    // DataCenter.Instance is shared, so it is stopped even when an assert fails.
                    center.Stop();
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
            // The path is stored relative to SavedImageFolder, which is passed separately as the
            // base folder. The one-byte file gives a size of 1.
            var relativePath = Path.Combine(project, "NGImages", "1.bmp");
            Directory.CreateDirectory(Path.Combine(FileDirectory.SavedImageFolder, project, "NGImages"));
            File.WriteAllBytes(Path.Combine(FileDirectory.SavedImageFolder, relativePath), image);
            center.SaveFileRecord(project, "1.bmp", relativePath, FileDirectory.SavedImageFolder, image.Length, FileType.Image);
            run.StopNormally = true;
            run.TotalCount = 3;
            Assert.True(center.StopInspection(run));
            return run;
        }

        /// <summary>
        /// Polls every 100 ms for up to 30 s without pumping window messages, then asserts the
        /// condition once more.
        /// </summary>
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
