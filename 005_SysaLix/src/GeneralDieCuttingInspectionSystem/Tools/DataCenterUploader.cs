using System;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Tools
{
    /// <summary>
    /// The data-center upload; so far only the machine's id, which the records carry.
    /// </summary>
    public class DataCenterUploader
    {
        public static DataCenterUploader Instance { get; } = new DataCenterUploader();

        /// <summary>
        /// This computer's name.
        /// </summary>
        public string MachineId { get; } = Environment.MachineName;
    }
}
