/*
 * Holds a port number, a level that defaults to 1, and a checked flag.
 */
namespace SysaLix.EasyVisionSystem.Dto
{
    public class IoPortDto
    {
        public ushort Port { get; set; }

        public int Level { get; set; } = 1;

        public bool IsChecked { get; set; }
    }
}
