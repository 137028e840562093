using SysaLix.EVSLib.Project;
using System.Collections.Generic;
using System.Drawing;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// Setup of one virtual camera, stored as VirtualCameras/&lt;name&gt;.json in the program folder
    /// (the name is the id without "Virtual"): its sub-cameras with their configs, and how their
    /// images are stitched. Lives in the VirtualCamera plug-in, which 005 references.
    /// </summary>
    public class VirtualCameraInfo
    {
        /// <summary>
        /// The virtual camera's id
        /// </summary>
        public string SN { get; set; }

        /// <summary>
        /// The sub-cameras, one image flow each (camera and camera configs)
        /// </summary>
        public List<ImageProcessFlowConfig> Cameras { get; set; } = new List<ImageProcessFlowConfig>();

        /// <summary>
        /// Millimetres per pixel of the stitched image
        /// </summary>
        public float PhyPerPix { get; set; }

        /// <summary>
        /// Per sub-camera: its exposure as a ratio of the first sub-camera's
        /// </summary>
        public float[] ExposureRatio { get; set; }

        /// <summary>
        /// Per sub-camera: its calibration string for stitching; none stacks the images
        /// </summary>
        public string[] CalibrationString { get; set; }

        /// <summary>
        /// Shift (mm) of the stitched image's origin and the extra canvas size (pixels)
        /// </summary>
        public RectangleF RectF { get; set; }
    }
}
