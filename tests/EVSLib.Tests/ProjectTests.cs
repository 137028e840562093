/*
 * Exercises project persistence end to end: each test opens a TempDataFolder scope, calls
 * SetUpMachine so the six CCDName flows and their image-folder cameras exist, then adds projects
 * and drives ProjectManager. ProjectManager.CurrentProject and AppSetting.Instance are shared
 * static state, so each step works on whichever project the last Add, Load or AddProject left
 * current. AddTool takes the next id and display sequence from the flow before storing the tool,
 * which is why the ids asserted follow from the flow index and the number of tools added.
 */
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib.OutputSetting;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.Plugin.EVSAlogrithmTools.Tools.Measurement;
using SysaLix.PluginCore.Plugin;
using SysaLix.Tests;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SysaLix.EVSLib.Tests
{
    /// <summary>
    /// A project is created, saved, loaded back with its flows and
    /// settings, saved as another, and switched.
    /// </summary>
    public class ProjectTests
    {
        /// <summary>
        /// 008's two-line distance added to the flow, as the main window adds a tool.
        /// </summary>
        private static IAlgorithmTool AddTool(ImageProcessFlowConfig flow, string name)
        {
            // Started before the factory lookup on the next line, so the Distance4Line2LineSpecial
            // algorithm can be taken from the plugin factory.
            PluginStartup.EnsureStarted();
            var tool = PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>().GetAlgorithm("Distance4Line2LineSpecial");
            tool.Name = name;
            // Id and sequence are both read from the flow before AddOrUpdateAlgorithmTool stores
            // the tool, so two calls in a row give consecutive values.
            tool.Id = flow.GetNextAlgorithmToolId();
            tool.DisplaySequence = flow.GetNextAlgorithmToolSequence();
            flow.AddOrUpdateAlgorithmTool(tool);
            return tool;
        }

        [Fact]
        public void NewProjectIsSavedAndLoadedBackWithItsFlowsToolsImagesAndSettings()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                var project = TempDataFolder.AddProject("P1");

                // The six flows come from the machine, with its image-folder cameras.
                Assert.Equal(Enum.GetNames(typeof(CCDName)), project.ImageProcessFlows.Select(x => x.Name).ToArray());
                // CCDName.同轴检测 is flow index 1, the flow read back later with
                // GetImageProcessFlow(1).
                var flow = project.GetImageProcessFlow((int)CCDName.同轴检测);
                var first = AddTool(flow, "first");
                var second = AddTool(flow, "second");
                // Ids carry the flow number: flow index 1 gives 201 and 202 here, and flow index 0
                // gives 101 further down.
                Assert.Equal(new[] { "201", "202" }, new[] { first.Id, second.Id });
                Assert.Equal(2, second.DisplaySequence);
                // The links are set on the stored instance and passed to AddOrUpdateAlgorithmTool
                // again; the flow still holds only 201 and 202 afterwards, so this updates tool
                // 202 in place.
                second.PositionCorrectionAlgorithmToolId = null;
                second.SourceImageAlgorithmToolId = first.Id;
                // 2-1-001 is the code the reference image added next receives: flow index 1 gives
                // the 2, camera 0 the 1, and image number 1 the 001.
                second.DetectionReferenceImageCode = "2-1-001";
                flow.AddOrUpdateAlgorithmTool(second);

                flow.AddReferenceImage(new ReferenceImage(flow.Index, 0, 1, TempDataFolder.Gray8(70)));
                // Mask image number 2 in the same flow and camera is read back below as 2-1-002.
                flow.AddMaskImage(new MaskImage(flow.Index, 0, 2, TempDataFolder.Gray8(200)) { Name = "mask" });
                flow.MonitorPort = 5;
                // Flows, tools, images and the monitor port are written here; the Load below reads
                // them from disk into a new project object.
                Assert.True(project.SaveProcessFlows());

                // Saved under GenernalSetting and read back under ProjectSettingType.Default; the
                // asserts show both reach the same stored values.
                var setting = project.LoadSetting<ProjectSetting>(ProjectSettingType.GenernalSetting);
                setting.LastLotNo = "L01";
                setting.DetectionMode = DetectionMode.Offline;
                project.SaveSetting(ProjectSettingType.GenernalSetting, setting);

                // Load replaces CurrentProject with a fresh instance built from the files, so the
                // checks that follow use loaded and not project.
                Assert.True(ProjectManager.Load("P1"));
                var loaded = ProjectManager.CurrentProject;
                Assert.NotSame(project, loaded);
                Assert.Equal("P1", loaded.Name);
                Assert.Equal(Path.Combine(FileDirectory.ProjectFolder, "P1"), loaded.BaseDir);
                Assert.Equal(6, loaded.ImageProcessFlowMap.Count);

                var loadedFlow = loaded.GetImageProcessFlow(1);
                Assert.Same(loaded, loadedFlow.Project);
                Assert.Equal(5, loadedFlow.MonitorPort);
                var camera = Assert.IsType<LocalFileCamera>(loadedFlow.Camera);
                Assert.Equal("TrivalId-002", camera.Id);
                Assert.Equal(LocalFileCameraController.Brand, camera.Model.Brand);
                Assert.Equal(new[] { "201", "202" }, loadedFlow.AlgorithmTools.Keys.OrderBy(x => x).ToArray());
                var tool = Assert.IsType<Distance4Line2LineSpecial>(loadedFlow.GetAlgorithmTool("202"));
                Assert.Equal("second", tool.Name);
                // Links between tools and to the reference image are bound again on load.
                Assert.Same(loadedFlow.GetAlgorithmTool("201"), tool.SourceImageAlgorithmTool);
                Assert.Same(loadedFlow.GetReferenceImage("2-1-001"), tool.DetectionReferenceImage);
                // The gray level 70 from Gray8 comes back from the reloaded image, so the pixel
                // data is restored, not only the link.
                Assert.Equal(70, tool.DetectionReferenceImage.BitmapImage.GetPixel(1, 1).R);
                var mask = loadedFlow.GetMaskImage("2-1-002");
                Assert.Equal("mask", mask.Name);
                Assert.Equal(200, mask.DisplayImage.GetPixel(1, 1).R);
                // Numbering continues from the loaded tools: after 201 and 202 comes 203, while
                // the empty flow 0 starts at 101.
                Assert.Equal("203", loadedFlow.GetNextAlgorithmToolId());
                Assert.Equal("101", loaded.GetImageProcessFlow(0).GetNextAlgorithmToolId());

                var loadedSetting = loaded.LoadSetting<ProjectSetting>(ProjectSettingType.Default);
                Assert.Equal("L01", loadedSetting.LastLotNo);
                Assert.Equal(DetectionMode.Offline, loadedSetting.DetectionMode);

                // RemoveAlgorithmTool returns true only when the id is present, so a second call
                // for the same id returns false.
                Assert.True(loadedFlow.RemoveAlgorithmTool("201"));
                Assert.False(loadedFlow.RemoveAlgorithmTool("201"));
                // The removal is still there after this reload although SaveProcessFlows is not
                // called again, as the next assert shows.
                ProjectManager.Load("P1");
                Assert.Equal(new[] { "202" }, ProjectManager.CurrentProject.GetImageProcessFlow(1).AlgorithmTools.Keys.ToArray());
            }
        }

        [Fact]
        public void ANameIsAddedOnceAndOnlyExistingProjectsLoad()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                // IsExist becomes true only once AddProject has stored P1.
                Assert.False(ProjectManager.IsExist("P1"));
                TempDataFolder.AddProject("P1");
                Assert.True(ProjectManager.IsExist("P1"));

                var again = ProjectManager.Create();
                again.Name = "P1";
                // Add refuses a project whose name is already stored and returns false.
                Assert.False(ProjectManager.Add(again));
                // A failed Load leaves CurrentProject unchanged, still P1.
                Assert.False(ProjectManager.Load("nothing"));
                Assert.Equal("P1", ProjectManager.CurrentProject.Name);

                var edited = ProjectManager.CurrentProject;
                edited.Description = "edited";
                // Update writes the edited project, so the Load below reads the new description
                // back.
                Assert.True(ProjectManager.Update(edited));
                ProjectManager.Load("P1");
                Assert.Equal("edited", ProjectManager.CurrentProject.Description);
            }
        }

        [Fact]
        public void SaveAsCopiesTheProjectAndLeavesTheOriginal()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                var source = TempDataFolder.AddProject("A");
                var flow = source.GetImageProcessFlow(0);
                AddTool(flow, "tool");
                flow.AddReferenceImage(new ReferenceImage(0, 0, 1, TempDataFolder.Gray8(90)));
                source.SaveProcessFlows();
                // Read without a setting type; the PenWidth asserts below show this reaches the
                // setting saved under GenernalSetting.
                var sourceSetting = source.LoadSetting<ProjectSetting>();
                sourceSetting.PenWidth = 7;
                source.SaveSetting(ProjectSettingType.GenernalSetting, sourceSetting);

                // As the project form's save-as: a clone renamed, added, its setting saved, the
                // image folders copied, then loaded.
                var copy = ProjectManager.CurrentProject.Clone();
                // The clone comes from CurrentProject, which is A after AddProject;
                // ChangeBaseDirByName runs after the rename so that BaseDir follows the name B, as
                // asserted after loading.
                copy.Name = "B";
                copy.ChangeBaseDirByName();
                Assert.True(ProjectManager.Add(copy));
                var copySetting = copy.LoadSetting<ProjectSetting>(ProjectSettingType.Default);
                copySetting.PenWidth = 3;
                copy.SaveSetting(ProjectSettingType.GenernalSetting, copySetting);
                // Copies A's reference images into B, as the save-as does; the image 1-1-001
                // checked below (flow 0, camera 0, number 1) comes from this copy.
                TempDataFolder.CopyDirectory(Path.Combine(FileDirectory.ProjectFolder, "A", "ReferenceImage"), Path.Combine(FileDirectory.ProjectFolder, "B", "ReferenceImage"));
                // The second argument makes the switch remembered in the app setting, as the
                // switching test shows.
                Assert.True(ProjectManager.Load("B", true));

                var b = ProjectManager.CurrentProject;
                Assert.Equal(Path.Combine(FileDirectory.ProjectFolder, "B"), b.BaseDir);
                Assert.Equal(new[] { "101" }, b.GetImageProcessFlow(0).AlgorithmTools.Keys.ToArray());
                Assert.Equal(90, b.GetImageProcessFlow(0).GetReferenceImage("1-1-001").BitmapImage.GetPixel(0, 0).R);
                Assert.Equal(3, b.LoadSetting<ProjectSetting>().PenWidth);

                // Removing B's tool and then reloading A shows that the copy shares no tools or
                // settings with its source: A keeps 101 and a pen width of 7.
                b.GetImageProcessFlow(0).RemoveAlgorithmTool("101");
                ProjectManager.Load("A", true);
                Assert.Equal(7, ProjectManager.CurrentProject.LoadSetting<ProjectSetting>().PenWidth);
                Assert.Equal(new[] { "101" }, ProjectManager.CurrentProject.GetImageProcessFlow(0).AlgorithmTools.Keys.ToArray());
            }
        }

        [Fact]
        public void SwitchingProjectsIsRememberedForTheNextStart()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                TempDataFolder.AddProject("A");
                TempDataFolder.AddProject("B");
                // The app setting names the project added last, B here.
                Assert.Equal("B", AppSetting.Instance.ProjectName);

                Assert.True(ProjectManager.Load("A", true));
                // A new start: the app setting read again, the project given by none.
                AppSetting.Load();
                Assert.Equal("A", AppSetting.Instance.ProjectName);
                // Load with no name takes AppSetting.Instance.ProjectName, which is A after the
                // re-read.
                Assert.True(ProjectManager.Load());
                Assert.Equal("A", ProjectManager.CurrentProject.Name);

                // Loading without remembering leaves the next start as it was.
                Assert.True(ProjectManager.Load("B"));
                Assert.Equal("B", ProjectManager.CurrentProject.Name);
                AppSetting.Load();
                Assert.Equal("A", AppSetting.Instance.ProjectName);
            }
        }

        [Fact]
        public void ANewProjectTakesTheMachineSettingsAsItsOwnCopies()
        {
            using (new TempDataFolder())
            {
                TempDataFolder.SetUpMachine();
                // The machine values are changed before Create so the asserts can show that the
                // new project took them.
                AppSetting.Instance.ProjectSetting.SaveNGImage = false;
                AppSetting.Instance.BarCodeSetting.Rules = new IRule[] { new LengthRule { MinLength = 3, MaxLength = 5 } };
                var project = ProjectManager.Create();

                Assert.Equal(string.Empty, project.Name);
                Assert.False(project.LoadSetting<ProjectSetting>(ProjectSettingType.Default).SaveNGImage);
                // NotSame shows the project holds its own object and not the machine's instance.
                Assert.NotSame(AppSetting.Instance.ProjectSetting, project.LoadSetting<ProjectSetting>());
                // The copied rule keeps its bounds of 3 to 5: a length of 4 passes and a length of
                // 2 fails.
                var rule = Assert.IsType<LengthRule>(project.LoadSetting<BarCodeSetting>(ProjectSettingType.BarCode).Rules.Single());
                Assert.True(rule.Validate("1234"));
                Assert.False(rule.Validate("12"));
                Assert.NotNull(project.LoadSetting<PLCOutputSetting>(ProjectSettingType.PLCOutputSetting));
                Assert.NotNull(project.LoadSetting<IOOutputSetting>(ProjectSettingType.IOOutputSetting).SettingItems);
                // Unlike the settings, the cameras are the machine's own instances for each flow
                // index, and a new project starts with no tools.
                Assert.All(project.ImageProcessFlows, x => Assert.Same(AppSetting.Instance.ImageProcessFlows[x.Index].Camera, x.Camera));
                Assert.All(project.ImageProcessFlows, x => Assert.Empty(x.AlgorithmTools));
            }
        }
    }
}
