/*
 * Packs a mapping result into an in-memory zip. The zip holds the DaylightSystem serialized as
 * UTF-8 ProductData.xml, plus each collected file stored under its path key.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Landeno.Tgl.Data.Ddls.Mapper;
using Ionic.Zip;

namespace Landeno.Tgl.Data.Ddls
{
  internal class DdlsZipReaderWriter
  {
    public byte[] CreateDdlsZip(DlsMappingResult mappingResult)
    {
      using (var ddlsZipMemoryStream = new MemoryStream())
      {
        using (var zipFile = new ZipFile())
        {
          var serializedProduct = mappingResult.DaylightSystem.Serialize(Encoding.UTF8);
          zipFile.AddEntry("ProductData.xml", serializedProduct, Encoding.UTF8);

          foreach(var filepath in mappingResult.Files.Keys)
            zipFile.AddEntry(filepath, mappingResult.Files[filepath]);

          zipFile.Save(ddlsZipMemoryStream);
          // ToArray runs after Save while the stream is still open, and returns a copy of the
          // whole zip.
          return ddlsZipMemoryStream.ToArray();
        }
      }
    }
  }
}
