/*
 * Checks the schema classes' own XML helpers. These are Serialize and Deserialize through strings,
 * SaveToFile and LoadFromFile through one temporary file, and out-parameter forms that report
 * failure instead of throwing. Round trips through a base class restore the derived type, and an
 * encoding argument is kept on save and load. The last test checks the gamma conversion pair in
 * MaterialUtilities against fixed values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace Landeno.Tgl.Data.Ddls.Tests
{
    /// <summary>
    /// The schema classes' own XML calls, and the gamma pair.
    /// </summary>
    public class SchemaXmlTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own temporary file,
        /// and Dispose deletes it after the test.
        /// </summary>
        private readonly string _path = Path.GetTempFileName();

        public void Dispose()
        {
            System.IO.File.Delete(_path);
        }

        [Fact]
        public void DocumentInformationRoundTripsThroughStringAndFile()
        {
            var docInfo = new DocumentInformation { Author = "Author", Source = "Source", SchemaVersion = 3 };

            var fromString = DocumentInformation.Deserialize(docInfo.Serialize());
            docInfo.SaveToFile(_path);
            var fromFile = DocumentInformation.LoadFromFile(_path);

            Assert.Equal(("Author", "Source", 3), (fromString.Author, fromString.Source, fromString.SchemaVersion));
            Assert.Equal(("Author", "Source", 3), (fromFile.Author, fromFile.Source, fromFile.SchemaVersion));
            // For text that can't be parsed, the out form returns false, leaves the result null
            // and hands back the exception.
            Assert.False(DocumentInformation.Deserialize("<no xml", out DocumentInformation failed, out Exception exception));
            Assert.Null(failed);
            Assert.NotNull(exception);
        }

        [Fact]
        public void MaterialRoundTripsAsMaterialBase()
        {
            MaterialBase material = new Material { MaterialType = MaterialType.Plastic, Red = 0.25, Ior = 1.5 };

            material.SaveToFile(_path);
            // Loading through MaterialBase gives back a Material, both from the file and from the
            // string.
            var fromFile = Assert.IsType<Material>(MaterialBase.LoadFromFile(_path));
            var fromString = Assert.IsType<Material>(MaterialBase.Deserialize(material.Serialize()));

            Assert.Equal((MaterialType.Plastic, 0.25, 1.5), (fromFile.MaterialType, fromFile.Red, fromFile.Ior));
            Assert.Equal(0.25, fromString.Red);
            // A missing file is reported through the out exception rather than thrown.
            Assert.False(MaterialBase.LoadFromFile(_path + ".missing", out MaterialBase missing, out Exception exception));
            Assert.IsType<FileNotFoundException>(exception);

            // Using Latin1 on both save and load keeps ß intact.
            new Material { Name = new List<Text> { new Text { Content = "Weiß" } } }.SaveToFile(_path, Encoding.Latin1);
            Assert.Equal("Weiß", ((Material)MaterialBase.LoadFromFile(_path, Encoding.Latin1)).Name[0].Content);
        }

        [Fact]
        public void GeometryTypesRoundTripThroughStringAndFile()
        {
            var cupola = CupolaRoof.Deserialize(new CupolaRoof { Rise = 0.3 }.Serialize());
            // Each save overwrites the same file, so each load has to follow its own save.
            new BarrelRoof { Rise = 0.4 }.SaveToFile(_path);
            var barrel = BarrelRoof.LoadFromFile(_path);
            new Facade().SaveToFile(_path);
            var facade = Facade.LoadFromFile(_path);
            GeometryTypeBase baseTyped = new CupolaRoof { Rise = 0.5 };
            // Deserializing through the base type still yields a CupolaRoof.
            var fromBase = GeometryTypeBase.Deserialize(baseTyped.Serialize());

            Assert.Equal(0.3, cupola.Rise);
            Assert.Equal(0.4, barrel.Rise);
            Assert.IsType<Facade>(facade);
            Assert.Equal(0.5, Assert.IsType<CupolaRoof>(fromBase).Rise);
        }

        [Fact]
        public void GammaCorrectionAndItsRemovalAreInverse()
        {
            // 0.001 lies in the linear part of the curve, so 0.001 × 12.92 = 0.01292; the last
            // argument is the number of decimal places compared.
            Assert.Equal(0.01292, MaterialUtilities.AddGammaCorrection(0.001), 10);
            // 0.5 lies in the curved part and maps to about 0.7354, and removing the correction
            // maps 0.5 to about 0.2140.
            Assert.Equal(0.7354, MaterialUtilities.AddGammaCorrection(0.5), 4);
            Assert.Equal(0.2140, MaterialUtilities.RemoveGammaCorrection(0.5), 4);
            // 0.04 lies in the linear part, so removing the correction divides by 12.92.
            Assert.Equal(0.04 / 12.92, MaterialUtilities.RemoveGammaCorrection(0.04), 10);
            // Adding and then removing the correction returns 0.3 to ten places.
            Assert.Equal(0.3, MaterialUtilities.RemoveGammaCorrection(MaterialUtilities.AddGammaCorrection(0.3)), 10);
        }
    }
}
