using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSCore.Peripheral;
using SysaLix.PluginCore.Json;
using SysaLix.PluginCore.Plugin;
using System.Linq;
using Xunit;
using SysaLix.Tests;

namespace SysaLix.EVSCore.Tests
{
    /// <summary>
    /// Job L1: SysaLix.EVSCore loaded as a plug-in; its factories and cameras reached through the
    /// container, and its classes through their JSON class ids.
    /// </summary>
    public class PluginLoaderTests
    {
        public PluginLoaderTests()
        {
            PluginStartup.EnsureStarted();
        }

        [Fact]
        public void LoaderGivesCameraFactoryThatMakesFolderCameras()
        {
            Assert.Contains(PluginManager.Instance.PluginLibs, x => x.Name == "SysaLix.EVSCore");
            var factory = PluginManager.Instance.GetFactory<ICameraControllerFactory>();
            Assert.NotNull(factory);
            Assert.Contains(LocalFileCameraController.Brand, factory.SupportedBrands);
            Assert.Contains(LocalFileCamera3DController.Brand, factory.SupportedBrands);
            Assert.Equal(new[] { "Generic" }, factory.GetSupportedModels(LocalFileCameraController.Brand));

            // The settings form looks the controller up by the Id of the model it shows.
            var controller3D = factory.GetController(new CameraModel(LocalFileCamera3DController.Brand, "Generic").Id);
            Assert.True(((CameraModel)controller3D.Model).Is3DCamera);

            using (var folder = new TempImageFolder())
            {
                folder.Draw("frame1.png", 77);
                var camera = factory.GetPeripheral(new CameraModel(LocalFileCameraController.Brand, "Generic"), LocalFileCameraController.DefaultLocalFileCameraId);
                Assert.Same(camera, factory.GetPeripheral(new CameraModel(LocalFileCameraController.Brand, "Generic"), LocalFileCameraController.DefaultLocalFileCameraId));
                ((LocalFileCamera)camera).BaseDir = folder.Dir;
                Assert.True(camera.Init().Success);
                Assert.True(camera.SoftTrigger());
                var result = camera.FetchImage(2000);
                camera.Uninit();
                Assert.True(result.Success, result.Message);
                Assert.Equal(77, TempImageFolder.GrayOf(result.Data));
                result.Data.Dispose();
            }
        }

        [Fact]
        public void UnknownModelOrIdGivesNoController()
        {
            var factory = PluginManager.Instance.GetFactory<ICameraControllerFactory>();
            Assert.Null(factory.GetController(null));
            Assert.Null(factory.GetController(LocalFileCameraController.Brand));
            Assert.Null(factory.GetPeripheral(new CameraModel("NoSuchBrand", "Generic"), "x"));
            Assert.Null(factory.GetPeripheral(null, "x"));
            Assert.Empty(factory.GetSupportedModels("NoSuchBrand"));
        }

        [Fact]
        public void CameraConfigAndCameraRoundTripByClassId()
        {
            var config = new CameraConfig { Index = 2, LengthPerPixel = 0.025f };
            config.TriggerInfo.FetchTimeoutInMs = 321;
            config.ZoomLensSetting.Model = new PeripheralModel("Zoom", "Z1");
            config.ZoomLensSetting.Position = 7;

            string json = config.Serialize();
            Assert.Contains("9e1b60e7-5a3b-424e-b3b4-685cae01ed5f", json);
            var back = json.Deserialize<ICameraConfig>();
            Assert.IsType<CameraConfig>(back);
            Assert.Equal(config.Id, back.Id);
            Assert.Equal(2, back.Index);
            Assert.Equal(0.025f, back.LengthPerPixel);
            Assert.Equal(321, back.TriggerInfo.FetchTimeoutInMs);
            Assert.Equal("Zoom - Z1", back.ZoomLensSetting.Model.Id);
            Assert.Equal(7, back.ZoomLensSetting.Position);

            // Clone goes through the same class ids and gets a new Id.
            var clone = config.Clone();
            Assert.NotEqual(config.Id, clone.Id);
            Assert.Equal(321, clone.TriggerInfo.FetchTimeoutInMs);

            // A virtual camera keeps its sub-cameras as ICamera in JSON and reads their folder.
            ICamera camera = new LocalFileCamera(new CameraModel(LocalFileCameraController.Brand, "Generic"), "TrivalId-002", "/tmp/frames");
            var cameraBack = camera.Serialize().Deserialize<ICamera>();
            Assert.Equal("/tmp/frames", Assert.IsType<LocalFileCamera>(cameraBack).BaseDir);
            Assert.Equal("TrivalId-002", cameraBack.Id);
            Assert.Equal(new CameraModel(LocalFileCameraController.Brand, "Generic").Id, cameraBack.Model.Id);
        }

        [Fact]
        public void ModelIdNamesBrandAndModelBothWays()
        {
            var model = new PeripheralModel("ChuangShi 创视", "SP-24W90-2T频闪控制器");
            var parsed = new PeripheralModel(model.Id);
            Assert.Equal(model.Brand, parsed.Brand);
            Assert.Equal(model.ModelNumber, parsed.ModelNumber);
            // The empty entry of a brand list means no controller.
            Assert.Equal(string.Empty, new PeripheralModel(string.Empty).Id);
            Assert.Equal(string.Empty, new PeripheralModel().Id);
            Assert.Equal(new CameraModel("LocalFile3D", "Generic", true).Id, new CameraModel("LocalFile3D", "Generic").Id);
        }
    }
}
