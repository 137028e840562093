/*
 * Reports an operation's outcome as a numeric code plus text. Success is true only when Code is 0,
 * which is the constructor's default.
 */
namespace SysaLix.AlgorithmLib.DataType
{
    public class ReturnMessage
    {
        public int Code { get; set; }
        public bool Success {
            get { return Code == 0; }
        }
        public string Message { get; set; }

        public ReturnMessage()
        {
            
        }

        public ReturnMessage(string message, int code=0)
        {
            Code = code;
            Message = message;
        }
    }
}
