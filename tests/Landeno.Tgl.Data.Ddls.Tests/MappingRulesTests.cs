/*
 * Checks the conversion rules and failure paths beneath the exports. Extension methods from
 * Ddls.Extensions are called directly for mounting places, texts and materials, while file naming
 * and rejected inputs go through a full export via Products. The expected values give the rules in
 * numbers, such as rounding to four decimal places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landeno.Tgl.Data.Ddls.Extensions;
using Landeno.Tgl.Data.Model.Article;
using Landeno.Tgl.Data.Model.Article.Base;
using Landeno.Tgl.Data.Model.Base;
using Landeno.Tgl.Data.Model.Body;
using Landeno.Tgl.Data.Model.Culture;
using Xunit;

namespace Landeno.Tgl.Data.Ddls.Tests
{
    /// <summary>
    /// The rules and error paths that the exports rest on.
    /// </summary>
    public class MappingRulesTests
    {
        /// <summary>
        /// Inside and Outside are flags, and both together give WallInsideOutside; a roof system
        /// gives RoofOutside even for Inside.
        /// </summary>
        [Theory]
        [InlineData(MountingPlace.Inside, false, MountingType.WallInside)]
        [InlineData(MountingPlace.Outside, false, MountingType.WallOutside)]
        [InlineData(MountingPlace.Inside | MountingPlace.Outside, false, MountingType.WallInsideOutside)]
        [InlineData(MountingPlace.Inside, true, MountingType.RoofOutside)]
        public void MountingTypeFollowsTheFlagsExceptOnRoofs(MountingPlace place, bool roof, MountingType expected)
        {
            // Only the system's kind varies here, so bare instances are passed.
            DayLightSystem system = roof ? new RoofLightSystem() : new FilmSystem();

            Assert.Equal(expected, place.ToMountingType(system));
        }

        [Fact]
        public void NameTextsStartWithTheDefaultLanguageThenTranslationsByLcid()
        {
            // Two kinds of text sit in one set, so the call has to pick the Name entry; the
            // translations are given out of LCID order.
            var infos = new HashSet<TranslatableContent>
            {
                Products.Text(TranslationType.Description, "Beschreibung", (1033, "Description")),
                Products.Text(TranslationType.Name, "Name", (1036, "Nom"), (1031, "Name DE"), (1033, "Name EN"))
            };

            var texts = infos.ToDdlsTextList();

            // The default text gets Lang 0 and comes first, and translations follow in ascending
            // order: 1036, 1031, 1033 becomes 1031, 1033, 1036.
            Assert.Equal(new[] { 0, 1031, 1033, 1036 }, texts.Select(text => text.Lang));
            Assert.Equal(new[] { "Name", "Name DE", "Name EN", "Nom" }, texts.Select(text => text.Content));
            // The set holds no Code text, so asking for that type throws.
            Assert.Throws<InvalidOperationException>(() => infos.ToDdlsTextList(TranslationType.Code));
        }

        [Fact]
        public void MaterialRoughnessIsTheInverseOfMirroringAndValuesAreRounded()
        {
            var material = Products.Material("Metall", colorR: 0.123456, mirroring: 0.33333);

            var ddlsMaterial = material.ToDdlsMaterial();

            // Mirroring 0.33333 gives a roughness of 1 − 0.33333 = 0.66667, rounded to 0.6667; red
            // 0.123456 rounds to 0.1235.
            Assert.Equal(0.6667, ddlsMaterial.Roughness);
            Assert.Equal(0.1235, ddlsMaterial.Red);
            Assert.Equal(MaterialType.Metal, ddlsMaterial.MaterialType);
            Assert.Equal("Metall", ddlsMaterial.Name.Single().Content);
        }

        [Fact]
        public void DuplicateFileNamesGetAnIndexIgnoringCase()
        {
            var system = Products.Create<FilmSystem>();
            system.Material = Products.Material("Folie");
            // a.png and A.png clash when case is ignored, so both get an index in the order they
            // were added, _0 and _1, each keeping its own case; b.png is unique and keeps its
            // name.
            system.MarketingInfo.Files.Add(Products.File("a.png", FileType.ArticleImage, 1));
            system.MarketingInfo.Files.Add(Products.File("A.png", FileType.ArticleImage, 2));
            // A PDF also goes under media/.
            system.MarketingInfo.Files.Add(Products.File("b.png", FileType.ArticlePdf, 3));

            var entries = Products.ExportEntries(system);

            Assert.Equal(new byte[] { 1 }, entries["media/a_0.png"]);
            Assert.Equal(new byte[] { 2 }, entries["media/A_1.png"]);
            Assert.Equal(new byte[] { 3 }, entries["media/b.png"]);
        }

        [Fact]
        public void UnknownProductKindAndRoofGeometryAreRejected()
        {
            // A FacadeSystem subclass that the export doesn't know throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => Products.Export(Products.Create<UnknownSystem>()));

            var roofLight = Products.Create<RoofLightSystem>();
            roofLight.CurbMaterial = Products.Material("Zarge");
            // An undefined geometry value on a roof light that otherwise has its curb material
            // throws NotImplementedException.
            roofLight.Geometry.GeometryType = (Model.Body.Shape.GeometryType)99;
            Assert.Throws<NotImplementedException>(() => Products.Export(roofLight));
        }

        /// <summary>
        /// An empty subclass, so that the export has no branch for its type.
        /// </summary>
        private class UnknownSystem : FacadeSystem
        {
        }
    }
}
