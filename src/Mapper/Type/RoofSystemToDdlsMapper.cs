/*
 * Provides the shared mapping for roof systems. After the general base mapping, it checks the
 * input is a RoofSystem, sets a rounded mean factor, and builds the output geometry. That geometry
 * is bounds and step sizes converted from millimetres plus a shape object chosen by geometry type.
 * Subclasses call this Map first and then add their own product fields.
 */
using System;

using Landeno.Tgl.Data.Converter;
using Landeno.Tgl.Data.Ddls.Extensions;
using Landeno.Tgl.Data.Model.Article;
using Landeno.Tgl.Data.Model.Article.Base;

namespace Landeno.Tgl.Data.Ddls.Mapper.Type
{
    internal abstract class RoofSystemToDdlsMapper : DayLightSystemToDdlsMapper
    {
        /// <summary>
        /// The cast throws InvalidCastException when the prepared product type is not a RoofLight.
        /// This includes any non-roof-light product a subclass might produce.
        /// </summary>
        protected RoofLight DdlsRoofLight => (RoofLight)DdlsDaylightSystem.Product.ProductType;

        public override DlsMappingResult Map(DayLightSystem dayLightSystem, DocumentInformation docInfo)
        {
            base.Map(dayLightSystem, docInfo);

            var roofSystem = dayLightSystem as RoofSystem;
            if (roofSystem == null)
            {
                throw new InvalidOperationException("Invalid product type for mapping: RoofSystem expected");
            }

            MapRoofInfos(roofSystem);
            MapGeometryInfos(roofSystem);

            return new DlsMappingResult(DdlsDaylightSystem, Files);
        }

        protected virtual void MapRoofInfos(RoofSystem roofSystem)
        {
            // Rounds to 4 decimals, for example 1.234567 becomes 1.2346. Math.Round rounds exact
            // midpoints to even by default. A missing value becomes 1.
            DdlsRoofLight.MeanSproutFactor = roofSystem.MeanSproutFactor.HasValue ? Math.Round(roofSystem.MeanSproutFactor.Value, 4) : 1;
        }

        /// <summary>
        /// The basic step must come first. It assigns a new Geometry object, so running it
        /// afterwards would discard the shape set by the type-specific step.
        /// </summary>
        protected virtual void MapGeometryInfos(RoofSystem roofSystem)
        {
            MapBasicGeometryInfos(roofSystem.Geometry);
            MapTypeSpecificGeometryInfos(roofSystem, roofSystem.Geometry);
        }

        protected virtual void MapBasicGeometryInfos(Model.Body.Shape.Geometry roofGeometry)
        {
            // Replaces any Geometry set earlier, including one from the base mapping.
            DdlsDaylightSystem.Geometry = new Geometry
            {
                AzimuthReferenceDirection = DxConverter.ConvertMmToDxScale(0),
                Size = new Size
                {
                    MinX = DxConverter.ConvertMmToDxScale(roofGeometry.MinX),
                    MaxX = DxConverter.ConvertMmToDxScale(roofGeometry.MaxX),
                    MinY = DxConverter.ConvertMmToDxScale(roofGeometry.MinY),
                    MaxY = DxConverter.ConvertMmToDxScale(roofGeometry.MaxY),
                    MaxSurface = roofGeometry.MaxSurface.HasValue ? roofGeometry.MaxSurface.Value : 0
                },
                Scaling = new Scaling
                {
                    StepX = roofGeometry.IsAdjustable ? DxConverter.ConvertMmToDxScale(roofGeometry.StepX) : 0,
                    StepY = roofGeometry.IsAdjustable ? DxConverter.ConvertMmToDxScale(roofGeometry.StepY) : 0
                }
            };
        }

        protected virtual void MapTypeSpecificGeometryInfos(RoofSystem roofSystem, Model.Body.Shape.Geometry roofGeometry)
        {
            // Switches on roofSystem.Geometry but reads Rise from roofGeometry; these are the same
            // object when called from MapGeometryInfos.
            switch (roofSystem.Geometry.GeometryType)
            {
                case Model.Body.Shape.GeometryType.Cupola:
                    DdlsDaylightSystem.Geometry.GeometryType = new CupolaRoof
                    {
                        Rise = DxConverter.ConvertMmToDxScale(roofGeometry.Rise)
                    };
                    break;
                case Model.Body.Shape.GeometryType.Barrel:
                    DdlsDaylightSystem.Geometry.GeometryType = new BarrelRoof()
                    {
                        Rise = DxConverter.ConvertMmToDxScale(roofGeometry.Rise)
                    };
                    break;
                default:
                    // Any geometry type other than cupola or barrel stops the whole mapping with
                    // this exception.
                    throw new NotImplementedException("Mapping for GeometryType not implemented: " + roofSystem.Geometry.GeometryType);
            }
        }
    }
}
