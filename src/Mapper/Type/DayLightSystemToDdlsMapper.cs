using System.Collections.Generic;
using System.IO;
using System.Linq;
using Landeno.Tgl.Data.Converter;
using Landeno.Tgl.Data.Ddls.Extensions;
using Landeno.Tgl.Data.Model.Article.Base;
using Landeno.Tgl.Data.Model.Base;
using Landeno.Tgl.Data.Model.Body;
using Landeno.Tgl.Data.Model.Culture;
using Landeno.Tgl.Data.Model.Measurement;

namespace Landeno.Tgl.Data.Ddls.Mapper.Type
{
  /// <summary>
  /// Maps a DayLightSystem and optional further parameters to the Ddls schema and data classes
  /// </summary>
  internal abstract class DayLightSystemToDdlsMapper
  {
    /// <summary>
    /// The folder in the output where the media files will be copied into.
    /// Any changes here must be paired with corresponding changes to the paths in file objects.
    /// </summary>
    public const string MediaFileFolder = "media";

    /// <summary>
    /// The folder in the output where the odls files will be copied into.
    /// Any changes here must be paired with corresponding changes to the paths in file objects.
    /// </summary>
    public const string OdlsFileFolder = "\\";

    /// <summary>
    /// The mapped DaylightSystem object to append all further mappings
    /// </summary>
    protected DaylightSystem DdlsDaylightSystem;

    /// <summary>
    /// The collection of files to copy to the output
    /// </summary>
    protected Dictionary<string, byte[]> Files;

    /// <summary>
    /// Create a new instance
    /// </summary>
    protected DayLightSystemToDdlsMapper()
    {
      // Subclasses add to these same instances after base.Map returns, so they must not be
      // replaced.
      DdlsDaylightSystem = new DaylightSystem();
      Files = new Dictionary<string, byte[]>();
    }

    /// <summary>
    /// Map to Ddls upwards the hierarchy, in order of the DayLightSystem (Manufacturer, Product, Layer etc.)
    /// </summary>
    /// <param name="dayLightSystem">The DayLightSystem instance to map from</param>
    /// <param name="docInfo">The Ddls meta information</param>
    /// <returns>The mapped Ddls DaylightSystem instance</returns>
    public virtual DlsMappingResult Map(DayLightSystem dayLightSystem, DocumentInformation docInfo)
    {
      // The order matters: the product has to exist before media and layers are appended to it,
      // and names have to be unique before paths are built from them.
      MapDocumentInformation(docInfo);
      MapManufInformation(docInfo);
      MapBaseProductData(dayLightSystem);
      // Deduplication renames the model's files in place, so the caller's objects change.
      EnsureUniqueFileNames(dayLightSystem.MarketingInfo.Files);
      EnsureUniqueFileNames(dayLightSystem.Layers
        .Where(layer => layer.IsOdlsLayer)
        .Select(layer => layer.MeasurementData));
      MapMarketingFiles(dayLightSystem);
      MapLayer(dayLightSystem);
      return new DlsMappingResult(DdlsDaylightSystem,Files);
    }

    /// <summary>
    /// Map document infromation to DaylightSystem
    /// </summary>
    /// <param name="docInfo">The Ddls meta information</param>
    protected virtual void MapDocumentInformation(DocumentInformation docInfo)
    {
      DdlsDaylightSystem.DocumentInformation = docInfo;
    }

    /// <summary>
    /// Map manufacturer infromation to DaylightSystem
    /// </summary>
    /// <param name="docInfo">The Ddls meta information</param>
    protected virtual void MapManufInformation(DocumentInformation docInfo)
    {
      DdlsDaylightSystem.Manufacturer = new Manufacturer
      {
        ManufName = docInfo.Author
      };
    }

    /// <summary>
    /// Map base product information to DaylightSystem
    /// </summary>
    /// <param name="dayLightSystem">The DayLightSystem instance to map from</param>
    protected virtual void MapBaseProductData(DayLightSystem dayLightSystem)
    {
      var ddlsProduct = new Product
      {
        ProductGuid = dayLightSystem.InternalIdentifier.ToString(),
        Created = dayLightSystem.MarketingInfo.CreatedOn,
        LastUpdate = dayLightSystem.MarketingInfo.LastUpdate,
        Name = dayLightSystem.MarketingInfo.LangDependentInfos.ToDdlsTextList(),
        Description = dayLightSystem.MarketingInfo.LangDependentInfos.ToDdlsTextList(TranslationType.Description),
        ProductNo = dayLightSystem.MarketingInfo.LangDependentInfos.ToDdlsTextList(TranslationType.Code),
        MountingType = dayLightSystem.MountingPlace.ToMountingType(dayLightSystem),
        Media = new List<File>(),
        ProductType = dayLightSystem.ToProductTypeInstance()
      };
      DdlsDaylightSystem.Product = ddlsProduct;
    }

    /// <summary>
    /// Map marketing files (images etc.) to DaylightSystem
    /// </summary>
    /// <param name="dayLightSystem">The DayLightSystem instance to map from</param>
    protected virtual void MapMarketingFiles(DayLightSystem dayLightSystem)
    {
      // Odls files are left out here, because they are written by the odls layer mapping instead.
      var media = dayLightSystem.MarketingInfo.Files
        .Where(file => file.FileType != FileType.ArticleOdls)
        .Select(MapMarketingFile)
        .ToList();
      DdlsDaylightSystem.Product.Media.AddRange(media);
    }
    /// <summary>
    /// Map a single marketing file to DaylightSystem
    /// </summary>
    /// <param name="file">The marketingInfo file (image, pdf etc.)</param>
    protected File MapMarketingFile(Model.Marketing.MarketingInfoFile file)
    {
      // save file to media folder for the output
      string path = Path.Combine(MediaFileFolder, file.Name);
      // Dictionary.Add throws on a duplicate path, which is why names are made unique first.
      Files.Add(path, file.BinaryData.Content);

      var ddlsFile = new File
      {
        Path = path,
        SortNo = file.SortNo,
        MetaData = new List<KeyValuePair>(),
        FileContent = file.FileType.ToFileContent()
      };
      return ddlsFile;
    }

    /// <summary>
    /// Map layers to DaylightSystem
    /// </summary>
    /// <param name="dayLightSystem">The DayLightSystem instance to map from</param>
    protected virtual void MapLayer(DayLightSystem dayLightSystem)
    {
      var odlsLayers = dayLightSystem.Layers
        .Where(layer => layer.IsOdlsLayer)
        .Select(MapOdlsLayer)
        .ToList();
      var materialLayers = dayLightSystem.Layers
        .Where(layer => layer.IsMaterialLayer)
        .Select(MapMaterialLayer)
        .ToList();
      // Union drops duplicates by reference only, so every mapped layer is kept; the result is
      // then sorted by position.
      var ddlsLayers = odlsLayers.Union(materialLayers).OrderBy(layer => layer.Position);
      DdlsDaylightSystem.Product.ProductType.Layers.AddRange(ddlsLayers);
    }

    /// <summary>
    /// Map a single odls layer to DaylightSystem
    /// </summary>
    /// <param name="odlsLayer">The odlsLayer to export to ddls</param>
    protected Layer MapOdlsLayer(Model.Measurement.Layer odlsLayer)
    {
      // save odls in odls folder
      string path = Path.Combine(OdlsFileFolder, odlsLayer.DefaultName);
      Files.Add(path, odlsLayer.MeasurementData.BinaryData.Content);

      var ddlsLayer = new Layer
      {
        Position = odlsLayer.Position,
        LayerGap = DxConverter.ConvertMmToDxScale(odlsLayer.LayerGap),
        MeasuredData = new File
        {
          FileContent = FileContent.ArticleOdls,
          Path = path,
          SortNo = odlsLayer.Position
        }
      };
      return ddlsLayer;
    }

    /// <summary>
    /// Map a single non-odls material layer to DaylightSystem
    /// </summary>
    /// <param name="layer">the layer to be mapped</param>
    private Layer MapMaterialLayer(Model.Measurement.Layer layer)
    {
      var ddlsLayer = new Layer
      {
        Position = layer.Position,
        LayerGap = DxConverter.ConvertMmToDxScale(layer.LayerGap),
        GlasMaterial = layer.Material.ToDdlsMaterial()
      };
      return ddlsLayer;
    }


    /// <summary>
    /// Renames files whose names clash, ignoring case, by appending an index. For example, two
    /// files named "a.png" become "a_0.png" and "a_1.png". The index restarts for each file, and
    /// the check covers the names already changed in the list.
    /// </summary>
    protected void EnsureUniqueFileNames(IEnumerable<IFile> files)
    {
      var fileList = files.ToList();
      var duplicatedFiles = fileList.Where(file => fileList
        .Any(otherFile => file.Name.ToLower() == otherFile.Name.ToLower() && file != otherFile)).ToList();
      foreach (var file in duplicatedFiles)
      {
        int index = 0;
        string newFileName;
        do
        {
          var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(file.Name);
          var extension = Path.GetExtension(file.Name);
          newFileName = $"{fileNameWithoutExtension}_{index++}{extension}";
        } while (fileList.Any(otherFile => otherFile.Name.ToLower() == newFileName.ToLower()));

        // The renamed file is seen by later checks, because fileList holds the same objects.
        file.Name = newFileName;
      }
    }
  }
}
