/*
 * Maps a roof light system on top of the roof mapping. The base roof mapper runs first and sets
 * the mean factor and geometry. The roof-light glass and curb dimensions, tilt angle and curb
 * material are then written into the RoofLight product type exposed by that base class.
 */
using Landeno.Tgl.Data.Converter;
using Landeno.Tgl.Data.Ddls.Extensions;
using Landeno.Tgl.Data.Model;
using Landeno.Tgl.Data.Model.Article;
using Landeno.Tgl.Data.Model.Article.Base;

namespace Landeno.Tgl.Data.Ddls.Mapper.Type
{
    internal class RoofLightSystemToDdlsMapper : RoofSystemToDdlsMapper
    {
        public override DlsMappingResult Map(DayLightSystem dayLightSystem, DocumentInformation docInfo)
        {
            // Also runs the roof-system type check and geometry mapping, so a geometry type
            // without a case there throws NotImplementedException before this mapper's own steps
            // run.
            base.Map(dayLightSystem, docInfo);

            var roofLightSystem = dayLightSystem as RoofLightSystem;
            if (roofLightSystem == null)
            {
                throw new System.InvalidOperationException("Invalid product type for mapping: RoofLightSystem expected");
            }

            MapRoofLightInfos(roofLightSystem);
            MapMaterials(roofLightSystem);

            return new DlsMappingResult(DdlsDaylightSystem, Files);
        }

        protected virtual void MapRoofLightInfos(RoofLightSystem roofLightSystem)
        {
            // Glass and curb thickness come from fixed constants; only the curb attach height is
            // read from the source system.
            DdlsRoofLight.Thickness = DxConverter.ConvertMmToDxScale(DxConstants.RoofLightGlasThickness);
            DdlsRoofLight.CurbThickness = DxConverter.ConvertMmToDxScale(DxConstants.RoofLightCurbThickness);
            DdlsRoofLight.CurbAttachHeight = DxConverter.ConvertMmToDxScale(roofLightSystem.CurbAttachHeight);
            // A missing tilt angle becomes 0.
            DdlsRoofLight.CurbTiltAngle = roofLightSystem.CurbTiltAngle.HasValue ? roofLightSystem.CurbTiltAngle.Value : 0;
        }

        protected virtual void MapMaterials(RoofLightSystem roofLightSystem)
        {
            DdlsRoofLight.CurbMaterial = roofLightSystem.CurbMaterial.ToDdlsMaterial();
        }
    }
}
