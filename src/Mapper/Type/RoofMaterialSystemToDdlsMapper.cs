/*
 * Maps a roof material system through the facade base mapping rather than the roof mapper. It then
 * checks the input type and writes a fixed thickness and a single material into the RoofMaterial
 * product type.
 */
using Landeno.Tgl.Data.Converter;
using Landeno.Tgl.Data.Ddls.Extensions;
using Landeno.Tgl.Data.Model.Article.Base;

namespace Landeno.Tgl.Data.Ddls.Mapper.Type
{
    internal class RoofMaterialSystemToDdlsMapper : FacadeSystemToDdlsMapper
    {
        /// <summary>
        /// The cast throws InvalidCastException if the product type prepared by the base mapping is
        /// not a RoofMaterial.
        /// </summary>
        protected RoofMaterial DdlsRoofMaterial => (RoofMaterial)DdlsDaylightSystem.Product.ProductType;

        public override DlsMappingResult Map(DayLightSystem dayLightSystem, DocumentInformation docInfo)
        {
            // Runs before the type check, so its side effects remain even when the input is not a
            // RoofMaterialSystem.
            base.Map(dayLightSystem, docInfo);

            var roofMaterialSystem = dayLightSystem as Model.Article.RoofMaterialSystem;
            if (roofMaterialSystem == null)
            {
                throw new System.InvalidOperationException("Invalid product type for mapping: RoofMaterialSystem expected");
            }

            MapMaterialInfos(roofMaterialSystem);
            MapMaterials(roofMaterialSystem);

            return new DlsMappingResult(DdlsDaylightSystem, Files);
        }

        protected virtual void MapMaterialInfos(Model.Article.RoofMaterialSystem roofMaterialSystem)
        {
            // Thickness is fixed at 1 mm, whereas the facade mappers use 10 mm.
            DdlsRoofMaterial.Thickness = DxConverter.ConvertMmToDxScale(1);
        }

        protected virtual void MapMaterials(Model.Article.RoofMaterialSystem roofMaterialSystem)
        {
            DdlsRoofMaterial.Material = roofMaterialSystem.Material.ToDdlsMaterial();
        }
    }
}
