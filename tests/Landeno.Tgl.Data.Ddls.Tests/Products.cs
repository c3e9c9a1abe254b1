/*
 * Builds product models with fixed defaults for the tests and turns an export back into data.
 * Create fills in the geometry in millimetres and a marketing block holding name, description and
 * code texts, and Text, Material and File build the parts that tests add. ExportEntries runs
 * DdlsExport in memory and unzips each entry into a map from name to bytes. Export and
 * ReadProductData then deserialize ProductData.xml from that map into the schema's DaylightSystem.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Ionic.Zip;
using Landeno.Tgl.Data.Model.Article.Base;
using Landeno.Tgl.Data.Model.Base;
using Landeno.Tgl.Data.Model.Body.Shape;
using Landeno.Tgl.Data.Model.Culture;
using Landeno.Tgl.Data.Model.Marketing;

namespace Landeno.Tgl.Data.Ddls.Tests
{
    /// <summary>
    /// Builds product models for the tests and reads an exported zip back.
    /// </summary>
    internal static class Products
    {
        /// <summary>
        /// The new() constraint lets one helper create any concrete system. Geometry is in
        /// millimetres except MaxSurface, which the export passes unscaled, and the steps apply
        /// because IsAdjustable is true.
        /// </summary>
        public static T Create<T>() where T : DayLightSystem, new()
        {
            // The Name text with its 1033 translation, the Description and the Code are what the
            // export writes as Name, Description and ProductNo.
            return new T
            {
                InternalIdentifier = Guid.NewGuid(),
                Geometry = new Model.Body.Shape.Geometry { MinX = 500, MaxX = 3000, MinY = 250, MaxY = 2000, MaxSurface = 6, IsAdjustable = true, StepX = 10, StepY = 5 },
                MarketingInfo = new MarketingInfo
                {
                    CreatedOn = new DateTime(2026, 1, 2),
                    LastUpdate = new DateTime(2026, 3, 4),
                    LangDependentInfos = new HashSet<TranslatableContent>
                    {
                        Text(TranslationType.Name, "Produkt", (1033, "Product")),
                        Text(TranslationType.Description, "Beschreibung"),
                        Text(TranslationType.Code, "P-1")
                    }
                }
            };
        }

        /// <summary>
        /// The params tuples become Translation entries; when none are given the list is empty and
        /// only the default content remains.
        /// </summary>
        public static TranslatableContent Text(TranslationType type, string content, params (int Lcid, string Content)[] translations)
        {
            return new TranslatableContent
            {
                Type = type,
                Content = content,
                Translations = translations.Select(t => new Translation { Lcid = t.Lcid, Content = t.Content }).ToList()
            };
        }

        /// <summary>
        /// Defaults are colour 0.5 and mirroring 0.25, and the name is the material's only Name
        /// text, which tests read back as Name[0].
        /// </summary>
        public static GeometryMaterial Material(string name, double colorR = 0.5, double mirroring = 0.25)
        {
            return new GeometryMaterial
            {
                MaterialType = Model.Base.MaterialType.Metal,
                ColorR = colorR,
                Mirroring = mirroring,
                LangDependentInfos = { Text(TranslationType.Name, name) }
            };
        }

        /// <summary>
        /// params lets a test write the file's bytes inline.
        /// </summary>
        public static MarketingInfoFile File(string name, FileType fileType, params byte[] content)
        {
            return new MarketingInfoFile { Name = name, FileType = fileType, BinaryData = new BinaryData { Content = content } };
        }

        /// <summary>
        /// Exports the system to memory and returns the zip's entries by name, ProductData.xml
        /// among them.
        /// </summary>
        public static Dictionary<string, byte[]> ExportEntries(DayLightSystem system)
        {
            // Author and Tests become the manufacturer name and the document source.
            var zipData = new DdlsExport("Author", "Tests").ExportToMemory(system);
            using (var zip = ZipFile.Read(new MemoryStream(zipData)))
            {
                // Keys are entry paths with forward slashes, and ToDictionary throws if two
                // entries share a name. Each entry is extracted while the zip is still open inside
                // the using block.
                return zip.Entries.ToDictionary(entry => entry.FileName, entry =>
                {
                    var content = new MemoryStream();
                    entry.Extract(content);
                    return content.ToArray();
                });
            }
        }

        public static DaylightSystem Export(DayLightSystem system)
        {
            // For tests that need only the product data, not the media entries.
            return ReadProductData(ExportEntries(system)["ProductData.xml"]);
        }

        public static DaylightSystem ReadProductData(byte[] productData)
        {
            // XmlSerializer for the schema's root type, reading from the exported bytes.
            return (DaylightSystem)new XmlSerializer(typeof(DaylightSystem)).Deserialize(new MemoryStream(productData));
        }
    }
}
