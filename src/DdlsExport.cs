/*
 * Turns a DayLightSystem into DDLS zip bytes, which are either returned in memory or written to a
 * file. Both paths build a DocumentInformation from the author, source and schema version, map the
 * system with DlsMapper, and package the result with DdlsZipReaderWriter.
 */
using System.IO;
using Landeno.Tgl.Data.Ddls.Mapper;
using Landeno.Tgl.Data.Ddls.Schema;
using Landeno.Tgl.Data.Model.Article;
using Landeno.Tgl.Data.Model.Article.Base;
using Landeno.Tgl.Data.Model.Base;

namespace Landeno.Tgl.Data.Ddls
{
  public class DdlsExport
  {
    /// <summary>
    /// Author and Source are public fields that are read at each export, so changing them after
    /// construction affects later exports.
    /// </summary>
    public string Author = string.Empty;
    public string Source = string.Empty;


    public DdlsExport(string author, string source)
    {
      Author = author;
      Source = source;
    }

    public byte[] ExportToMemory(DayLightSystem daylightSystem)
    {
      return GetDdlsZipData(daylightSystem);
    }

    public void ExportToFile(DayLightSystem daylightSystem, string ddlsFilePath)
    {
      var data = GetDdlsZipData(daylightSystem);
      // WriteAllBytes creates the file at the given path, or overwrites it if it already exists.
      System.IO.File.WriteAllBytes(ddlsFilePath, data);
    }

    private byte[] GetDdlsZipData(DayLightSystem daylightSystem)
    {
      var docInfo = CreateDocInfo();
      var mapper = new DlsMapper(docInfo);
      var ddlsZipReaderWriter = new DdlsZipReaderWriter();
      var dlsMapping = mapper.MapToDdls(daylightSystem);
      return ddlsZipReaderWriter.CreateDdlsZip(dlsMapping);
    }

    private DocumentInformation CreateDocInfo()
    {
      return new DocumentInformation
      {
        Author = Author,
        Source = Source,
        SchemaVersion = DaylightSchemaMetaData.SchemaVersion
      };
    }
  }
}
