/*
 * Maps a prismatic glass system. The facade base mapping fills the shared state, the input is then
 * checked as a PrismaticGlassSystem, and a fixed thickness and a single material are written into
 * the PrismaticGlass product type.
 */
using Landeno.Tgl.Data.Converter;
using Landeno.Tgl.Data.Ddls.Extensions;
using Landeno.Tgl.Data.Model.Article.Base;

namespace Landeno.Tgl.Data.Ddls.Mapper.Type
{
    internal class PrismaticGlassSystemToDdlsMapper : FacadeSystemToDdlsMapper
    {
        /// <summary>
        /// The cast throws InvalidCastException if the base mapping prepared a product type other
        /// than PrismaticGlass.
        /// </summary>
        protected PrismaticGlass DdlsGlass => (PrismaticGlass)DdlsDaylightSystem.Product.ProductType;

        public override DlsMappingResult Map(DayLightSystem dayLightSystem, DocumentInformation docInfo)
        {
            base.Map(dayLightSystem, docInfo);

            // Checked after base.Map, so a wrong input type has already run the base mapping when
            // this throws.
            var glassSystem = dayLightSystem as Model.Article.PrismaticGlassSystem;
            if (glassSystem == null)
            {
                throw new System.InvalidOperationException("Invalid product type for mapping: PrismaticGlassSystem expected");
            }

            MapGlassInfos(glassSystem);
            MapMaterials(glassSystem);

            return new DlsMappingResult(DdlsDaylightSystem, Files);
        }

        protected virtual void MapGlassInfos(Model.Article.PrismaticGlassSystem glassSystem)
        {
            // Thickness is a constant 10 mm; no value is read from glassSystem.
            DdlsGlass.Thickness = DxConverter.ConvertMmToDxScale(10);
        }

        protected virtual void MapMaterials(Model.Article.PrismaticGlassSystem glassSystem)
        {
            DdlsGlass.Material = glassSystem.Material.ToDdlsMaterial();
        }
    }
}
