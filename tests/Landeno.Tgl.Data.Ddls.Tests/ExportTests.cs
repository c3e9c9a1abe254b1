/*
 * Exports one product model of each kind through DdlsExport into a zip, then reads back the zip's
 * entries and the deserialized ProductData.xml to check how the model values arrive. Products
 * builds each model with shared defaults in millimetres, and ExportEntries or Export run the
 * export in memory. The asserts show that lengths come out in metres, so 72 mm becomes 0.072, and
 * that texts, materials, media and layers keep their content. The last test writes to a real
 * temporary file instead and reads it back with ZipFile.
 */
using System.IO;
using System.Linq;
using Ionic.Zip;
using Landeno.Tgl.Data.Ddls.Schema;
using Landeno.Tgl.Data.Model.Article;
using Landeno.Tgl.Data.Model.Base;
using Landeno.Tgl.Data.Model.Body;
using Landeno.Tgl.Data.Model.Measurement;
using Xunit;

namespace Landeno.Tgl.Data.Ddls.Tests
{
    /// <summary>
    /// One export a product kind, through DdlsExport and back out of the zip.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// Layers are added in reverse position order, and two marketing files of different types
        /// are added, so the test shows both the sorting by Position and which files the export
        /// keeps.
        /// </summary>
        [Fact]
        public void LamellarExportHoldsProductMediaAndLayersInPositionOrder()
        {
            var system = Products.Create<LamellarSystem>();
            system.MountingPlace = MountingPlace.Outside;
            system.AxialDistance = 72;
            system.HousingElementHeight = 150;
            system.LamellarWidth = 80;
            system.TopMaterial = Products.Material("Oben");
            system.BottomMaterial = Products.Material("Unten");
            // The bytes 1, 2, 3 come back unchanged under media/front.png, and SortNo 2 ends up on
            // the media element.
            var image = Products.File("front.png", FileType.ArticleImage, 1, 2, 3);
            image.SortNo = 2;
            system.MarketingInfo.Files.Add(image);
            // An ArticleOdls marketing file; the entry count of 3 and the single media element
            // below show it is written neither as a zip entry nor as media.
            system.MarketingInfo.Files.Add(Products.File("extra.odls", FileType.ArticleOdls, 7));
            // Position 2 is added first; LayerGap 12 mm is expected back as 0.012 m, and the layer
            // material's Name text as the glass material's name.
            system.Layers.Add(new Model.Measurement.Layer
            {
                Position = 2,
                LayerGap = 12,
                Material = new LayerMaterial { LangDependentInfos = { Products.Text(Model.Culture.TranslationType.Name, "Glas") } }
            });
            // Position 1 carries measurement data, whose bytes are written at the zip root under
            // the data's Name, layer.odls.
            system.Layers.Add(new Model.Measurement.Layer
            {
                Position = 1,
                MeasurementData = new MeasurementData { Name = "layer.odls", BinaryData = new BinaryData { Content = new byte[] { 9, 9 } } }
            });

            var entries = Products.ExportEntries(system);
            var ddls = Products.ReadProductData(entries["ProductData.xml"]);

            Assert.Equal(new byte[] { 1, 2, 3 }, entries["media/front.png"]);
            Assert.Equal(new byte[] { 9, 9 }, entries["layer.odls"]);
            // Three entries: ProductData.xml, the image and the layer data.
            Assert.Equal(3, entries.Count);
            Assert.Equal(DaylightSchemaMetaData.SchemaVersion, ddls.DocumentInformation.SchemaVersion);
            // Source and the manufacturer name are the two strings that Products.ExportEntries
            // passes to DdlsExport.
            Assert.Equal("Tests", ddls.DocumentInformation.Source);
            Assert.Equal("Author", ddls.Manufacturer.ManufName);
            Assert.Equal(system.InternalIdentifier.ToString(), ddls.Product.ProductGuid);
            // The default text comes first, then its 1033 translation.
            Assert.Equal(new[] { "Produkt", "Product" }, ddls.Product.Name.Select(text => text.Content));
            Assert.Equal("Beschreibung", ddls.Product.Description.Single().Content);
            // The Code text becomes the product number.
            Assert.Equal("P-1", ddls.Product.ProductNo.Single().Content);
            // Outside on a product that isn't a roof maps to WallOutside.
            Assert.Equal(MountingType.WallOutside, ddls.Product.MountingType);
            var media = Assert.Single(ddls.Product.Media);
            // Path.Combine gives the platform's separator here, while the zip entry key above uses
            // a forward slash.
            Assert.Equal(Path.Combine("media", "front.png"), media.Path);
            Assert.Equal((2, FileContent.ArticleImage), (media.SortNo, media.FileContent));

            var lamellar = Assert.IsType<Lamellar>(ddls.Product.ProductType);
            // Sorted by Position, although the layers were added as 2 then 1.
            Assert.Equal(new[] { 1, 2 }, lamellar.Layers.Select(layer => layer.Position));
            Assert.Equal(FileContent.ArticleOdls, lamellar.Layers[0].MeasuredData.FileContent);
            // Index 1 is the Position 2 layer after sorting, so 12 mm becomes 0.012.
            Assert.Equal(0.012, lamellar.Layers[1].LayerGap);
            Assert.Equal("Glas", lamellar.Layers[1].GlasMaterial.Name[0].Content);
            Assert.Equal(FixPoint.Top, lamellar.FixPoint);
            // Thickness is never set on the model; 0.01 is the value the export writes for this
            // product kind.
            Assert.Equal(0.01, lamellar.Thickness);
            Assert.Equal(0.072, lamellar.AxialDistance);
            Assert.Equal(0.15, lamellar.CladdingHeight);
            Assert.Equal(0.08, lamellar.LamellarWidth);
            Assert.Equal("Oben", lamellar.MaterialTop.Name[0].Content);
            Assert.Equal("Unten", lamellar.MaterialBottom.Name[0].Content);

            Assert.IsType<Facade>(ddls.Geometry.GeometryType);
            // Geometry from Products.Create: 500 and 3000 mm become 0.5 and 3 m, and 250 and 2000
            // mm become 0.25 and 2 m, while MaxSurface 6 is passed as it stands.
            Assert.Equal((0.5, 3, 0.25, 2, 6), (ddls.Geometry.Size.MinX, ddls.Geometry.Size.MaxX, ddls.Geometry.Size.MinY, ddls.Geometry.Size.MaxY, ddls.Geometry.Size.MaxSurface));
            // Steps of 10 and 5 mm become 0.01 and 0.005 because Create marks the geometry as
            // adjustable.
            Assert.Equal((0.01, 0.005), (ddls.Geometry.Scaling.StepX, ddls.Geometry.Scaling.StepY));
        }

        [Fact]
        public void CurtainExportHoldsBothSidesAndNoStepsWhenNotAdjustable()
        {
            var system = Products.Create<CurtainSystem>();
            system.InnerMaterial = Products.Material("Innen");
            system.OuterMaterial = Products.Material("Außen");
            // A geometry that isn't adjustable drops both steps to 0, and the null MaxSurface on
            // the next line is written as 0.
            system.Geometry.IsAdjustable = false;
            system.Geometry.MaxSurface = null;

            var ddls = Products.Export(system);

            var curtain = Assert.IsType<Curtain>(ddls.Product.ProductType);
            Assert.Equal(0.01, curtain.Thickness);
            Assert.Equal("Innen", curtain.MaterialInside.Name[0].Content);
            Assert.Equal("Außen", curtain.MaterialOutside.Name[0].Content);
            Assert.Equal((0, 0), (ddls.Geometry.Scaling.StepX, ddls.Geometry.Scaling.StepY));
            Assert.Equal(0, ddls.Geometry.Size.MaxSurface);
        }

        [Fact]
        public void FilmExportHoldsThicknessAndMaterial()
        {
            var system = Products.Create<FilmSystem>();
            system.Material = Products.Material("Folie");

            // Film expects a thickness of 0.001, against 0.01 for curtains and prismatic glass;
            // none of them sets a thickness on the model.
            var film = Assert.IsType<Film>(Products.Export(system).Product.ProductType);

            Assert.Equal(0.001, film.Thickness);
            Assert.Equal("Folie", film.Material.Name[0].Content);
        }

        [Fact]
        public void PrismaticGlassExportHoldsThicknessAndMaterial()
        {
            var system = Products.Create<PrismaticGlassSystem>();
            system.Material = Products.Material("Prismenglas");

            var glass = Assert.IsType<PrismaticGlass>(Products.Export(system).Product.ProductType);

            Assert.Equal(0.01, glass.Thickness);
            Assert.Equal("Prismenglas", glass.Material.Name[0].Content);
        }

        [Fact]
        public void RoofMaterialExportHoldsThicknessAndMaterial()
        {
            var system = Products.Create<RoofMaterialSystem>();
            // Inside on a roof material is still exported as RoofOutside, while its geometry stays
            // a Facade.
            system.MountingPlace = MountingPlace.Inside;
            system.Material = Products.Material("Dachbahn");

            var ddls = Products.Export(system);

            var roofMaterial = Assert.IsType<RoofMaterial>(ddls.Product.ProductType);
            Assert.Equal(0.001, roofMaterial.Thickness);
            Assert.Equal("Dachbahn", roofMaterial.Material.Name[0].Content);
            Assert.Equal(MountingType.RoofOutside, ddls.Product.MountingType);
            Assert.IsType<Facade>(ddls.Geometry.GeometryType);
        }

        /// <summary>
        /// Cupola row: a sprout factor of 0.987654 is rounded to four places, giving 0.9877, and a
        /// tilt of 5 is kept. Barrel row: a null sprout factor becomes 1 and a null tilt becomes 0.
        /// </summary>
        [Theory]
        [InlineData(Model.Body.Shape.GeometryType.Cupola, typeof(CupolaRoof), 0.987654, 0.9877, 5.0, 5)]
        [InlineData(Model.Body.Shape.GeometryType.Barrel, typeof(BarrelRoof), null, 1, null, 0)]
        public void RoofLightExportHoldsRoofGeometryAndCurb(Model.Body.Shape.GeometryType geometryType, System.Type expectedType,
            double? meanSproutFactor, double expectedSproutFactor, double? curbTiltAngle, double expectedTiltAngle)
        {
            var system = Products.Create<RoofLightSystem>();
            system.MountingPlace = MountingPlace.Inside;
            system.Geometry.GeometryType = geometryType;
            // A rise of 300 mm and a curb height of 120 mm come back as 0.3 and 0.12 m.
            system.Geometry.Rise = 300;
            system.MeanSproutFactor = meanSproutFactor;
            system.CurbAttachHeight = 120;
            system.CurbTiltAngle = curbTiltAngle;
            system.CurbMaterial = Products.Material("Zarge");

            var ddls = Products.Export(system);

            Assert.Equal(MountingType.RoofOutside, ddls.Product.MountingType);
            Assert.IsType(expectedType, ddls.Geometry.GeometryType);
            // dynamic reads Rise from whichever roof type the row produced, since the concrete
            // type differs between rows.
            Assert.Equal(0.3, ((dynamic)ddls.Geometry.GeometryType).Rise);
            Assert.Equal((0.5, 3, 6), (ddls.Geometry.Size.MinX, ddls.Geometry.Size.MaxX, ddls.Geometry.Size.MaxSurface));
            var roofLight = Assert.IsType<RoofLight>(ddls.Product.ProductType);
            Assert.Equal(expectedSproutFactor, roofLight.MeanSproutFactor);
            Assert.Equal(expectedTiltAngle, roofLight.CurbTiltAngle);
            // Both thicknesses come from DxConstants in millimetres and are divided by 1000.
            Assert.Equal(Model.DxConstants.RoofLightGlasThickness / 1000, roofLight.Thickness);
            Assert.Equal(Model.DxConstants.RoofLightCurbThickness / 1000, roofLight.CurbThickness);
            Assert.Equal(0.12, roofLight.CurbAttachHeight);
            Assert.Equal("Zarge", roofLight.CurbMaterial.Name[0].Content);
        }

        [Fact]
        public void ExportToFileOverwritesThePathWithAReadableZip()
        {
            var path = Path.GetTempFileName();
            // Text that isn't a zip, so reading the file afterwards only succeeds if the export
            // replaced it.
            System.IO.File.WriteAllText(path, "old content");
            var system = Products.Create<FilmSystem>();
            system.Material = Products.Material("Folie");
            try
            {
                new DdlsExport("Author", "Tests").ExportToFile(system, path);

                using (var zip = ZipFile.Read(path))
                {
                    var productData = new MemoryStream();
                    zip["ProductData.xml"].Extract(productData);
                    Assert.IsType<Film>(Products.ReadProductData(productData.ToArray()).Product.ProductType);
                }
            }
            finally
            {
                // Deletes the temporary file even when an assert fails.
                System.IO.File.Delete(path);
            }
        }
    }
}
