namespace SysaLix.EVSCore.AlgorithmTools
{
    /// <summary>
    /// 3D算法工具（以 Image3D 为输入）
    /// </summary>
    public interface I3DAlgorithmTool : IAlgorithmTool
    {
    }
}
