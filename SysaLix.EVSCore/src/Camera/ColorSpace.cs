/*
 * Lists the color spaces a camera image can use: BGR, HSV, LAB, gray and LCL0.
 */
namespace SysaLix.EVSCore.Camera
{
    public enum ColorSpace
    {
        BGR,
        HSV,
        LAB,
        GRAY,
        LCL0,
    }
}
