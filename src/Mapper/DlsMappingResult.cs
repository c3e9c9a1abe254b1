/*
 * Pairs a mapped daylight system with its accompanying files, each held as a byte array under a
 * string key.
 */
using System.Collections.Generic;

namespace Landeno.Tgl.Data.Ddls.Mapper
{
    internal class DlsMappingResult
    {
        public DaylightSystem DaylightSystem { get; set; }

        public Dictionary<string, byte[]> Files { get; set; }

        public DlsMappingResult(DaylightSystem daylightSystem, Dictionary<string, byte[]> files)
        {
            DaylightSystem = daylightSystem;
            Files = files;
        }
    }
}
