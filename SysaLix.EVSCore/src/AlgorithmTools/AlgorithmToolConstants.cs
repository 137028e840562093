/*
 * Folder and file name under which AlgorithmCategoryMgr loads the category list from its JSON
 * storage.
 */
namespace SysaLix.EVSCore.AlgorithmTools
{
    public static class AlgorithmToolConstants
    {

        /// <summary>
        /// 管理文件夹
        /// </summary>
        public static readonly string AlgorithmCategoryFolder = "Config";

        public static readonly string AlgorithmCategoryFileName = "AlgorithmCategory";
    }
}
