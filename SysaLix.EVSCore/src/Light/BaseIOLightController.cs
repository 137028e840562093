namespace SysaLix.EVSCore.Light
{
    /// <summary>
    /// 由 IO 卡输出控制的光源控制器（LightControllerSetting.ControlByIO）；本机的光源插件都不是
    /// </summary>
    public abstract class BaseIOLightController
    {
    }
}
