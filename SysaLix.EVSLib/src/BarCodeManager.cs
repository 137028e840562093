/*
 * A single shared instance holds a blocking queue of every received barcode. The scanner callback
 * fills it through Receive, and TryGetBarCode drains it. Start and Stop only control whether
 * Receive also raises the static event; barcodes are queued in either state.
 */
using SysaLix.EVSLib.Settings;
using SysaLix.Log;
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;

namespace SysaLix.EVSLib
{
    /// <summary>
    /// 条码：扫码枪（Scanner）收到的条码经 Receive 进来；Start 之后每个条码发 BarCodeEventHandler，
    /// 检测开始前 TryGetBarCode 等待下一个有效条码。有效与否按当前项目的条码设置（没有项目时按本机设置）。
    /// </summary>
    public class BarCodeManager
    {
        public static BarCodeManager Instance { get; } = new BarCodeManager();

        /// <summary>
        /// 收到条码（Start 之后、Stop 之前），在收到条码的线程上发出
        /// </summary>
        public static event EventHandler<BarCodeEventArgs> BarCodeEventHandler;

        /// <summary>
        /// Unbounded; items build up until TryGetBarCode clears them when it starts.
        /// </summary>
        private readonly BlockingCollection<BarCodeData> _waiting = new BlockingCollection<BarCodeData>();

        private volatile bool _started;

        private SysaLix.BarCodeScanner.BarCodeScanner _scanner;

        private BarCodeManager()
        {
        }

        /// <summary>
        /// 扫码枪（主窗体按条码设置创建）：它扫到的条码经 Receive 进来；设置时旧的被释放
        /// </summary>
        public SysaLix.BarCodeScanner.BarCodeScanner Scanner
        {
            get => _scanner;
            set
            {
                // Replacing the scanner disposes the previous one; setting null only releases the
                // old one.
                _scanner?.Dispose();
                _scanner = value;
                if (_scanner != null)
                {
                    _scanner.ScanEvent += (s, barCode) => Receive(barCode);
                }
            }
        }

        /// <summary>
        /// 开始发出条码事件
        /// </summary>
        public void Start()
        {
            _started = true;
        }

        /// <summary>
        /// 停止发出条码事件（检测中由检测取条码）
        /// </summary>
        public void Stop()
        {
            _started = false;
        }

        /// <summary>
        /// 扫码枪收到一个条码
        /// </summary>
        public void Receive(string barCode)
        {
            barCode = barCode?.Trim();
            if (string.IsNullOrEmpty(barCode))
            {
                return;
            }
            // The current project's own setting comes first. With no current project, or no
            // setting in it, the application-wide setting is used; with neither, every code counts
            // as valid.
            var setting = ProjectManager.CurrentProject?.LoadSetting<BarCodeSetting>() ?? AppSetting.Instance.BarCodeSetting;
            var data = new BarCodeData { BarCode = barCode, IsValid = setting?.Validate(barCode) ?? true };
            LoggerHelper.Info($"BarCode {barCode} valid:{data.IsValid}");
            _waiting.Add(data);
            if (_started)
            {
                BarCodeEventHandler?.Invoke(this, new BarCodeEventArgs(data));
            }
        }

        /// <summary>
        /// 等待下一个有效条码（调用之前收到的不算），超时为 null。在界面线程上等待时处理窗口消息，
        /// 扫码枪的按键才能进来
        /// </summary>
        public string TryGetBarCode(int timeoutInMs)
        {
            // Discards everything queued earlier, so only a code scanned after the call is
            // returned.
            while (_waiting.TryTake(out _))
            {
            }
            var deadline = DateTime.Now.AddMilliseconds(timeoutInMs);
            while (true)
            {
                var left = (int)Math.Max(0, (deadline - DateTime.Now).TotalMilliseconds);
                var pumping = Application.MessageLoop;
                // On a thread running a message loop, the wait is split into 10 ms slices with
                // DoEvents between them, so scanner input delivered as window messages can still
                // arrive. Elsewhere it blocks for the whole remaining time. Example: a 1000 ms
                // timeout on the UI thread gives about 100 short waits.
                if (!_waiting.TryTake(out var data, pumping ? Math.Min(left, 10) : left))
                {
                    if (pumping && left > 0)
                    {
                        Application.DoEvents();
                        continue;
                    }
                    return null;
                }
                // Invalid codes are skipped, and waiting continues toward the same deadline.
                if (data.IsValid)
                {
                    return data.BarCode;
                }
            }
        }
    }
}
