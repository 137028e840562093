/*
 * Holds the bar code scanner options and the rules a scanned code must pass. Validate applies
 * every rule in order and rejects the code at the first rule that fails.
 */
namespace SysaLix.EVSLib.Settings
{
    /// <summary>
    /// 条码（扫码枪）设置
    /// </summary>
    public class BarCodeSetting
    {
        /// <summary>
        /// 允许手动输入条码
        /// </summary>
        public bool Enable2KeyInBarCode { get; set; } = true;

        /// <summary>
        /// 检测前需要校验批次（Lot）条码
        /// </summary>
        public bool NeedToVerifyLotBarCode { get; set; }

        /// <summary>
        /// 需要校验工件条码
        /// </summary>
        public bool NeedToVerifyWorkpieceBarCode { get; set; }

        /// <summary>
        /// 条码无效时继续检测
        /// </summary>
        public bool ContinueDetectionForInvalidBarCode { get; set; }

        /// <summary>
        /// 等待扫码的超时（毫秒）
        /// </summary>
        public int Timeout4DetectionInMs { get; set; } = 5000;

        /// <summary>
        /// 使用的扫码枪
        /// </summary>
        public BarCodeScannerInfo Scanner { get; set; } = new BarCodeScannerInfo();

        /// <summary>
        /// 条码校验规则，全部通过才有效
        /// </summary>
        public IRule[] Rules { get; set; } = new IRule[0];

        /// <summary>
        /// 条码是否通过全部规则
        /// </summary>
        public bool Validate(string barCode)
        {
            // A null rule array or a null entry is skipped, so with no rules every code is valid,
            // even a null or empty one.
            foreach (var rule in Rules ?? new IRule[0])
            {
                if (rule != null && !rule.Validate(barCode))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// 扫码枪（HID 键盘设备）的标识
    /// </summary>
    public class BarCodeScannerInfo
    {
        public string Manufacturer { get; set; } = string.Empty;

        public string Product { get; set; } = string.Empty;

        public int VenderId { get; set; }

        public int ProductId { get; set; }
    }
}
