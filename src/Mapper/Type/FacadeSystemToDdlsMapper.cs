using System;
using Landeno.Tgl.Data.Converter;
using Landeno.Tgl.Data.Model.Article.Base;

namespace Landeno.Tgl.Data.Ddls.Mapper.Type
{
  /// <summary>
  /// Maps a FacadeSystem and optional further parameters to the Ddls schema and data classes
  /// </summary>
  internal abstract class FacadeSystemToDdlsMapper : DayLightSystemToDdlsMapper
  {
    /// <summary>
    /// Maps a FacadeSystem and optional further parameters to the Ddls schema and data classes
    /// </summary>
    /// <param name="dayLightSystem">The DayLightSystem instance to map from</param>
    /// <param name="docInfo">The Ddls meta information</param>
    public override DlsMappingResult Map(DayLightSystem dayLightSystem, DocumentInformation docInfo)
    {
      // The base mapping runs before the type check, so a wrong product type still fills the
      // shared state before the exception is thrown.
      base.Map(dayLightSystem, docInfo);

      var facadeSystem = dayLightSystem as FacadeSystem;
      if (facadeSystem == null)
        throw new InvalidOperationException("Invalid product type for mapping: FacadeSystem expected");

      MapFacadeInfos(facadeSystem);
      MapGeometryInfos(facadeSystem);

      return new DlsMappingResult(DdlsDaylightSystem, Files);
    }

    /// <summary>
    /// Map specific facade information to DaylightSystem
    /// </summary>
    /// <param name="facadeSystem">The FacadeSystem instance to map from</param>
    protected virtual void MapFacadeInfos(FacadeSystem facadeSystem)
    {
    }

    /// <summary>
    /// Map the geometry information to DaylightSystem
    /// </summary>
    /// <param name="facadeSystem">The FacadeSystem instance to map from</param>
    protected virtual void MapGeometryInfos(FacadeSystem facadeSystem)
    {
      // Sizes are converted from millimetres to the schema scale. A missing MaxSurface becomes 0.
      DdlsDaylightSystem.Geometry = new Geometry
      {
        GeometryType = new Facade(),
        AzimuthReferenceDirection = 0,
        Size = new Size
        {
          MinX = DxConverter.ConvertMmToDxScale(facadeSystem.Geometry.MinX),
          MaxX = DxConverter.ConvertMmToDxScale(facadeSystem.Geometry.MaxX),
          MinY = DxConverter.ConvertMmToDxScale(facadeSystem.Geometry.MinY),
          MaxY = DxConverter.ConvertMmToDxScale(facadeSystem.Geometry.MaxY),
          MaxSurface = facadeSystem.Geometry.MaxSurface ?? 0
        },
        Scaling = new Scaling
        {
          StepX = facadeSystem.Geometry.IsAdjustable ? DxConverter.ConvertMmToDxScale(facadeSystem.Geometry.StepX) : 0,
          StepY = facadeSystem.Geometry.IsAdjustable ? DxConverter.ConvertMmToDxScale(facadeSystem.Geometry.StepY) : 0
        }
      };
    }
  }
}
