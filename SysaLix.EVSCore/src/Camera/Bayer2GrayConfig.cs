/*
 * Plain settings holder with no logic: an on/off flag, three per-channel flags, a colour space,
 * and a choice of Add or Average for combining channels.
 */
namespace SysaLix.EVSCore.Camera
{
    public class Bayer2GrayConfig
    {
        public enum ChannelMixType
        {
            Add,
            Average,
        }

        public bool ApplyBayer2Gray { get; set; }

        public bool UseChannelR { get; set; }

        public bool UseChannelG { get; set; }

        public bool UseChannelB { get; set; }

        public ColorSpace ColorSpace { get; set; }

        public ChannelMixType Type { get; set; }
    }
}
