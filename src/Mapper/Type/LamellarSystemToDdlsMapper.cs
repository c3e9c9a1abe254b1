/*
 * Maps a lamellar system. The facade base mapping runs first, then the input is checked as a
 * LamellarSystem, and lamellar dimensions and top and bottom materials are written into the
 * Lamellar product type.
 */
using Landeno.Tgl.Data.Converter;
using Landeno.Tgl.Data.Ddls.Extensions;
using Landeno.Tgl.Data.Model.Article;
using Landeno.Tgl.Data.Model.Article.Base;

namespace Landeno.Tgl.Data.Ddls.Mapper.Type
{
    internal class LamellarSystemToDdlsMapper : FacadeSystemToDdlsMapper
    {
        /// <summary>
        /// The cast throws InvalidCastException unless the product type prepared by the base
        /// mapping is a Lamellar.
        /// </summary>
        protected Lamellar DdlsLamellar => (Lamellar) DdlsDaylightSystem.Product.ProductType;

        public override DlsMappingResult Map(DayLightSystem dayLightSystem, DocumentInformation docInfo)
        {
            // Runs before the type check, so the shared state is already filled when a
            // non-lamellar input throws.
            base.Map(dayLightSystem, docInfo);

            var lamellarSystem = dayLightSystem as LamellarSystem;
            if (lamellarSystem == null)
            {
                throw new System.InvalidOperationException("Invalid product type for mapping: LamellarSystem expected");
            }

            MapLamellarInfos(lamellarSystem);
            MapMaterials(lamellarSystem);

            return new DlsMappingResult(DdlsDaylightSystem, Files);
        }

        /// <summary>
        /// Sets a fixed top fix point and a fixed 10 mm thickness. Each other length is read in
        /// millimetres from the source and converted with the same ConvertMmToDxScale call.
        /// </summary>
        protected virtual void MapLamellarInfos(LamellarSystem lamellarSystem)
        {
            DdlsLamellar.FixPoint = FixPoint.Top;
            DdlsLamellar.Thickness = DxConverter.ConvertMmToDxScale(10);
            DdlsLamellar.AxialDistance = DxConverter.ConvertMmToDxScale(lamellarSystem.AxialDistance);
            DdlsLamellar.CladdingHeight = DxConverter.ConvertMmToDxScale(lamellarSystem.HousingElementHeight);
            DdlsLamellar.LamellarWidth = DxConverter.ConvertMmToDxScale(lamellarSystem.LamellarWidth);
            // Uses LamellarWidth as its source value, so the open-package height always equals the
            // converted lamellar width.
            DdlsLamellar.MaxHeightOpenPackage = DxConverter.ConvertMmToDxScale(lamellarSystem.LamellarWidth);
        }

        protected virtual void MapMaterials(LamellarSystem lamellarSystem)
        {
            DdlsLamellar.MaterialTop = lamellarSystem.TopMaterial.ToDdlsMaterial();
            DdlsLamellar.MaterialBottom = lamellarSystem.BottomMaterial.ToDdlsMaterial();
        }
    }
}
