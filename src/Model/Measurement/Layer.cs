/*
 * Model layer types. Layer places a layer by Position and by a LayerGap in millimetres, and points
 * to a measurement file, a material, or in code both or neither. IsOdlsLayer and IsMaterialLayer
 * are read from which of these is set. LayerMaterial repeats GeometryMaterial field for field, and
 * MeasurementData holds the named file bytes.
 */
using System.Collections.Generic;
using Landeno.Tgl.Data.Model.Base;
using Landeno.Tgl.Data.Model.Culture;

namespace Landeno.Tgl.Data.Model.Measurement
{
    /// <summary>
    /// A layer of the system, either measured (an odls file) or described by its material.
    /// </summary>
    public class Layer
    {
        public int Position { get; set; }

        /// <summary>
        /// In millimetres.
        /// </summary>
        public double LayerGap { get; set; }

        public LayerMaterial Material { get; set; }

        public MeasurementData MeasurementData { get; set; }

        /// <summary>
        /// Both flags only test for null, so nothing keeps them exclusive: a layer with both set
        /// reports true for each.
        /// </summary>
        public bool IsOdlsLayer => MeasurementData != null;

        public bool IsMaterialLayer => Material != null;

        /// <summary>
        /// Reads MeasurementData directly, so on a material-only layer, where it is null, this
        /// throws NullReferenceException.
        /// </summary>
        public string DefaultName => MeasurementData.Name;
    }

    public class LayerMaterial : IMaterial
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

    public class MeasurementData : IFile
    {
        public string Name { get; set; }

        public BinaryData BinaryData { get; set; }
    }
}
