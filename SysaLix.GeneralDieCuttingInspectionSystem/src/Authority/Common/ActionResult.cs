namespace SysaLix.Common
{
    /// <summary>
    /// Result of an action: Code 0 is success, any other code a failure told by Message.
    /// </summary>
    public class ActionResult
    {
        public int Code { get; set; }
        public string Message { get; set; }

        public static explicit operator bool(ActionResult result) => result != null && result.Code == 0;
    }

    public class ActionResult<T> : ActionResult
    {
        public T Data { get; set; }
    }
}
