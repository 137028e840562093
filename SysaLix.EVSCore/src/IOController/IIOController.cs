/*
 * Contract for IO card controllers: reading and writing single ports and batches, optionally by
 * node, plus timed pulse output.
 */
using SysaLix.EVSCore.Peripheral;

namespace SysaLix.EVSCore.IOController
{
    /// <summary>
    /// IO 卡控制器，用 IOControlSetting 配置
    /// </summary>
    public interface IIOController : IPeripheralController
    {
        int CardNum { get; }

        /// <summary>
        /// Signal 默认脉冲时长（毫秒）
        /// </summary>
        int SignalDurationInMs { get; set; }

        int PortNoStartedFrom { get; set; }

        string LastError { get; set; }

        bool DefaultVoltIsHighVolt { get; set; }

        int ReadInput(int port);
        /// <summary>
        /// The Ex variants add a node argument.
        /// </summary>
        int ReadInputEx(int port, int node);
        uint ReadInputBatch(int portNo);
        uint ReadInputBatchEx(int portNo, int node);
        int ReadOutput(int port);
        int ReadOutputEx(int port, int node);
        uint ReadOutputBatch(int portNo);
        uint ReadOutputBatchEx(int portNo, int node);
        int Write(int port, int val);
        int WriteEx(int port, int node, int val);
        int WriteBatch(int portNo, uint val);
        int WriteBatchEx(int portNo, int node, uint val);
        bool IsHighVolt(int port);

        /// <summary>
        /// 输出一个脉冲：先置为与空闲电平相反，再恢复
        /// </summary>
        bool Signal(int port, bool defaultHighVolt = true, bool asyncMode = true);

        /// <summary>
        /// Pulse with an explicit duration; the other overload uses SignalDurationInMs.
        /// </summary>
        bool Signal(int port, int durationInMs, bool defaultHighVolt = true, bool asyncMode = true);
    }
}
