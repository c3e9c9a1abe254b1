using System;
using Landeno.Tgl.Data.Converter;
using Landeno.Tgl.Data.Ddls.Extensions;
using Landeno.Tgl.Data.Model.Article;
using Landeno.Tgl.Data.Model.Article.Base;

namespace Landeno.Tgl.Data.Ddls.Mapper.Type
{
  /// <summary>
  /// Maps a FilmSystem and optional further parameters to the Ddls schema and data classes
  /// </summary>
  internal class FilmSystemToDdlsMapper : FacadeSystemToDdlsMapper
  {
    /// <summary>
    /// The cast throws if the product type created by the base mapping is not a film.
    /// </summary>
    protected Film DdlsFilm => (Film) DdlsDaylightSystem.Product.ProductType;

    /// <summary>
    /// Maps a FilmSystem and optional further parameters to the Ddls schema and data classes
    /// </summary>
    /// <param name="dayLightSystem">The DayLightSystem instance to map from</param>
    /// <param name="docInfo">The Ddls meta information</param>
    public override DlsMappingResult Map(DayLightSystem dayLightSystem, DocumentInformation docInfo)
    {
      // The facade geometry mapping runs first; only then is the product checked to be a
      // FilmSystem.
      base.Map(dayLightSystem, docInfo);

      var filmSystem = dayLightSystem as FilmSystem;
      if (filmSystem == null)
        throw new InvalidOperationException("Invalid product type for mapping: LamellarSystem expected");

      MapFilmInfos(filmSystem);
      MapMaterials(filmSystem);

      return new DlsMappingResult(DdlsDaylightSystem, Files);
    }

    /// <summary>
    /// Map specific FilmSystem information to DaylightSystem
    /// </summary>
    /// <param name="filmSystem">The FilmSystem instance to map from</param>
    protected virtual void MapFilmInfos(FilmSystem filmSystem)
    {
      // The thickness is always 1 mm, whatever the film system holds.
      DdlsFilm.Thickness = DxConverter.ConvertMmToDxScale(1); // Constant, because its currently hardcoded
    }

    /// <summary>
    /// Map the film material to DaylightSystem
    /// </summary>
    /// <param name="filmSystem">The FilmSystem instance to map from</param>
    protected virtual void MapMaterials(FilmSystem filmSystem)
    {
      DdlsFilm.Material = filmSystem.Material.ToDdlsMaterial();
    }
  }
}
