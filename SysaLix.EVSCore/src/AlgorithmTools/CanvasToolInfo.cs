using Newtonsoft.Json;
using System;

namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// Canvas算法工具的检测对象区域
    /// </summary>
    public class CanvasToolInfo
    {
        /// <summary>
        /// A region on which a canvas tool runs.
        /// </summary>
        public CanvasToolType CanvasToolType { get; set; }
        /// <summary>
        /// Canvas算法工具的检测对象区域ID
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString("N");


        public IRoiData RoiData { get; set; }

        /// <summary>
        /// The region after position correction, recalculated at run time and not saved.
        /// </summary>
        [JsonIgnore]
        public IRoiData TransformedRoiData { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 对象区域坐标类型 0: 相对坐标 1：绝对坐标
        /// </summary>
        public CanvasToolMode RoiMode { get; set; }

        /// <summary>
        /// 计算获取的检测对象区域坐标，无须序列化，
        /// 优先获取补正算法计算获取的检测对象区域坐标
        /// </summary>
        [JsonIgnore]
        public IRoiData AutoRoiData { get { return (TransformedRoiData ?? this.RoiData); } }

        /// <summary>
        /// 检测对象区域是否激活
        /// </summary>
        public bool IsActived { get; set; } = true;

        /// <summary>
        /// 连通域参数
        /// </summary>
        public ConnectedAreaParams ConnectedAreaParams { get; set; }

        /// <summary>
        /// 是否是检测区域
        /// </summary>
        [JsonIgnore]
        public bool IsSearchRegion { get; set; }
    }
}
