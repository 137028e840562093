/*
 * Reaches the folder cameras only through the ICameraControllerFactory that PluginManager finds
 * once the plug-ins have started. The tests check the brands and models it reports, how it
 * resolves controllers and peripherals, and that unknown or null input gives null or an empty
 * list.
 */
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.PluginCore.Plugin;
using System.Linq;
using Xunit;
using SysaLix.Tests;

namespace SysaLix.EVSCore.Tests
{
    /// <summary>
    /// SysaLix.EVSCore loaded as a plug-in; its factories and cameras reached through the
    /// container.
    /// </summary>
    public class PluginLoaderTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the plug-ins are started before every
        /// test's factory lookup.
        /// </summary>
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
            // The model passed here lacks the 3D flag, so Is3DCamera being true shows that the
            // controller is found by Id and keeps its own model.
            Assert.True(((CameraModel)controller3D.Model).Is3DCamera);

            using (var folder = new TempImageFolder())
            {
                folder.Draw("frame1.png", 77);
                var camera = factory.GetPeripheral(new CameraModel(LocalFileCameraController.Brand, "Generic"), LocalFileCameraController.DefaultLocalFileCameraId);
                // The same model and Id give the same camera object, so the BaseDir set below
                // holds for every later caller.
                Assert.Same(camera, factory.GetPeripheral(new CameraModel(LocalFileCameraController.Brand, "Generic"), LocalFileCameraController.DefaultLocalFileCameraId));
                ((LocalFileCamera)camera).BaseDir = folder.Dir;
                Assert.True(camera.Init().Success);
                Assert.True(camera.SoftTrigger());
                var result = camera.FetchImage(2000);
                // Uninit comes before the checks, so a failed fetch still leaves the camera
                // released.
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
            // A brand alone is not a model Id and finds nothing.
            Assert.Null(factory.GetController(LocalFileCameraController.Brand));
            Assert.Null(factory.GetPeripheral(new CameraModel("NoSuchBrand", "Generic"), "x"));
            Assert.Null(factory.GetPeripheral(null, "x"));
            Assert.Empty(factory.GetSupportedModels("NoSuchBrand"));
        }
    }
}
