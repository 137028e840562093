using SysaLix.EVSCore.Peripheral;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Utils;
using SysaLix.Geometry;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.PluginCore.Json;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Setting
{
    /// <summary>
    /// 设备配置
    /// </summary>
    [JsonSerializeFlag("c508856b-7c3c-40fc-b001-b9af06a565b6")]
    public class DeviceSetting : ISetting
    {
        #region 常量
        /// <summary>
        /// 扩展IO的端口
        /// </summary>
        const int ExtPort = 16;
        #endregion

        #region 设备配置属性
        /// <summary>
        /// 工控机制造公司
        /// </summary>
        public Manufacturer Manufacturer { get; set; }
        /// <summary>
        /// 是否离线
        /// </summary>
        public bool IsOffline
        {
            get; set;
        }
        /// <summary>
        /// 整个相机视野的高度（毫米）
        /// </summary>
        [JsonIgnore]
        public double CameraViewHeight => PixelLength * CameraImageHeight;
        /// <summary>
        /// 整个相机视野的宽度（毫米）
        /// </summary>
        public double CameraViewWidth => PixelLength * CameraImageWidth;
        /// <summary>
        /// 相机拍摄图片的宽度
        /// </summary>
        public int CameraImageWidth { get; set; } = 4096;
        /// <summary>
        /// 相机拍摄图片高度
        /// </summary>
        public int CameraImageHeight { get; set; } = 3000;
        /// <summary>
        /// 相机拍摄图片的宽度（mm）
        /// </summary>
        [JsonIgnore]
        public int CameraImageWidthMm => Convert.ToInt32(CameraImageWidth * PixelLength);
        /// <summary>
        /// 相机拍摄图片的高度（mm）
        /// </summary>
        [JsonIgnore]
        public int CameraImageHeightMm => Convert.ToInt32(CameraImageHeight * PixelLength);
        /// <summary>
        /// 图像像素边长对应的实际长度(单位：毫米)
        /// </summary>
        public double PixelLength { get; set; }
        /// <summary>
        /// 表示机台是否有准备好的IO信号（如1000，2000,3000机台）
        /// </summary>
        public int InputPort4ServoReady { get; set; }
        /// <summary>
        /// X轴矫正参数
        /// </summary>
        public float CalibrationX { get; set; }
        /// <summary>
        /// Y矫正参数
        /// </summary>
        public float CalibrationY { get; set; }
        /// <summary>
        /// 脉冲数4XYZ
        /// </summary>
        public float ImpluseCount4XYZ { get; set; } = 1;
        /// <summary>
        /// 含有的任何一个CCD是否已矫正,需要注意，如果都没有没矫正，那么创建项目的时候会忽略矫正相关的参数。
        /// </summary>
        [JsonIgnore]
        public bool CameraCalibrated
        {
            // Computed on every read and never saved. It reads AppSetting.Instance and
            // CalibrationStrings, so the answer changes when either changes.
            get
            {
                // A camera whose brand contains "Virtual" counts as calibrated with no calibration
                // strings at all. The match is case-sensitive. Only the first image process flow
                // is looked at. Indexing [0] needs at least one flow, with its camera model set.
                if (AppSetting.Instance.ImageProcessFlows[0].Camera.Model.Brand.Contains("Virtual"))
                    return true;
                // Needs at least one string per CCDName value. With fewer entries, an empty list
                // included, the result is false.
                if (CalibrationStrings.Count >= Enum.GetValues(typeof(CCDName)).Length)
                {
                    // Every entry is checked, including any beyond the CCDName count. One null,
                    // empty or whitespace string makes the result false.
                    return CalibrationStrings.All(x => !string.IsNullOrWhiteSpace(x));
                }
                return false;
            }
        }
        /// <summary>
        /// 背光源使用的控制器通道
        /// </summary>
        public int LightControllerChannel4BackLight { get; set; }
        /// <summary>
        /// X、Y轴最大位置，只有此位置范围内摄像头才可能有货
        /// </summary>
        public float MaxAxisPosition { get; set; }

        /// <summary>
        /// 是否保存调货过程中的胶卷图片用于调试
        /// </summary>
        public bool SaveAdjustBigWorkpieceImages { get; set; } = false;
        /// <summary>
        /// 是否启用良率监控
        /// </summary>
        public bool EnableMonitoringYieldRate { get; set; }

        public string MotionCardIp { get; set; } = "203.0.113.11";


        /// <summary>
        /// 每毫米显示为多少像素
        /// </summary>
        public float PixOfMm => Screen.PrimaryScreen.Bounds.Width / ScreenWidthMm;
        /// <summary>
        /// 标尺显示宽度像素
        /// </summary>
        public float RulerWidth => PixOfMm * RulerWidthMm;
        /// <summary>
        /// 标尺图上相机矩形框宽度
        /// </summary>
        public float RulerCanvasWidth => CameraImageWidthMm / RulerWidthMm * RulerWidth;
        /// <summary>
        /// 标尺图上相机矩形框高度
        /// </summary>
        public float RulerCanvasHeight => (float)CameraImageHeightMm / CameraImageWidthMm * RulerCanvasWidth;
        /// <summary>
        /// 获取相机在标尺中的坐标(单位：毫米)
        /// </summary>
        /// <param name="ngImageOffsetNum">现在出去的是第几张图</param>
        /// <param name="moveDistancePerFrame">每张图走的距离</param>
        /// <returns></returns>
        public PointF GetCameraPosInRuler(int ngImageOffsetNum, float moveDistancePerFrame)
        {
            //第一步，计算当前相机中心点距离标记点的距离。
            float currentDistanceFromMakupointToCameraCenterMm = Distance4MarkPoint - (moveDistancePerFrame * ngImageOffsetNum) - CameraImageWidthMm;
            //第二步，计算当前位置相机中心点与标尺零点之间的距离
            float currentDistanceFromZeroPointToCameraCenterMm = RulerWidthMm - currentDistanceFromMakupointToCameraCenterMm - CameraImageWidthMm;
            //返回正中心位置。
            return new PointF(currentDistanceFromZeroPointToCameraCenterMm, RulerCanvasPosYMm);
        }
        /// <summary>
        /// 获取相机在显示屏上的位置（px）
        /// </summary>
        /// <param name="ngImageOffsetNum">现在出去的是第几张图</param>
        /// <param name="moveDistancePerFrame">每张图走的距离</param>
        /// <returns></returns>
        public Point GetCameraPosInScreen(int ngImageOffsetNum, float moveDistancePerFrame)
        {
            // The camera-width terms cancel, so ruler X = RulerWidthMm − Distance4MarkPoint +
            // moveDistancePerFrame × ngImageOffsetNum. With the defaults and 50 mm per frame at
            // image 5, that is 125 − 322 + 250 = 53 mm. On a 1920-pixel-wide primary screen
            // PixOfMm is 1920 / 475 ≈ 4.04, so this gives about 214 px. The (int) cast truncates
            // toward zero. Y is always 36 px. The scale is read from SettingManager.DeviceSetting,
            // not from this instance.
            return new Point((int)(GetCameraPosInRuler(ngImageOffsetNum, moveDistancePerFrame).X * SettingManager.DeviceSetting.PixOfMm), 36);
        }
        /// <summary>
        /// 显示坐标系最右端的X轴位置
        /// </summary>
        public float RulerTopRightXAxis { get; set; }
        /// <summary>
        /// 显示坐标系最右端的Y轴位置
        /// </summary>
        public float RulerTopRightYAxis { get; set; }
        /// <summary>
        /// 摄像头清晰度检测时会移动到该位置，目的是让该位置图像足够清晰
        /// </summary>
        public float XAxisAvoidancePosition { get; set; }
        /// <summary>
        /// 摄像头清晰度检测时会移动到该位置，目的是让该位置图像足够清晰
        /// </summary>
        public float YAxisAvoidancePosition { get; set; }

        /// <summary>
        /// Z轴检测开始位置，用来拍摄景深图，负值为绕开间隔膜
        /// </summary>
        public float ZAxisStartPositoin { get; set; }
        /// <summary>
        /// Z轴检测结束位置
        /// </summary>
        public float ZAxisEndPosition { get; set; }

        /// <summary>
        /// 是否需要点检片功能（定期把间隔膜移到镜头下方清洗）
        /// </summary>
        public bool NeedSpotCheck { get; set; } = false;
        /// <summary>
        /// 点检间隔（单位：小时）
        /// </summary>
        public int SpotCheckIntervalInHours { get; set; } = 12;

        /// <summary>
        /// 缺失标记点时是否报警
        /// </summary>
        public bool StopIfMissingNgPosition { get; set; } = true;

        /// <summary>
        /// MES追溯文件夹    
        /// </summary>
        public string MESDataFolder { get; set; } = "";

        /// <summary>
        /// MES追溯文件夹的真实路径，只读属性
        /// </summary>
        public string MESDataRealFolder => System.IO.Path.Combine(MESDataFolder, "MES");
        

        /// <summary>
        /// 保存工作区及其延伸区的图像处理流程
        /// </summary>
        public ImageProcessFlowConfig[] ExtFlowConfigs { get; set; } = null;

        /// <summary>
        /// 是否启动用户编码界面
        /// </summary>
        public bool EnableUserCode { get; set; }
        /// <summary>
        /// 用户编码的串口配置
        /// </summary>
        public ComSetting ComSetting4UserCode { get; set; } = new ComSetting();
        /// <summary>
        /// 客户代码
        /// </summary>
        public string CustomerCode { get; set; } = "";
        /// <summary>
        /// 用户编码的关键字（软件中会检验用户编码的格式）
        /// </summary>
        public string UserCodeKeyswords { get; set; }
        /// <summary>
        /// 伺服系统急停时，允许系统重新启动的最大脉冲数
        /// </summary>
        public int ImpluseCount4Servo { get; set; } = 1;
        /// <summary>
        /// 实时良率下限（低于该数值进行报警提醒）
        /// </summary>
        public float YieldRateLowerLimit { get; set; } = 0.99f;
        public NgDisposalType NgDisposalType { get; set; }

        /// <summary>
        /// 3050、3100系列中镭射的Y坐标
        /// </summary>
        public float LaserY { get; set; }
        /// <summary>
        /// 是否启用振镜
        /// </summary>
        public bool UseGalvanometer { get; set; }
        /// <summary>
        /// 振镜配置
        /// </summary>
        public GalvanometerSetting GalvanometerSetting { get; set; } = new GalvanometerSetting();
        #endregion
        #region 触发控制配置
        /// <summary>
        /// 屏幕宽度（单位：毫米）
        /// </summary>
        public float ScreenWidthMm { get; set; } = 475;
        /// <summary>
        /// 标尺显示位置（以屏幕左侧为起始点）
        /// </summary>
        public float RulerScreenPosX { get; set; } = 500;
        /// <summary>
        /// 标尺宽度（单位：毫米）
        /// </summary>
        public float RulerWidthMm { get; set; } = 125;
        /// <summary>
        /// 标尺图表框中心点垂直方向位置
        /// </summary>
        public float RulerCanvasPosYMm { get; set; } = 50;
        /// <summary>
        /// XY轴速度，单位为 :mm/s
        /// </summary>
        public float XYAxisSpeed { get; set; } = 200;
        /// <summary>
        /// Z轴速度，单位为 :mm/s
        /// </summary>
        public float ZAxisSpeed { get; set; } = 25;
        /// <summary>
        /// 标记点距离边缘带的距离
        /// </summary>
        public float Distance4MarkPoint { get; set; } = 322;
        /// <summary>
        /// 检测物料是否到达镜头下距离的边缘带的距离
        /// </summary>
        public int Distance4HasMaterial { get; set; } = 215;
        /// <summary>
        /// 采图时，镭射会移动到物体从相机镜头滑出后的额外距离
        /// </summary>
        public int CalibrationImageMargin { get; set; } = 100;
        /// <summary>
        /// 检测高度是底面高度+这个margin
        /// </summary>
        public int Margin4WorkpieceHeightInMm { get; set; } = 1;
        #endregion
        #region 端口配置
        /// <summary>
        /// 控制卡位域空间中的端口号
        /// </summary>
        public int PortNumberForInputOutput { get; set; } = 128;

        /// <summary>
        /// 伺服告警(报警则不检测)
        /// </summary>
        public int InputPort4ServoAlarm { get; set; } = 1;


        /// <summary>
        /// 光源控制器的通道数量
        /// </summary>
        public int LightControllerChannelCount { get; set; } = 4;
        /// <summary>
        /// NG排除完毕，可以继续的信号
        /// </summary>
        public int InputPort4ContinueAfterDisposalWarning { get; set; } = 34;
        /// <summary>
        /// 暂停系统运行感应器
        /// </summary>
        public int InputPort4Pause { get; set; } = 3;
        /// <summary>
        /// 紧急停止
        /// </summary>
        public int InputPort4EmergencyStop { get; set; } = 37;
        /// <summary>
        /// 确认物料NG
        /// </summary>
        public int InputPort4ConfirmWorkpieceNg { get; set; } = 7;

        //进料信号
        /// <summary>
        /// 是否有物料感应器
        /// </summary>
        public bool HasSensor4InputPort4InMaterial { get; set; } = true;
        /// <summary>
        /// 物料感应器端口
        /// </summary>
        public int InputPort4InMaterial { get; set; } = 9;
        /// <summary>
        /// 上料机通知卷料用完了
        /// </summary>
        public int InputPort4EndOfMaterial { get; set; } = 8;

        //限位感应器
        /// <summary>
        /// X轴正限位感应器
        /// </summary>
        public int InputPort4XPositiveLimit { get; set; } = 66;
        /// <summary>
        /// X轴负限位感应器
        /// </summary>
        public int InputPort4XNegativeLimit { get; set; } = 64;
        /// <summary>
        /// Y轴正限位感应器
        /// </summary>
        public int InputPort4YPositiveLimit { get; set; } = 69;
        /// <summary>
        /// Y轴负限位感应器
        /// </summary>
        public int InputPort4YNegativeLimit { get; set; } = 67;

        /// <summary>
        /// 是否有卷料的传感器
        /// </summary>
        public int InputPort4HasTape { get; set; } = 73;


        //聚焦所需IO
        /// <summary>
        /// 镜片上升到上极限的传感器
        /// </summary>
        public int InPort4ZMarkUpSensor { get; set; } = 0 * ExtPort + 99;
        /// <summary>
        /// 镜片下降到下极限的传感器
        /// </summary>
        public int InPort4ZMarkDownSensor { get; set; } = 0 * ExtPort + 99;


        /// <summary>
        /// 分离膜要达到上极限
        /// </summary>
        public int InPort4MembraneSeparateUpSensor { get; set; } = 3 * ExtPort + 1;
        /// <summary>
        /// 分离膜到达下极限的传感器
        /// </summary>
        public int InPort4MembraneSeparateDownSensor { get; set; } = 3 * ExtPort + 2;

        #endregion


        /// <summary>
        /// 背光
        /// </summary>
        public int OutPort4BackLight { get; set; } = 2 * ExtPort + 12;
        /// <summary>
        /// 镭射线光源一
        /// </summary>
        public int OutPort4LineLight1 { get; set; } = 2 * ExtPort + 14;
        /// <summary>
        /// 镭射线光源二
        /// </summary>
        public int OutPort4LineLight2 { get; set; } = 2 * ExtPort + 15;
        /// <summary>
        /// 三色灯--红灯(外引)
        /// </summary>
        public int OutPort4ThreeLightRed { get; set; } = 3 * ExtPort + 12;
        /// <summary>
        /// 三色灯--黄灯
        /// </summary>
        public int OutPort4ThreeLightYellow { get; set; } = 3 * ExtPort + 13;
        /// <summary>
        /// 三色灯--绿灯
        /// </summary>
        public int OutPort4ThreeLightGreen { get; set; } = 3 * ExtPort + 14;
        /// <summary>
        /// 放料机反转
        /// </summary>
        public int OutPort4FeedingMaterialCounterClockwise { get; set; } = 0 * ExtPort + 11;
        /// <summary>
        /// 放料机正转
        /// </summary>
        public int OutPort4FeedingMaterialClockwise { get; set; } = 0 * ExtPort + 10;
        /// <summary>
        /// 收料机反转
        /// </summary>
        public int OutPort4ReceivingMaterialCounterClockwise { get; set; } = 4 * ExtPort;
        /// <summary>
        /// 收料机正转
        /// </summary>
        public int OutPort4ReceivingMaterialClockwise { get; set; } = 4 * ExtPort + 1;
        /// <summary>
        /// NG排除后，需要确认继续产线运作后，闪灯提醒
        /// </summary>
        public int OutPort4NgDispoalConfirmationLight { get; set; } = 4 * ExtPort + 13;
        /// <summary>
        /// 绿灯按钮
        /// </summary>
        public int OutPort4GreenLightButton { get; set; } = 4 * ExtPort + 4;
        /// <summary>
        /// 间隔膜上浮
        /// </summary>
        public int OutPort4Membrane { get; set; } = 4 * ExtPort + 7;
        /// <summary>
        /// 间隔膜二下压
        /// </summary>
        public int OutPort4Membrane2 { get; set; } = 4 * ExtPort + 10;
        /// <summary>
        /// 上同轴光
        /// </summary>
        public int OutPort4UpperCoaxialLight { get; set; } = 4 * ExtPort + 12;
        /// <summary>
        /// 真空
        /// </summary>
        public int OutPort4Vacuum { get; set; } = 4 * ExtPort + 6;
        /// <summary>
        /// 真空二
        /// </summary>
        public int OutPort4Vocumn2 { get; set; } = 0 * ExtPort + 13;
        /// <summary>
        /// 破真空
        /// </summary>
        public int OutPort4VentVacuum { get; set; } = 0 * ExtPort + 99;
        
        /// <summary>
        /// Port numbers here are bank × ExtPort + bit, e.g. 3 × 16 + 12 = 60 for the red tower
        /// light. This default works out to 99. OutPort4ZMarkDown, OutPort4VentVacuum and both lens
        /// limit sensors default to the same number.
        /// </summary>
        public int OutPort4ZMarkUp { get; set; } = 0 * ExtPort + 99;
        /// <summary>
        /// 镜片下降
        /// </summary>
        public int OutPort4ZMarkDown { get; set; } = 0 * ExtPort + 99;
        /// <summary>
        /// Bank 5, bit 3: 5 × 16 + 3 = 83.
        /// </summary>
        public int OutPort4FluorescentLight { get; set; } = 5 * ExtPort + 3;


        /// <summary>
        /// This is the only port default here that is negative and not built from ExtPort.
        /// </summary>
        public int Output4LaserIndicator { get; set; } = -1;

        /// <summary>
        /// 振镜镭射
        /// </summary>
        public int OutPort4GalvanometerLaserput4Laser { get; set; } = 2 * ExtPort + 8;
        /// <summary>
        /// Same default as InPort4MembraneSeparateUpSensor, 3 × 16 + 1 = 49. The input and output
        /// numbers are separate settings, so changing one leaves the other as it is.
        /// </summary>
        public int OutPort4MembraneSeparateUpSensor { get; set; } = 3 * ExtPort + 1;
        /// <summary>
        /// Same default as InPort4MembraneSeparateDownSensor, 3 × 16 + 2 = 50.
        /// </summary>
        public int OutPort4MembraneSeparateDownSensor { get; set; } = 3 * ExtPort + 2;

        /// <summary>
        /// 硬触发持续时间(单位：毫秒)
        /// </summary>
        public int HardTriggerDurationInMS { get; set; } = 50;

        /// <summary>
        /// 训练标记矫正参数
        /// </summary>
        public List<string> CalibrationStrings { get; set; } = new List<string>();
        /// <summary>
        /// 曝光时间表，<缺失镜头块数,时间单位微秒>
        /// </summary>
        public Dictionary<int, int> ExposureTimeMap { get; set; } = new Dictionary<int, int>
        {
            {0,500 },{5,100 }
        };
        /// <summary>
        /// 背景灰度值
        /// </summary>
        public byte BackgroundGrayValue { get; set; } = 135;
        /// <summary>
        /// 退料时高速状态
        /// </summary>
        public int HighSpeed { get; set; } = 150;
        /// <summary>
        /// 复位和检测时低速状态
        /// </summary>
        public int LowSpeed { get; set; } = 10;
        /// <summary>
        /// 补光灯亮度放大
        /// </summary>
        public int LightAmplifyRaito { get; set; } = 2;
        /// <summary>
        /// 瑕疵面积腐蚀次数
        /// </summary>
        public int ErodeTimes { get; set; } = 1;
        /// <summary>
        /// NG图像的保存设置
        /// </summary>
        public ImageSavingSetting ImageSavingSetting { get; set; } = new ImageSavingSetting();

        /// <summary>
        /// 统计良率相关信息时，是否重置累计数据
        /// </summary>
        public bool ResetStatisticInfoAfterStartingDetection { get; set; } = true;

        /// <summary>
        /// 图像保存线程数量，最大64
        /// </summary>
        public int ImageSavingThreadNumber { get; set; } = 32;

        #region 新保存图片的路径配置
        /// <summary>
        /// AQL目录文件夹名
        /// </summary>
        public string AQLDirName { get; set; } = "AQL";
        /// <summary>
        /// NG排除目录名
        /// </summary>
        public string NgDisposalDirName { get; set; } = "Disposal";
        /// <summary>
        /// 手动排除目录名
        /// </summary>
        public string ManualDisposalDirName { get; set; } = "ManualDisposal";
        /// <summary>
        /// 图像文件配置路径
        /// </summary>
        public string ImageFilePathExpression { get; set; } = @"$yyyy-$MM\$yyyy-$MM-$dd\$project";
        /// <summary>
        /// 良率统计配置路径
        /// </summary>
        public string DataFilePathExpression { get; set; } = @"$yyyy-$MM\$yyyy-$MM-$dd\$project\$lot.csv";
        #endregion


        #region 数据中心对接相关属性
        /// <summary>
        /// 数据器上传配置
        /// </summary>
        public DataCenterUploadSetting DataCenterUploadSetting { get; set; } = new DataCenterUploadSetting();

        /// <summary>
        /// 下压电压
        /// </summary>
        public float PushDownVoltage { get; set; } = 3;

        /// <summary>
        /// 上拉电压
        /// </summary>
        public float PullUpVoltage { get; set; } = 0.5f;

        #endregion

        #region 版型检测配置
        /// <summary>
        /// 版型检测配置
        /// </summary>
        public LayoutDetectionSetting LayoutSetting { get; set; } = new LayoutDetectionSetting();
        #endregion
        #region UI参数
        /// <summary>
        /// The NG disposal view layout is kept with the device settings. With no saved value the
        /// orientation is the enum default, Horizontal.
        /// </summary>
        public Orientation NgDisposalOrientation { get; set; }
        /// <summary>
        /// This is 0 until a value is saved.
        /// </summary>
        public int NgDisposalSplitterDistance { get; set; }
        #endregion
    }
    /// <summary>
    /// 版型检测设置
    /// </summary>
    public class LayoutDetectionSetting
    {
        /// <summary>
        /// 是否启用版型检测
        /// </summary>
        public bool EnableLayoutDetection { get; set; }
        /// <summary>
        /// 版型尺寸误差（单位：毫米）
        /// </summary>
        public float Tolerance4HInMm { get; set; } = 1;
        /// <summary>
        /// 横向尺寸误差（单位：毫米）
        /// </summary>
        public float Tolerance4VInMm { get; set; } = 2;
        /// <summary>
        /// 角度误差（单位：度）
        /// </summary>
        public float Tolerance4Angle { get; set; } = 2.0f;
        /// <summary>
        /// 是否启用缺料检测
        /// </summary>
        public bool EnableShortageDetection { get; set; } = false;
    }
    /// <summary>
    /// 振镜配置
    /// </summary>
    public class GalvanometerSetting
    {

        /// <summary>
        /// Each GalvanometerSetting gets its own ComSetting, separate from ComSetting4UserCode.
        /// Origins holds two points and CalibrationPoints holds four. All of them stay at (0, 0)
        /// until configured.
        /// </summary>
        public ComSetting ComSetting { get; set; } = new ComSetting();
        /// <summary>
        /// 沿XY轴走行的相对位置原点
        /// </summary>
        public PointF[] Origins { get; set; } = new PointF[] { new PointF(0, 0), new PointF(0, 0) };
        /// <summary>
        /// 用于矫正的点位,mm毫米
        /// </summary>
        public PointF[] CalibrationPoints { get; set; } = new PointF[]
        {
            new PointF(0, 0),new PointF(0, 0),new PointF(0, 0),new PointF(0, 0)
        };
    }
}
