using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Tests;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.PluginCore.Plugin;
using SysaLix.ZMotion;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// The machine of the online runs, on the motion card stand-in (at 127.0.0.1, a setting).
    /// </summary>
    internal static class OnlineMachine
    {
        public const int EmergencyStop = 37;
        public const int InMaterial = 9;

        /// <summary>
        /// The device settings of a small machine: 400 x 200 pixel frames of 0.1 mm, 1 pulse per
        /// mm, the disposal point two 40 mm frames after the camera, the simulated IO card. Returns a handle onto the
        /// card DeviceManager opens, with the emergency stop released and material in. The project
        /// of that name is created and loaded.
        /// </summary>
        public static IntPtr Create(string project)
        {
            TempDataFolder.SetUpMachine();
            var device = SettingManager.LoadDeviceSetting();
            device.IsOffline = false;
            device.MotionCardIp = "127.0.0.1";
            device.CameraImageWidth = 400;
            device.CameraImageHeight = 200;
            device.PixelLength = 0.1;
            device.ImpluseCount4Servo = 1;
            device.ImpluseCount4XYZ = 1;
            device.XYAxisSpeed = 400;
            device.ZAxisSpeed = 400;
            device.Distance4MarkPoint = 80;
            device.RulerTopRightXAxis = 10;
            device.RulerTopRightYAxis = 20;
            device.XAxisAvoidancePosition = 5;
            device.YAxisAvoidancePosition = 6;
            device.ZAxisEndPosition = 3;
            device.NgDisposalType = NgDisposalType.AutoRemove;
            device.CalibrationStrings = Enumerable.Repeat("0.1;0;0", 6).ToList();
            SettingManager.SaveDeviceSetting();
            AppSetting.Instance.IOControlSetting.Model = new PeripheralModel("Simulated", "IOCard");
            AppSetting.Save();
            Assert.True(ZMCAux.ZAux_OpenEth(device.MotionCardIp, out IntPtr card) == 0);
            ZMCAux.ZAux_Direct_SetUserVar(card, "TriggerDistance", 0);
            ZMCAux.TestSetInput(card, EmergencyStop, 1);
            ZMCAux.TestSetInput(card, InMaterial, 1);
            TempDataFolder.AddProject(project);
            SettingManager.LoadProjectSetting();
            return card;
        }

        /// <summary>
        /// A frame of four 60 x 100 pieces 10 mm apart on the white back: the first is 10 pixels
        /// longer (area off by 10%), the third 2 pixels narrower (its area within 5%); a frame
        /// without these defects has four equal pieces.
        /// </summary>
        public static Bitmap Frame(bool defects = true) => Images.Gray(400, 200, (x, y) =>
            x < 20 || (x - 20) % 100 >= 60 || y < (x < 100 && defects ? 40 : 50) || y >= 150 || defects && (x == 220 || x == 279) ? 230 : 120);

        /// <summary>
        /// 008's two-line distance on a piece's image (the piece in the middle of its 70 x 110
        /// cut): its width from the left to the right edge, 5.9 to 6.1 mm passing.
        /// </summary>
        private static IAlgorithmTool WidthTool(ImageProcessFlowConfig flow)
        {
            PluginStartup.EnsureStarted();
            var tool = PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>().GetAlgorithm("Distance4Line2LineSpecial");
            tool.Id = flow.GetNextAlgorithmToolId();
            tool.Name = "宽度";
            tool.DisplaySequence = 1;
            tool.InputProperties["DistanceType"].Value = 1;
            var rois = ((ICanvasToolRequired)tool).CanvasTools;
            for (int i = 0; i < 2; i++)
            {
                rois[i].RoiData.Location = new PointF(i == 0 ? 6 : 64, 55);
                rois[i].RoiData.Angle = 0;
                rois[i].RoiData.Width = 10;
                rois[i].RoiData.Height = 60;
            }
            tool.OutputProperties["Distance"].LowerLimit = 5.9;
            tool.OutputProperties["Distance"].HighLimit = 6.1;
            return tool;
        }

        /// <summary>
        /// The project of a run, saved: flow 0's image-folder camera plays the frames (Frame() if none),
        /// cut by its reference piece, corrected by 008's template correction on it, each piece
        /// measured by the width tool; column 0 is marked with offsets (1, 2).
        /// </summary>
        internal static DieCuttingProjectSetting RunProject(params Bitmap[] frames)
        {
            // Each flow's image-folder camera plays its folder (LocalFileCameraDir/CCD<n>); only
            // flow 0's has frames.
            var project = ProjectManager.CurrentProject;
            foreach (var f in project.ImageProcessFlows)
            {
                foreach (var file in Directory.CreateDirectory(((LocalFileCamera)f.Camera).BaseDir).GetFiles()) file.Delete();
            }
            var dir = ((LocalFileCamera)project.GetImageProcessFlow(0).Camera).BaseDir;
            frames = frames.Length > 0 ? frames : new[] { Frame() };
            for (int i = 0; i < frames.Length; i++)
            {
                frames[i].Save(Path.Combine(dir, i + ".bmp"), ImageFormat.Bmp);
            }
            var flow = project.GetImageProcessFlow(0);
            flow.CameraConfigs[0].TriggerInfo.TriggerSource = "Line0";
            // As the main window sets it when it loads the project: the tools measure in mm.
            flow.CameraConfigs[0].LengthPerPixel = (float)SettingManager.DeviceSetting.PixelLength;
            flow.AddOrUpdateAlgorithmTool(WidthTool(flow));
            // The cutting reference: one piece with the 5 pixel margins.
            var reference = new ReferenceImage(0, 0, 1, frames[0].Clone(new Rectangle(115, 45, 70, 110), frames[0].PixelFormat));
            flow.AddReferenceImage(reference);

            var setting = SettingManager.ProjectSetting;
            var correction = PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>().GetAlgorithm("PositionCorrectionByAllAngleTemplateMatch");
            correction.DetectionReferenceImageCode = reference.Code;
            correction.DetectionReferenceImage = reference;
            ((ITemplateAlgorithmTool)correction).LoadTemplate();
            setting.PositionCorrectionInfo.Type = 1;
            setting.PositionCorrectionInfo.AlgorithmTool = correction;
            setting.Camera4ImageCutting = 0;
            setting.SaveCuttingImage = false;
            setting.WorkpieceSetting.LengthHInMm = 8;
            setting.WorkpieceSetting.GapHInMm = 2;
            setting.WorkpieceSetting.WorkpieceAreaSize = 6000;
            setting.WorkpieceSetting.WorkpieceImageMargin4H = 5;
            setting.WorkpieceSetting.WorkpieceImageMargin4V = 5;
            setting.WorkpieceSetting.BandLeftEdge = 0;
            setting.WorkpieceSetting.BandRightEdge = 200;
            setting.WorkpieceSetting.AreaInfo = new AnalyseArea.Environment.AreaInfo { width = 60, height = 100 };
            setting.MarkSetting.MarkItems[1] = new MarkItem { Column = 0, Enable = true, OffsetX = 1, OffsetY = 2 };
            setting.ConveyBeltHighSpeed = 200;
            SettingManager.SaveProjectSetting();
            Assert.True(ProjectManager.Update(project));
            foreach (var frame in frames) frame.Dispose();
            return setting;
        }
    }
}
