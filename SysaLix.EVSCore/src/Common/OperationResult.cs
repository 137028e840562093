/*
 * Result of an operation: a success flag with optional code and message, and a generic variant
 * that carries data.
 */
namespace SysaLix.EVSCore.Common
{
    /// <summary>
    /// 操作结果
    /// </summary>
    public class OperationResult
    {
        /// <summary>
        /// Success defaults to false.
        /// </summary>
        public OperationResult()
        {
        }

        public OperationResult(bool success, string message = null)
        {
            Success = success;
            Message = message;
        }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 结果代码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// 带数据的操作结果
    /// </summary>
    public class OperationResult<T> : OperationResult
    {
        public OperationResult()
        {
        }

        public OperationResult(bool success, string message = null) : base(success, message)
        {
        }

        /// <summary>
        /// Left at its default when the operation fails or sets no data.
        /// </summary>
        public T Data { get; set; }
    }
}
