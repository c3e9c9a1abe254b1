namespace Landeno.Tgl.Data.Model.Body.Shape
{
    /// <summary>
    /// Sizes are in millimetres; the steps only apply when the size is adjustable.
    /// </summary>
    public class Geometry
    {
        public double MinX { get; set; }

        public double MaxX { get; set; }

        public double MinY { get; set; }

        public double MaxY { get; set; }

        public double? MaxSurface { get; set; }

        public bool IsAdjustable { get; set; }

        public double StepX { get; set; }

        public double StepY { get; set; }

        public GeometryType GeometryType { get; set; }

        public double Rise { get; set; }
    }

    public enum GeometryType
    {
        Cupola,
        Barrel
    }
}
