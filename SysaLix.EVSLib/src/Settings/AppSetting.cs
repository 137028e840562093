/*
 * Holds the machine-wide settings as one shared instance, read from and written back to a JSON
 * file in the global config folder. The first read of Instance loads the file, falling back to
 * built-in defaults when nothing is stored. Load discards the in-memory object and reads the file
 * again, and Save writes whatever instance is current. All three go through one lock, so a load
 * and a save never interleave. Every property carries a default, so a file lacking entries still
 * yields usable values.
 */
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.Light;
using SysaLix.EVSCore.Project;
using SysaLix.EVSCore.Storage;
using SysaLix.EVSLib.PLC;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Utils;
using SysaLix.Log;
using System.Collections.Generic;
using System.Drawing;

namespace SysaLix.EVSLib.Settings
{
    /// <summary>
    /// 程序（本机）设置，保存在全局配置目录的 AppSetting.json。
    /// 其中的光源、FTP、PLC、串口、条码、IO 设置和 ProjectSetting 是本机的设备设置，也是新建项目的初始设置；
    /// ImageProcessFlows 是本机各图像处理流程的相机、监控端口和触发输入。
    /// </summary>
    public class AppSetting
    {
        public const string FileName = "AppSetting";

        private static readonly object Locker = new object();

        /// <summary>
        /// Null until the first access or Load. It is never set back to null, because LoadFromFile
        /// returns an object in every case.
        /// </summary>
        private static AppSetting _instance;

        /// <summary>
        /// 首次使用时从文件加载，文件不存在时为默认设置
        /// </summary>
        public static AppSetting Instance
        {
            get
            {
                lock (Locker)
                {
                    // The load runs inside the lock, so two threads asking first at the same time
                    // read the file only once. Later reads return the cached object without
                    // touching the disk.
                    return _instance ?? (_instance = LoadFromFile());
                }
            }
        }

        /// <summary>
        /// 从文件重新加载（数据目录变更后或放弃内存中的修改时）
        /// </summary>
        public static AppSetting Load()
        {
            lock (Locker)
            {
                // Replaces the shared object. Callers that kept a reference to the old one keep
                // its old values, and unsaved changes in it are lost.
                _instance = LoadFromFile();
                return _instance;
            }
        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        public static void Save()
        {
            lock (Locker)
            {
                // Instance takes the same lock again, which a Monitor lock allows on the same
                // thread. If nothing was loaded yet, the file is read first and then written back.
                new JsonStorage(FileDirectory.GlobalConfigFolder).Save(FileName, Instance);
            }
        }

        /// <summary>
        /// Used both by the first access and by Load, so the missing-file fallback and its warning
        /// apply to both.
        /// </summary>
        private static AppSetting LoadFromFile()
        {
            var setting = new JsonStorage(FileDirectory.GlobalConfigFolder).Load<AppSetting>(FileName);
            // When the storage returns null, the defaults exist only in memory until Save writes
            // them.
            if (setting == null)
            {
                LoggerHelper.Warn($"AppSetting: {FileName} not found in {FileDirectory.GlobalConfigFolder}, defaults used");
                setting = new AppSetting();
            }
            return setting;
        }

        /// <summary>
        /// 当前项目名称，程序启动时加载此项目
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 程序自己的设置（如设备设置），以 $ClassId 保存实际类型
        /// </summary>
        public ISetting Setting { get; set; }

        /// <summary>
        /// 新建项目的默认项目设置
        /// </summary>
        public ProjectSetting ProjectSetting { get; set; } = new ProjectSetting();

        /// <summary>
        /// 本机各图像处理流程：相机、监控端口、触发输入，按流程序号排列
        /// </summary>
        public List<ImageProcessFlowConfig> ImageProcessFlows { get; set; } = new List<ImageProcessFlowConfig>();

        #region 设备设置
        public LightControllerSetting LightControlSetting { get; set; } = new LightControllerSetting();

        public FTPInfo FTPSetting { get; set; } = new FTPInfo();

        public PLCSetting PLCSetting { get; set; } = new PLCSetting();

        public ComSetting ComSetting { get; set; } = new ComSetting();

        public BarCodeSetting BarCodeSetting { get; set; } = new BarCodeSetting();

        public IOControlSetting IOControlSetting { get; set; } = new IOControlSetting();
        #endregion

        #region 常规
        /// <summary>
        /// 界面字号
        /// </summary>
        public float FontSize { get; set; } = 9;

        public Color Color4OK { get; set; } = Color.Green;

        public Color Color4NG { get; set; } = Color.Red;

        public Color Color4ROI { get; set; } = Color.Blue;

        public Color Color4DetectionRegion { get; set; } = Color.Lime;

        public Color Color4MaskRegion { get; set; } = Color.Yellow;

        /// <summary>
        /// 算法工具磁贴前景色
        /// </summary>
        public Color ColorTileItemForce { get; set; } = Color.White;

        /// <summary>
        /// 选中的算法工具磁贴边框色
        /// </summary>
        public Color ColorTileItemFocuesdBorder { get; set; } = Color.Orange;

        /// <summary>
        /// 画布显示图像的缩放比例
        /// </summary>
        public float CanvasRenderImageScale { get; set; } = 1;

        /// <summary>
        /// 检测完成的结果缓存时间（秒）
        /// </summary>
        public int FinishedProjectDetectionCacheTime { get; set; } = 60;

        /// <summary>
        /// 相机取图失败的重试次数
        /// </summary>
        public int RetryTimes4CameraCapturingImage { get; set; } = 3;

        /// <summary>
        /// 检测工作线程数量
        /// </summary>
        public int WorkerThreadCount { get; set; } = 4;

        /// <summary>
        /// 运行模式（true）或调试模式
        /// </summary>
        public bool RunMode { get; set; } = true;

        /// <summary>
        /// 启动时全屏
        /// </summary>
        public bool ApplicationStarupFullScreen { get; set; }

        /// <summary>
        /// 启动时开始监听（扫码、外部触发）
        /// </summary>
        public bool ApplicationStarupListening { get; set; }

        /// <summary>
        /// 启动程序时清零统计信息
        /// </summary>
        public bool ResetStatisticInfoAfterStartingApplication { get; set; }

        /// <summary>
        /// 图像保存根目录，空为数据目录下的 Images
        /// </summary>
        public string BaseDir4Image2Save { get; set; } = string.Empty;

        /// <summary>
        /// 保存原图所需的最小磁盘剩余空间（GB）
        /// </summary>
        public int MinDiskFreeSpace4RawImageInGB { get; set; } = 20;

        /// <summary>
        /// 保存NG图所需的最小磁盘剩余空间（GB）
        /// </summary>
        public int MinDiskFreeSpace4NgImageInGB { get; set; } = 5;

        /// <summary>
        /// 快捷键设置
        /// </summary>
        public ShortCutSetting[] ShortCutSettings { get; set; } = new ShortCutSetting[0];
        #endregion

        #region 安全
        /// <summary>
        /// False by default, so no password is asked until this is switched on.
        /// </summary>
        public bool PasswordEnabled { get; set; }

        /// <summary>
        /// 再次输入密码的间隔（分钟）
        /// </summary>
        public int EnterPasswordIntervalInMinute { get; set; } = 30;
        #endregion
    }
}
