namespace Landeno.Tgl.Data.Converter
{
    public static class DxConverter
    {
        /// <summary>
        /// The exchange schema measures in metres.
        /// </summary>
        public static double ConvertMmToDxScale(double millimetres)
        {
            return millimetres / 1000;
        }
    }
}
