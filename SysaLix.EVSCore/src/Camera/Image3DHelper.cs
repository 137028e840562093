using System.Drawing;
using System.IO;

namespace SysaLix.EVSCore.Camera
{
    public static class Image3DHelper
    {
        /// <summary>
        /// Loads a height image file, such as "part-3D.png", keeping its pixel format. The file
        /// is read into memory, so it is not locked afterwards.
        /// </summary>
        public static Bitmap Load3DImage(string file)
        {
            return new Bitmap(new MemoryStream(File.ReadAllBytes(file)));
        }
    }
}
