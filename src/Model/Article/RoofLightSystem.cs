/*
 * Roof light article with a curb: attach height, a tilt angle that is null when not given, and the
 * curb material.
 */
using Landeno.Tgl.Data.Model.Article.Base;
using Landeno.Tgl.Data.Model.Body.Shape;

namespace Landeno.Tgl.Data.Model.Article
{
    public class RoofLightSystem : RoofSystem
    {
        /// <summary>
        /// In millimetres.
        /// </summary>
        public double CurbAttachHeight { get; set; }

        public double? CurbTiltAngle { get; set; }

        public GeometryMaterial CurbMaterial { get; set; }
    }
}
