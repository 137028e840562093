/*
 * Defines a rectangular region whose constructor sets default geometry and a display name, and
 * tags the type with a fixed JSON serialization identifier.
 */
using SysaLix.EVSCore.AlgorithmTools;
using Newtonsoft.Json;
using SysaLix.PluginCore.Json;
using System.ComponentModel;
using System.Drawing;

namespace SysaLix.EVSCore.GraspRoi
{


    [JsonSerializeFlag("e03c274c-7e6e-4596-8c40-7ebcb2c5d4e7")]
    public class SetRectRoi : RoiData
    {

        /// <summary>
        /// Runs after the base constructor, so these values replace any defaults it sets.
        /// </summary>
        public SetRectRoi() : base()
        {
            // Default region is a 200 by 200 unrotated rectangle with its location at (200, 200).
            this.Location = new PointF(200, 200);
            this.Width = 200;
            this.Height = 200;
            this.Angle = 0;
            this.DisplayName = "矩形";
        }
    }
}
