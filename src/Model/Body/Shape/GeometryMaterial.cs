/*
 * Settable material for article bodies, together with its language-dependent texts. The set starts
 * empty, and because TranslatableContent keeps default reference equality, two entries with equal
 * text both stay in it.
 */
using System.Collections.Generic;
using Landeno.Tgl.Data.Model.Base;
using Landeno.Tgl.Data.Model.Culture;

namespace Landeno.Tgl.Data.Model.Body.Shape
{
    public class GeometryMaterial : IMaterial
    {
        public MaterialType MaterialType { get; set; }
        public double ColorR { get; set; }
        public double ColorG { get; set; }
        public double ColorB { get; set; }
        public double Transmission { get; set; }
        public double Reflection { get; set; }
        public double Mirroring { get; set; }
        public double RefractiveIndex { get; set; }
        public double Shininess { get; set; }

        public ISet<TranslatableContent> LangDependentInfos { get; set; } = new HashSet<TranslatableContent>();
    }
}
