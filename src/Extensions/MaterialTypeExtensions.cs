/*
 * Translates the model's material type into the DDLS enum value of the same name for Transparent,
 * Metal and Plastic. Any other value throws ArgumentOutOfRangeException, which aborts
 * ToDdlsMaterial.
 */
using System;
using Landeno.Tgl.Data.Model.Base;

namespace Landeno.Tgl.Data.Ddls.Extensions
{
  public static class MaterialTypeExtensions
  {
    public static MaterialType ToMaterialType(this Model.Base.MaterialType materialType)
    {
      switch (materialType)
      {
        case Model.Base.MaterialType.Transparent:
          return MaterialType.Transparent;
        case Model.Base.MaterialType.Metal:
          return MaterialType.Metal;
        case Model.Base.MaterialType.Plastic:
          return MaterialType.Plastic;

        default:
          throw new ArgumentOutOfRangeException(nameof(materialType));
      }
    }
  }
}
