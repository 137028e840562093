namespace SysaLix.EVSCore.Camera
{
    /// <summary>
    /// The explicit numbers keep stored values stable if the members are reordered.
    /// </summary>
    public enum CameraState
    {
        Unkown = 0,   //未知
        Connected = 1,//已链接
        Disconnect = 2,//未链接
        Standby = 3, //待机
        Busy = 4,    //采集中
    }
}
