/*
 * Sends one workpiece's results to up to three outputs: a CSV row appended to a data file, signals
 * on IO controller ports, and lines of text over TCP to a local PLC service. The constructor reads
 * all output settings from the project once. It resolves the IO controller only when IO items are
 * configured, so a missing controller disables IO output without stopping the other outputs. Write
 * always runs the outputs in the order file, IO, PLC. The file and PLC writes catch and log their
 * own exceptions. The PLC connection stays open across calls and is dropped on error or Dispose.
 */
using SysaLix.EVSCore.IOController;
using SysaLix.EVSCore.ScriptLua;
using SysaLix.EVSLib.OutputSetting;
using SysaLix.EVSLib.PLC;
using SysaLix.Log;
using SysaLix.PluginCore.Plugin;
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace SysaLix.EVSLib.Output
{
    /// <summary>
    /// 一个工件的结果输出：CSV 文件一行（EVSDataMgr 的变量）、IO 控制器端口、PLC（127.0.0.1 上 PLCSetting.Port 的通讯服务，一行文本）
    /// </summary>
    internal class DetectionOutputWriter : IDisposable
    {
        private readonly object _fileLocker = new object();
        private readonly object _plcLocker = new object();
        private readonly FileOutputSetting _fileSetting;
        private readonly IOOutputSetting _ioSetting;
        private readonly PLCOutputSetting _plcSetting;
        private readonly PLCSetting _plc;
        private readonly IIOController _ioController;
        /// <summary>
        /// Created lazily by WritePlc and reused while connected; it is set to null after any
        /// failure, so the next write reconnects.
        /// </summary>
        private TcpClient _plcClient;

        public DetectionOutputWriter(Project.ProjectConfig project)
        {
            _fileSetting = project.LoadSetting<FileOutputSetting>(EVSCore.Project.ProjectSettingType.FileOutput);
            _ioSetting = project.LoadSetting<IOOutputSetting>(EVSCore.Project.ProjectSettingType.IOOutputSetting);
            _plcSetting = project.LoadSetting<PLCOutputSetting>(EVSCore.Project.ProjectSettingType.PLCOutputSetting);
            _plc = project.LoadSetting<PLCSetting>(EVSCore.Project.ProjectSettingType.PLC);
            var ioControl = project.LoadSetting<IOControlSetting>(EVSCore.Project.ProjectSettingType.InputOutput);
            // The controller is looked up only when there are IO items to emit and the IO setting
            // names a model. Otherwise _ioController stays null and WriteIo returns at once.
            if (_ioSetting?.SettingItems?.Count > 0 && ioControl?.Model != null)
            {
                try
                {
                    _ioController = PluginManager.Instance.GetFactory<IIOControllerFactory>()?.GetController(ioControl.Model.Id);
                }
                catch (Exception ex)
                {
                    LoggerHelper.Warn($"IO 控制器 {ioControl.Model.Id} 不可用: {ex.Message}");
                }
                // Covers both a factory or lookup that yields null and the exception caught above,
                // which leaves the field null.
                if (_ioController == null)
                {
                    LoggerHelper.Warn($"IO 控制器 {ioControl.Model.Id} 不存在，不输出 IO");
                }
            }
        }

        public void Write(ProjectDetection detection)
        {
            WriteFile(detection);
            WriteIo(detection);
            // Pieces finish on the flows' detect threads at once; they share the one PLC connection.
            lock (_plcLocker) WritePlc(detection);
        }

        private void WriteFile(ProjectDetection detection)
        {
            // Only items flagged ExecuteOutput become columns, ordered by Sequence. The header and
            // the row use this same array, so their columns line up. A null or disabled file
            // setting yields no items, and nothing is written.
            var items = _fileSetting?.ExecuteOutput == true ? _fileSetting.SettingItems.Where(x => x.ExecuteOutput).OrderBy(x => x.Sequence).ToArray() : null;
            if (items == null || items.Length == 0)
            {
                return;
            }
            // Lazy: the values are fetched only when the row is joined inside the lock below. A
            // node that GetNodeValue does not report as found becomes an empty cell, so the column
            // count is kept.
            var values = items.Select(x => EVSDataMgr.GetNodeValue(detection.Sequence, x.PropertyName, 3, out var value) ? value : string.Empty);
            // The target file is resolved again on every write from the data file path expression,
            // so the header check below applies to whichever file this produces.
            var file = MainDetectMgr.GetFilePathByExpression(FileDirectory.SavedDetectResultFolder, MainDetectMgr.DataFilePathExpression);
            try
            {
                // Pieces can finish on several threads. The lock keeps one piece's exists check,
                // header and row append from interleaving with another piece's.
                lock (_fileLocker)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    var text = new StringBuilder();
                    // The header goes only into a new file. For example, the first piece written
                    // to a file adds two lines (titles, then values), and later pieces add one
                    // line each.
                    if (!File.Exists(file))
                    {
                        text.AppendLine(string.Join(",", items.Select(x => Csv(x.Title ?? x.PropertyName))));
                    }
                    text.AppendLine(string.Join(",", values.Select(Csv)));
                    File.AppendAllText(file, text.ToString(), Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"检测结果输出到 {file} 出错: {ex.Message}", ex);
            }
        }

        private static string Csv(string value)
        {
            // Quotes a field only if it contains a comma, a quote or a newline, and doubles the
            // inner quotes. For example, a,"b becomes "a,""b". Plain text is returned unchanged.
            return value.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }

        /// <summary>
        /// 项目或工具的 OK/NG：All 取工件的结果，Each 取该工具（工具未运行时不输出）
        /// </summary>
        private static bool? IsNg(ProjectDetection detection, OutputTriggerMode mode, string toolId)
        {
            if (mode == OutputTriggerMode.All)
            {
                return detection.IsNG;
            }
            // Searches the tools of every flow for the first finished tool with this id. An absent
            // or unfinished tool gives null, which both callers treat as nothing to output.
            var tool = detection.DetectionResult.Values.SelectMany(x => x.AlgorithmTools).FirstOrDefault(x => x.Id == toolId && x.IsFinished);
            return tool?.IsNg;
        }

        private void WriteIo(ProjectDetection detection)
        {
            if (_ioController == null)
            {
                return;
            }
            foreach (var item in _ioSetting.SettingItems)
            {
                var ng = IsNg(detection, item.Mode, item.AlgorithmToolId);
                // Picks the port with the lowest Level among the ports for this outcome. For NG
                // (ng true), ports with Is4Ok false qualify; for OK, ports with Is4Ok true. If no
                // port matches, or the tool did not run, no signal is sent.
                var port = ng == null ? null : item.PortItems.Where(x => x.Is4Ok == !ng.Value).OrderBy(x => x.Level).FirstOrDefault();
                if (port != null && !_ioController.Signal(port.Port))
                {
                    LoggerHelper.Warn($"IO 输出端口 {port.Port} 失败: {_ioController.LastError}");
                }
            }
        }

        private void WritePlc(ProjectDetection detection)
        {
            // Nothing is sent unless there are output items and a PLC setting with a nonzero port.
            if (_plcSetting?.SettingItems == null || _plcSetting.SettingItems.Count == 0 || _plc == null || _plc.Port == 0)
            {
                return;
            }
            var lines = new StringBuilder();
            foreach (var item in _plcSetting.SettingItems)
            {
                var ng = IsNg(detection, item.Mode, item.AlgorithmToolId);
                if (ng != null)
                {
                    // One line per item. For example, piece 12 with an All item that is NG and
                    // tool 101 that is OK gives "12,All,NG\n12,101,OK\n". Items whose tool did not
                    // run add no line.
                    lines.Append($"{detection.Sequence},{(item.Mode == OutputTriggerMode.All ? "All" : item.AlgorithmToolId)},{(ng.Value ? "NG" : "OK")}\n");
                }
            }
            try
            {
                // TcpClient.Connected reflects the last socket operation, so a dropped peer may
                // only show up when the write throws. The catch then discards the client, and the
                // next piece reconnects.
                if (_plcClient == null || !_plcClient.Connected)
                {
                    _plcClient?.Close();
                    // SendTimeout bounds each write only; Connect uses the default socket timeout.
                    _plcClient = new TcpClient { SendTimeout = _plc.TimeOutInMs };
                    _plcClient.Connect("127.0.0.1", _plc.Port);
                }
                // ASCII encoding: any non-ASCII character in a tool id is sent as '?'.
                var bytes = Encoding.ASCII.GetBytes(lines.ToString());
                _plcClient.GetStream().Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"PLC 输出（127.0.0.1:{_plc.Port}）出错: {ex.Message}", ex);
                _plcClient?.Close();
                _plcClient = null;
            }
        }

        /// <summary>
        /// Only the PLC connection is released; the IO controller is left as it is.
        /// </summary>
        public void Dispose()
        {
            _plcClient?.Close();
            _plcClient = null;
        }
    }
}
