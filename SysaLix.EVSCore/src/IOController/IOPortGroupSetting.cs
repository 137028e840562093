using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace SysaLix.EVSCore.IOController
{
    /// <summary>
    /// 组合端口：一个虚拟端口（100 起）由多个实际端口及其电平组成
    /// </summary>
    public class IOPortGroupSetting : IOPortSetting
    {
        /// <summary>
        /// 组成的实际端口
        /// </summary>
        public List<IoPort> IoPorts { get; set; } = new List<IoPort>();

        /// <summary>
        /// 组合 IO 的显示文字，如 "0:1,3:0"（端口:电平）
        /// </summary>
        [JsonIgnore]
        public string LocalIO => string.Join(",", (IoPorts ?? new List<IoPort>()).Select(x => $"{x.Port}:{x.Level}"));
    }
}
