/*
 * Holds one image process flow's configuration, with tools, reference images and mask images in
 * dictionaries keyed by their id or code. Adding or removing a tool saves the flow at once through
 * the owning project. Adding or removing an image only changes memory until Save runs, which
 * writes the images along with the flow. A flow without a Project cannot save, and Save reports
 * false for it.
 */
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.Log;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SysaLix.EVSLib.Project
{
    /// <summary>
    /// 图像处理流程（一个 CCD）：相机及其各配置、算法工具、基准图与遮罩图。
    /// 算法工具编号按流程分段：流程 n 的工具为 (n+1)*100+1 起，如流程 0 为 101、102…，全项目唯一。
    /// </summary>
    public class ImageProcessFlowConfig
    {
        /// <summary>
        /// 流程序号（CCD 序号）
        /// </summary>
        public int Index { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 流程的相机
        /// </summary>
        public ICamera Camera { get; set; }

        /// <summary>
        /// 相机配置，一个配置一个视野；第一个配置带触发输入与像素当量
        /// </summary>
        public List<ICameraConfig> CameraConfigs { get; set; } = new List<ICameraConfig> { new CameraConfig() };

        /// <summary>
        /// 监控（来料）输入端口，-1 为不监控
        /// </summary>
        public int MonitorPort { get; set; } = -1;

        /// <summary>
        /// 检测线程数量
        /// </summary>
        public int DetectThreadCount { get; set; } = 1;

        /// <summary>
        /// 算法工具，按编号
        /// </summary>
        public Dictionary<string, IAlgorithmTool> AlgorithmTools { get; set; } = new Dictionary<string, IAlgorithmTool>();

        /// <summary>
        /// 基准图，按编号；图像随 Save 存于项目的 ReferenceImage 目录
        /// </summary>
        public Dictionary<string, IReferenceImage> ReferenceImages { get; set; } = new Dictionary<string, IReferenceImage>();

        /// <summary>
        /// 遮罩图，按编号；图像随 Save 存于项目的 MaskImage 目录
        /// </summary>
        public Dictionary<string, MaskImage> MaskImages { get; set; } = new Dictionary<string, MaskImage>();

        /// <summary>
        /// 所属项目，程序设置中的流程没有项目
        /// </summary>
        [JsonIgnore]
        public ProjectConfig Project { get; set; }

        #region 算法工具
        public IAlgorithmTool GetAlgorithmTool(string id)
        {
            // A null id and an unknown id both give null instead of throwing.
            return id != null && AlgorithmTools.TryGetValue(id, out var tool) ? tool : null;
        }

        /// <summary>
        /// 按编号加入或替换算法工具，并保存流程
        /// </summary>
        public void AddOrUpdateAlgorithmTool(IAlgorithmTool algorithmTool)
        {
            // A null tool or a blank id is rejected before the dictionary is touched, since the id
            // is the key.
            if (string.IsNullOrWhiteSpace(algorithmTool?.Id))
            {
                throw new ArgumentException("算法工具编号为空", nameof(algorithmTool));
            }
            // A tool already stored under the same id is replaced.
            AlgorithmTools[algorithmTool.Id] = algorithmTool;
            Save();
        }

        /// <summary>
        /// 移除算法工具并保存流程；编号不存在或保存失败时为 false
        /// </summary>
        public bool RemoveAlgorithmTool(string id)
        {
            // The tool leaves memory before the save, so it stays removed even when Save returns
            // false.
            if (id == null || !AlgorithmTools.Remove(id))
            {
                return false;
            }
            return Save();
        }

        /// <summary>
        /// 本流程下一个算法工具编号：本流程已有的最大编号加 1，没有时为 (Index+1)*100+1
        /// </summary>
        public string GetNextAlgorithmToolId()
        {
            // Starts at the range base, so an empty flow gets base+1: flow 0 gives 101 and flow 2
            // gives 301. Ids that are not numbers are ignored. Any numeric id above the base
            // raises the maximum, so tools 101 and 105 give 106.
            int max = (Index + 1) * 100;
            foreach (var id in AlgorithmTools.Keys)
            {
                if (int.TryParse(id, out int number) && number > max)
                {
                    max = number;
                }
            }
            return (max + 1).ToString();
        }

        /// <summary>
        /// 下一个显示顺序：已有最大顺序加 1，从 1 开始
        /// </summary>
        public int GetNextAlgorithmToolSequence()
        {
            // Null tools are skipped. DefaultIfEmpty(0) makes an empty flow start at 1; sequences
            // 1 and 4 give 5.
            return AlgorithmTools.Values.Where(x => x != null).Select(x => x.DisplaySequence).DefaultIfEmpty(0).Max() + 1;
        }
        #endregion

        #region 基准图与遮罩图
        public IReferenceImage GetReferenceImage(string code)
        {
            return code != null && ReferenceImages.TryGetValue(code, out var image) ? image : null;
        }

        /// <summary>
        /// 按编号加入或替换基准图（保存流程时写入图像）
        /// </summary>
        public void AddReferenceImage(IReferenceImage referenceImage)
        {
            // The code is the key, so an image with a null code makes the indexer throw.
            ReferenceImages[referenceImage.Code] = referenceImage;
        }

        public bool RemoveReferenceImage(string code)
        {
            // Only the in-memory entry goes away. Save never deletes image files, so a file
            // already written for this code stays in the folder.
            return code != null && ReferenceImages.Remove(code);
        }

        public MaskImage GetMaskImage(string code)
        {
            return code != null && MaskImages.TryGetValue(code, out var image) ? image : null;
        }

        public void AddMaskImage(MaskImage maskImage)
        {
            MaskImages[maskImage.Code] = maskImage;
        }

        public void RemoveMaskImages()
        {
            MaskImages.Clear();
        }
        #endregion

        /// <summary>
        /// 保存本流程（含基准图、遮罩图）到所属项目；没有所属项目时为 false
        /// </summary>
        public bool Save()
        {
            // Flows held in the application setting have no project, so they always get false
            // here.
            if (Project == null)
            {
                LoggerHelper.Warn($"ImageProcessFlow {Index} has no project and is not saved");
                return false;
            }
            return Project.SaveProcessFlow(this);
        }

        /// <summary>
        /// 新流程：相机、相机配置、端口与线程数同本流程，不含算法工具与图像
        /// </summary>
        internal ImageProcessFlowConfig CloneWithoutTools()
        {
            // The camera is shared by reference, while each camera config is cloned. Tools,
            // reference images and mask images start as the empty defaults, and Project stays null
            // until the flow is attached to a project.
            return new ImageProcessFlowConfig
            {
                Index = Index,
                Name = Name,
                Camera = Camera,
                CameraConfigs = CameraConfigs.Select(x => x.Clone()).ToList(),
                MonitorPort = MonitorPort,
                DetectThreadCount = DetectThreadCount,
            };
        }
    }
}
