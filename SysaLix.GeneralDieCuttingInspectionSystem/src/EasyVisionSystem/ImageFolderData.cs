/*
 * Groups the images of one image-processing flow folder and pages through them per field of view.
 * Name is looked up from the current project's flow at Index on every read. GetPageNums and
 * GetPageImages both filter Images by ConfigIndex and use the same page size, so they agree only
 * when called with matching arguments. Pages are 1-based and ordered newest first.
 */
using SysaLix.EVSLib.Settings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// 图片文件夹数据
    /// </summary>
    public class ImageFolderData : IDisposable
    {
        /// <summary>
        /// 图像流程的序号
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 对应的文件夹路径
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 检测结果图片数据，当离线更改流程时会增加一个ImageProcess的数量
        /// </summary>
        public List<ImageData> Images { get; set; }

        /// <summary>
        /// 该图像文件夹的名称
        /// </summary>
        public string Name => ProjectManager.CurrentProject.GetImageProcessFlow(Index).Name;

        /// <summary>
        /// 获取页数
        /// </summary>
        /// <param name="configIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public int GetPageNums(int configIndex = 0, int pageSize = 10)
        {
            if (Images == null) return 0;
            int count = Images.Count(x => x.ConfigIndex == configIndex);
            // Rounds the page count up: 23 images with pageSize 10 give 2 + 1 = 3. A pageSize of 0
            // throws DivideByZeroException.
            return count / pageSize + (count % pageSize > 0 ? 1 : 0);
        }

        /// <summary>
        /// 获取某一视野的对应的图片
        /// </summary>
        /// <param name="configIndex"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IList<ImageData> GetPageImages(int configIndex = 0, int pageIndex = 1, int pageSize = 10)
        {
            // Returns null rather than an empty list when Images is unset, while GetPageNums
            // returns 0 in that case.
            if (Images == null) return null;
            // With pageIndex 2 and pageSize 10, the 10 newest images are skipped and the next 10
            // are taken. A page past the end yields an empty list.
            return Images.Where(x => x.ConfigIndex == configIndex).OrderByDescending(o => o.CreateTime).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }


        public void Dispose()
        {
            if (Images != null)
            {
                // Each image is disposed but kept in the list, so afterwards its Image is null
                // while its other properties stay readable.
                foreach (var item in Images)
                {
                    item.Dispose();
                }
            }
        }
    }
}
