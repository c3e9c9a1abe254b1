// Stand-in for the Landeno communication framework and its server, in one process.
namespace Landeno.Communication.Net
{
    public static class FlagTypes
    {
        /// <summary>
        /// A client connected with this flag accepts every flag.
        /// </summary>
        public const string All = "All";

        public const string AcceptFacadeElement = "AcceptFacadeElement";
    }

    public static class MessageTypes
    {
        public const string FeatureRequestAny = "FeatureRequestAny";

        public const string FacadeElementData = "FacadeElementData";
    }
}
