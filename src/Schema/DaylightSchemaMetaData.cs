namespace Landeno.Tgl.Data.Ddls.Schema
{
    public static class DaylightSchemaMetaData
    {
        /// <summary>
        /// The version of the exchange schema that the classes in Landeno.Tgl.Data.Ddls describe.
        /// </summary>
        public const int SchemaVersion = 1;
    }
}
