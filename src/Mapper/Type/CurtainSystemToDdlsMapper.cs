/*
 * Maps a curtain system in three steps. The facade base mapping runs first and fills the shared
 * DdlsDaylightSystem and Files. The input is then checked as a CurtainSystem, and finally curtain
 * thickness and materials are written into the product type.
 */
using Landeno.Tgl.Data.Converter;
using Landeno.Tgl.Data.Ddls.Extensions;
using Landeno.Tgl.Data.Model.Article.Base;

namespace Landeno.Tgl.Data.Ddls.Mapper.Type
{
    internal class CurtainSystemToDdlsMapper : FacadeSystemToDdlsMapper
    {
        /// <summary>
        /// The cast throws InvalidCastException if the product type prepared by the base mapping is
        /// not a Curtain.
        /// </summary>
        protected Curtain DdlsCurtain => (Curtain) DdlsDaylightSystem.Product.ProductType;

        public override DlsMappingResult Map(DayLightSystem dayLightSystem, DocumentInformation docInfo)
        {
            // The base result is discarded; only its side effects on DdlsDaylightSystem and Files
            // are used in the result built below.
            base.Map(dayLightSystem, docInfo);

            var curtainSystem = dayLightSystem as Model.Article.CurtainSystem;
            // The check comes after base.Map, so a wrong input type still runs the base mapping
            // before throwing.
            if (curtainSystem == null)
            {
                throw new System.InvalidOperationException("Invalid product type for mapping: CurtainSystem expected");
            }

            MapCurtainInfos(curtainSystem);
            MapMaterials(curtainSystem);

            return new DlsMappingResult(DdlsDaylightSystem, Files);
        }

        protected virtual void MapCurtainInfos(Model.Article.CurtainSystem curtainSystem)
        {
            // The thickness is fixed at 10 mm, converted to the target scale, regardless of
            // curtainSystem.
            DdlsCurtain.Thickness = DxConverter.ConvertMmToDxScale(10);
        }

        protected virtual void MapMaterials(Model.Article.CurtainSystem curtainSystem)
        {
            DdlsCurtain.MaterialInside = curtainSystem.InnerMaterial.ToDdlsMaterial();
            DdlsCurtain.MaterialOutside = curtainSystem.OuterMaterial.ToDdlsMaterial();
        }
    }
}
