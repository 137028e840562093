/*
 * Pairs the detection ROI with a search rectangle; PreprocessorChain crops the image to the
 * bounding box of Region.
 */
using SysaLix.EVSCore.GraspRoi;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public class DetectionRegion
    {
        public SetRectRoi Region { get; set; }
        public SetRectRoi Search { get; set; }
    }
}
