/*
 * Concrete article kinds, each adding its own materials to the inherited fields.
 * RoofMaterialSystem derives from RoofSystem and so also has MeanSproutFactor, while the others
 * derive from FacadeSystem.
 */
using Landeno.Tgl.Data.Model.Article.Base;
using Landeno.Tgl.Data.Model.Body.Shape;

namespace Landeno.Tgl.Data.Model.Article
{
    public class RoofMaterialSystem : RoofSystem
    {
        public GeometryMaterial Material { get; set; }
    }

    public class FilmSystem : FacadeSystem
    {
        public GeometryMaterial Material { get; set; }
    }

    public class PrismaticGlassSystem : FacadeSystem
    {
        public GeometryMaterial Material { get; set; }
    }

    public class CurtainSystem : FacadeSystem
    {
        public GeometryMaterial InnerMaterial { get; set; }

        public GeometryMaterial OuterMaterial { get; set; }
    }

    /// <summary>
    /// Sizes are in millimetres.
    /// </summary>
    public class LamellarSystem : FacadeSystem
    {
        /// <summary>
        /// Plain doubles, so they are 0 when unset, while the materials stay null until assigned.
        /// </summary>
        public double AxialDistance { get; set; }

        public double HousingElementHeight { get; set; }

        public double LamellarWidth { get; set; }

        public GeometryMaterial TopMaterial { get; set; }

        public GeometryMaterial BottomMaterial { get; set; }
    }
}
