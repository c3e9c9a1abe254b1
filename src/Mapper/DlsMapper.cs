/*
 * Dispatches a daylight system to a mapper chosen by its runtime type and runs that mapper with
 * the document information given at construction. Each call builds a fresh mapper, so the working
 * state a mapper builds up during one mapping is never carried into the next call.
 */
using Landeno.Tgl.Data.Ddls.Mapper.Type;
using Landeno.Tgl.Data.Model.Article;
using Landeno.Tgl.Data.Model.Article.Base;

namespace Landeno.Tgl.Data.Ddls.Mapper
{
    internal class DlsMapper
    {
        private readonly DocumentInformation _docInfo;

        public DlsMapper(DocumentInformation docInfo)
        {
            _docInfo = docInfo;
        }

        /// <summary>
        /// Any exception from CreateMapper or from the chosen mapper's Map call passes to the
        /// caller unchanged.
        /// </summary>
        internal DlsMappingResult MapToDdls(DayLightSystem dls)
        {
            var mapper = CreateMapper(dls);
            return mapper.Map(dls, _docInfo);
        }

        /// <summary>
        /// The first matching type test wins. RoofLightSystem is the only roof-style type with its
        /// own branch here, so a system that is only a RoofSystem reaches the throw.
        /// RoofLightSystemToDdlsMapper derives from RoofSystemToDdlsMapper, so roof-light mapping
        /// also runs the shared roof steps.
        /// </summary>
        private DayLightSystemToDdlsMapper CreateMapper(DayLightSystem dlsType)
        {         
            if (dlsType is RoofLightSystem)
            {
                return new RoofLightSystemToDdlsMapper();
            }
            if (dlsType is Model.Article.RoofMaterialSystem)
            {
                return new RoofMaterialSystemToDdlsMapper();
            }
            if (dlsType is LamellarSystem)
            {
                return new LamellarSystemToDdlsMapper();
            }
            if (dlsType is Model.Article.CurtainSystem)
            {
                return new CurtainSystemToDdlsMapper();
            }
            if (dlsType is FilmSystem)
            {
                return new FilmSystemToDdlsMapper();
            }
            if (dlsType is Model.Article.PrismaticGlassSystem)
            {
                return new PrismaticGlassSystemToDdlsMapper();
            }
                throw new System.InvalidOperationException("Unknown product type");
        }
    }
}
