/*
 * Exposes one settable Countable flag for statistics.
 */
namespace SysaLix.EVSCore.AlgorithmTools
{
    public interface IStatistics
    {
        bool Countable { get; set; }
    }

}
