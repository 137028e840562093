/*
 * Carries one received barcode and whether it passed the barcode rules, as raised by the barcode
 * manager's event.
 */
using System;

namespace SysaLix.EVSLib
{
    /// <summary>
    /// 扫到的条码
    /// </summary>
    public class BarCodeEventArgs : EventArgs
    {
        public BarCodeEventArgs(BarCodeData data)
        {
            Data = data;
        }

        public BarCodeData Data { get; }
    }

    public class BarCodeData
    {
        public string BarCode { get; set; }

        /// <summary>
        /// 是否通过当前项目的条码规则
        /// </summary>
        public bool IsValid { get; set; }
    }
}
