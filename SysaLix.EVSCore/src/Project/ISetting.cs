namespace SysaLix.EVSCore.Project
{
    /// <summary>
    /// 可保存的设置：程序按自己的需要扩展的设置（如设备设置、项目的定制设置），以 $ClassId 保存其实际类型
    /// </summary>
    public interface ISetting
    {
    }
}
