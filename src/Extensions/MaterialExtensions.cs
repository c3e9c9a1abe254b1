/*
 * Converts model materials to DDLS Material objects. The layer and geometry overloads reuse the
 * IMaterial conversion and then add language-dependent names, which the interface overload leaves
 * unset. Numeric values are rounded to four decimal places.
 */
using System;
using Landeno.Tgl.Data.Ddls.Extensions;
using Landeno.Tgl.Data.Model.Base;
using Landeno.Tgl.Data.Model.Body.Shape;
using Landeno.Tgl.Data.Model.Measurement;

namespace Landeno.Tgl.Data.Ddls.Extensions
{
  public static class MaterialExtensions
  {
    public static Material ToDdlsMaterial(this LayerMaterial material)
    {
      // The cast selects the IMaterial overload; without it, the call would resolve to this same
      // method and recurse.
      var ddlsMaterial = ToDdlsMaterial((IMaterial)material);
      ddlsMaterial.Name = material.LangDependentInfos.ToDdlsTextList();
      return ddlsMaterial;
    }

    public static Material ToDdlsMaterial(this GeometryMaterial material)
    {
      var ddlsMaterial = ToDdlsMaterial((IMaterial) material);
      ddlsMaterial.Name = material.LangDependentInfos.ToDdlsTextList();
      return ddlsMaterial;
    }

    public static Material ToDdlsMaterial(this IMaterial material)
    {
      // Roughness is the complement of Mirroring, so a Mirroring of 0.25 gives a Roughness of
      // 0.75.
      var ddlsMaterial = new Material
      {
        MaterialType = material.MaterialType.ToMaterialType(),
        Red = Math.Round(material.ColorR, 4),
        Green = Math.Round(material.ColorG, 4),
        Blue = Math.Round(material.ColorB, 4),
        Transmission = Math.Round(material.Transmission, 4),
        Reflection = Math.Round(material.Reflection, 4),
        Roughness = Math.Round(1 - material.Mirroring, 4),
        Ior = Math.Round(material.RefractiveIndex, 4),
        Shininess = Math.Round(material.Shininess, 4)
      };
      return ddlsMaterial;
    }
  }
}
