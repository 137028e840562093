/*
 * Computes the next zoom from a wheel delta in geometric steps, clamped to MinScale..MaxScale.
 */
using SysaLix.EasyCanvas.WindowsForms.Exts;
using System;

namespace SysaLix.EasyCanvas.WindowsForms
{
    /// <summary>Each wheel detent multiplies the scale by Factor, within MinScale..MaxScale.</summary>
    public class DefaultScaleLevel : IScaleLevel
    {
        public float Factor { get; set; } = 1.25f;

        public float MinScale { get; set; } = 0.01f;

        public float MaxScale { get; set; } = 64f;

        public float GetNextScale(float scale, int delta)
        {
            // One detent is 120; scale 1 with a delta of 240 gives 1.25^2 = 1.5625.
            float next = scale * (float)Math.Pow(Factor, delta / 120.0);
            return Math.Max(MinScale, Math.Min(MaxScale, next));
        }
    }
}
