namespace SysaLix.EVSCore.Notification
{
    /// <summary>
    /// 通知数据，经 EventNotificationCenter 发布给按类型订阅的处理方法
    /// </summary>
    public interface INotificationData
    {
    }
}
