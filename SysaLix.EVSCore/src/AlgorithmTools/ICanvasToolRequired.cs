/*
 * Contract for tools that use canvas drawing tools: it exposes their CanvasToolInfo list, whether
 * the ROI may be moved or resized by hand, the ROI data produced for output, and an event raised
 * when dragging changes ROIs.
 */
using System;
using System.Collections.Generic;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public interface ICanvasToolRequired
    {

        /// <summary>
        /// 在界面禁用工具栏的Roi工具，标记是否允许手动更改Roi工具大小、位置、角度
        /// </summary>
        bool CanChangeRoi { get; }

        /// <summary>
        /// 绘图工具
        /// </summary>
        List<CanvasToolInfo> CanvasTools { get; }

        /// <summary>
        /// 算法多个绘图工具ROI在拖动发生变化时触发
        /// </summary>
        event EventHandler RoiDataUpdated;

        /// <summary>
        ///输出的Roi数据
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        IReadOnlyList<IOutputRoiData> OutputRoiData { get; }
    }
}
