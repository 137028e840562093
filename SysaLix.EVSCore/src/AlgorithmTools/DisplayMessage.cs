/*
 * Fixed user-facing error texts that algorithm tools report when an input is lacking: the image, a
 * reference image or one that is not 8- or 24-bit, a coordinate system, a datum plane, or 3D data.
 */
namespace SysaLix.EVSCore.AlgorithmTools
{
    public static class DisplayMessage
    {
        public static class Algorithm
        {
            public const string LOCK_OF_IMAGE = "缺少图像";
            public const string LOCK_OF_REFERENCE_IMAGE = "缺少基准图像";
            public const string LOCK_OF_VALID_REFERENCE_IMAGE = "基准图像不是8位或24位";

            public const string LOCK_OF_COORDINATE_SYSTEM = "缺少坐标系";
            public const string LOCK_OF_DATUM_PLANE = "缺少基准平面";

            public const string LOCK_OF_IMAGE_3D = "缺少3D数据";
        }
    }
}
