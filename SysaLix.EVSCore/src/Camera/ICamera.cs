/*
 * Defines the contract that every camera driver implements: connection lifecycle, acquisition
 * parameters, and image fetching. Callers go through Init and Uninit, which wrap connecting and
 * starting. Each parameter has a getter and a setter, and the setters return a success flag.
 * FetchImage returns 2D bitmaps and FetchImage3D returns 3D images, each through OperationResult.
 */
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Peripheral;
using System.Collections.Generic;
using System.Drawing;

namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// 相机：由相机控制器按 Id 创建；Init 连接并开始采集，Uninit 断开
    /// </summary>
    public interface ICamera
    {
        string Id { get; set; }

        IPeripheralModel Model { get; set; }

        /// <summary>
        /// Width and Height are unsigned pixel sizes.
        /// </summary>
        uint Width { get; }

        uint Height { get; }

        /// <summary>
        /// 相机配置，取图和参数读写都用它
        /// </summary>
        ICameraConfig Config { get; set; }

        bool Connected { get; }

        bool Is3DCamera { get; }

        OperationResult Init();

        OperationResult Uninit();

        OperationResult Connect();

        OperationResult Disconnect();

        OperationResult Start();

        OperationResult Stop();

        CameraIpInfo GetCameraIpInfo();

        bool SetCameraIpInfo(CameraIpInfo ipInfo);

        string[] GetSupportedPixelFormats();

        string GetPixelFormat();

        bool SetPixelFormat(string format);

        string GetTriggerSource();

        bool SetTriggerSource(string triggerSource);

        bool IsTriggerMode();

        bool SetTriggerMode(bool on);

        bool SoftTrigger();

        int GetTriggerDelay();

        bool SetTriggerDelay(int triggerDelay);

        int GetExposure();

        bool SetExposure(int expoValue);

        float GetGain();

        bool SetGain(float gainValue);

        bool IsGainEnabled();

        float GetGamma();

        bool SetGamma(float gammaValue);

        bool IsGammaEnabled();

        string GetWhiteBalanceType();

        bool SetWhiteBalanceType(string type);

        float[] GetWhiteBalance();

        bool SetWhiteBalance(float[] whiteBalance);

        Rectangle GetROI();

        /// <summary>
        /// The values are passed by ref, so the implementation can write back the ROI it actually
        /// applied.
        /// </summary>
        bool SetROI(ref int offsetX, ref int offsetY, ref int width, ref int height);

        float GetDigitalShift();

        bool SetDigitalShift(float shiftValue);

        /// <summary>
        /// 把 Config 中的参数写入相机
        /// </summary>
        void StoreCameraParam();

        /// <summary>
        /// 以 Config 中的超时取图
        /// </summary>
        OperationResult<Bitmap> FetchImage();

        /// <summary>
        /// Same as FetchImage but with an explicit timeout instead of the one in Config.
        /// </summary>
        OperationResult<Bitmap> FetchImage(uint timeoutInMs);

        OperationResult<Image3D> FetchImage3D();

        OperationResult<Image3D> FetchImage3D(uint timeoutInMs);

        /// <summary>
        /// 参数范围，依次为增益、Gamma、延时、数字位移的最小最大值
        /// </summary>
        List<float> GetParamLimit();
    }
}
