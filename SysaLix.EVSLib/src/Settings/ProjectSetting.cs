using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Project;
using System.Collections.Generic;
using System.Drawing;

namespace SysaLix.EVSLib.Settings
{
    /// <summary>
    /// 项目（物料）设置：结果显示、图像保存、检测方式、项目变量与批次信息；
    /// Setting 为程序自己的项目设置，以 $ClassId 保存实际类型
    /// </summary>
    public class ProjectSetting
    {
        /// <summary>
        /// 程序自己的项目设置
        /// </summary>
        public ISetting Setting { get; set; }

        #region 结果显示
        /// <summary>
        /// 结果画线宽度
        /// </summary>
        public float PenWidth { get; set; } = 2;

        /// <summary>
        /// 结果文字字号
        /// </summary>
        public float FontSize { get; set; } = 12;

        /// <summary>
        /// 以物理单位（毫米）显示结果
        /// </summary>
        public bool DisplayWithPhysicalUnit { get; set; }

        /// <summary>
        /// 在结果图上显示NG算法工具编号
        /// </summary>
        public bool DisplayResultAlgorithmIds { get; set; }

        /// <summary>
        /// NG算法工具编号文字的位置
        /// </summary>
        public Point ResultAlgorithmToolIdsStringLocation { get; set; } = new Point(10, 10);
        #endregion

        #region 图像保存
        public bool SaveRawImage { get; set; }

        public string SaveRawImageFormat { get; set; } = "BMP";

        /// <summary>
        /// 原图保存分辨率：宽高各为原图的 1/2^n
        /// </summary>
        public int SaveRawImageResolution { get; set; }

        /// <summary>
        /// 以条码作为图像文件名
        /// </summary>
        public bool UsingBarCodeAsImageFileName { get; set; }

        public bool SaveOKImage { get; set; }

        public bool SaveNGImage { get; set; } = true;

        public string SaveOkImageFormat { get; set; } = "JPG";

        public string SaveNgImageFormat { get; set; } = "JPG";

        /// <summary>
        /// 结果图保存分辨率：宽高各为原图的 1/2^n
        /// </summary>
        public int SaveResultImageResolution { get; set; }

        public bool SaveResultImageOkAlgorithmRoi { get; set; }

        public bool SaveResultImageNgAlgorithmRoi { get; set; } = true;

        public bool SaveResultImageOkAlgorithmResult { get; set; }

        public bool SaveResultImageNgAlgorithmResult { get; set; } = true;
        #endregion

        #region 检测
        /// <summary>
        /// 检测模式：相机/离线
        /// </summary>
        public DetectionMode DetectionMode { get; set; }

        /// <summary>
        /// 检测时界面刷新方式
        /// </summary>
        public int DetectRefreshMode { get; set; }

        /// <summary>
        /// 检测时界面刷新间隔（毫秒）
        /// </summary>
        public int DetectRefreshInterval { get; set; } = 200;

        /// <summary>
        /// 只显示NG的ROI
        /// </summary>
        public bool IsOnlyRenderNgRoi { get; set; }

        /// <summary>
        /// 相机画面刷新间隔（毫秒）
        /// </summary>
        public int CameraRefreshInterval { get; set; } = 200;

        /// <summary>
        /// 启用相机画面刷新
        /// </summary>
        public bool IsEnableCameraRefresh { get; set; } = true;

        /// <summary>
        /// 检测送料方式
        /// </summary>
        public int DetectionFeedMode { get; set; }

        /// <summary>
        /// 检测结果对象池大小
        /// </summary>
        public int DetectionObjectPoolSize { get; set; } = 50;

        /// <summary>
        /// 开始检测时自动重置检测序号
        /// </summary>
        public bool DetectAutoResetSequence { get; set; } = true;

        /// <summary>
        /// 检测中队列的最大长度
        /// </summary>
        public int MaxQueueSize4DetectionInProgress { get; set; } = 100;
        #endregion

        #region 项目变量与批次
        /// <summary>
        /// 项目变量（$Code）
        /// </summary>
        public List<AlgorithmVariable> Variables { get; set; } = new List<AlgorithmVariable>();

        /// <summary>
        /// 最近一次检测的批次号
        /// </summary>
        public string LastLotNo { get; set; } = string.Empty;

        /// <summary>
        /// 最近一次检测的工件条码
        /// </summary>
        public string LastWorkpieceNo { get; set; } = string.Empty;

        /// <summary>
        /// 项目的良率统计
        /// </summary>
        public Statistics StatisticsInfo { get; set; } = new Statistics();
        #endregion
    }
}
