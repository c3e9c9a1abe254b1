/*
 * Read-only view of a material. GeometryMaterial and LayerMaterial implement it with settable
 * properties, so code holding only the interface can read either kind but cannot change it.
 */
namespace Landeno.Tgl.Data.Model.Base
{
    /// <summary>
    /// Colours and factors range from 0 to 1.
    /// </summary>
    public interface IMaterial
    {
        MaterialType MaterialType { get; }

        double ColorR { get; }

        double ColorG { get; }

        double ColorB { get; }

        double Transmission { get; }

        double Reflection { get; }

        double Mirroring { get; }

        double RefractiveIndex { get; }

        double Shininess { get; }
    }

    public enum MaterialType
    {
        Transparent,
        Metal,
        Plastic
    }
}
