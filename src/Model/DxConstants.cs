namespace Landeno.Tgl.Data.Model
{
    /// <summary>
    /// Fixed sizes, in millimetres.
    /// </summary>
    public static class DxConstants
    {
        public const double RoofLightGlasThickness = 4;

        public const double RoofLightCurbThickness = 50;
    }
}
