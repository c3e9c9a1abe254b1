/*
 * Picks the product-type instance matching the runtime type of a daylight system: one type test
 * per known system, and the first test that matches decides. A system that matches none of them
 * throws InvalidOperationException. If one of these system types derives from another, the earlier
 * check wins, so the order of the tests matters.
 */
using Landeno.Tgl.Data.Model.Article;
using Landeno.Tgl.Data.Model.Article.Base;

namespace Landeno.Tgl.Data.Ddls.Extensions
{
    public static class DayLightSystemExtensions
    {
        public static ProductBase ToProductTypeInstance(this DayLightSystem dayLightSystem)
        {
            if (dayLightSystem is Model.Article.RoofMaterialSystem)
            {
                return new RoofMaterial();
            }
            if (dayLightSystem is RoofSystem)
            {
                return new RoofLight();
            }
            if (dayLightSystem is LamellarSystem)
            {
                return new Lamellar();
            }
            if (dayLightSystem is FilmSystem)
            {
                return new Film();
            }
            if (dayLightSystem is Model.Article.CurtainSystem)
            {
                return new Curtain();
            }
            if (dayLightSystem is Model.Article.PrismaticGlassSystem)
            {
                return new PrismaticGlass();
            }
            // Reached only when no type check matched, including when dayLightSystem is null,
            // because the is tests are all false for null.
            throw new System.InvalidOperationException("Unknown product type");
        }

    }
}
