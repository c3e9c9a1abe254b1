/*
 * Product kinds written under Product.ProductType. XmlInclude lets the serializer accept each
 * listed derived type in a ProductBase property and mark the written one with an xsi:type
 * attribute. A derived type missing from that list makes serialization throw
 * InvalidOperationException. Base members come first, so in every kind the Layers elements precede
 * the derived elements, whose Order numbering starts again at 0.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Landeno.Tgl.Data.Ddls
{
    /// <summary>
    /// The product kind with its layers; sizes are in metres.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(RoofLight))]
    [XmlInclude(typeof(RoofMaterial))]
    [XmlInclude(typeof(Lamellar))]
    [XmlInclude(typeof(Curtain))]
    [XmlInclude(typeof(Film))]
    [XmlInclude(typeof(PrismaticGlass))]
    public class ProductBase
    {
        public ProductBase()
        {
            // Layers starts empty, so a new product writes no Layers element until layers are
            // added.
            Layers = new List<Layer>();
        }

        [XmlElement(Order = 0)]
        public List<Layer> Layers { get; set; }
    }

    [Serializable]
    public class RoofLight : ProductBase
    {
        /// <summary>
        /// Plain doubles like this one are always written, as 0 when unset.
        /// </summary>
        [XmlElement(Order = 0)]
        public double MeanSproutFactor { get; set; }

        [XmlElement(Order = 1)]
        public double Thickness { get; set; }

        [XmlElement(Order = 2)]
        public double CurbThickness { get; set; }

        [XmlElement(Order = 3)]
        public double CurbAttachHeight { get; set; }

        /// <summary>
        /// In degrees.
        /// </summary>
        [XmlElement(Order = 4)]
        public double CurbTiltAngle { get; set; }

        [XmlElement(Order = 5)]
        public Material CurbMaterial { get; set; }
    }

    [Serializable]
    public class RoofMaterial : ProductBase
    {
        [XmlElement(Order = 0)]
        public double Thickness { get; set; }

        [XmlElement(Order = 1)]
        public Material Material { get; set; }
    }

    [Serializable]
    public class Film : ProductBase
    {
        [XmlElement(Order = 0)]
        public double Thickness { get; set; }

        [XmlElement(Order = 1)]
        public Material Material { get; set; }
    }

    [Serializable]
    public class PrismaticGlass : ProductBase
    {
        [XmlElement(Order = 0)]
        public double Thickness { get; set; }

        [XmlElement(Order = 1)]
        public Material Material { get; set; }
    }

    [Serializable]
    public class Lamellar : ProductBase
    {
        /// <summary>
        /// FixPoint has only one member, so an unset value is Top, and it is always written.
        /// </summary>
        [XmlElement(Order = 0)]
        public FixPoint FixPoint { get; set; }

        [XmlElement(Order = 1)]
        public double Thickness { get; set; }

        [XmlElement(Order = 2)]
        public double AxialDistance { get; set; }

        [XmlElement(Order = 3)]
        public double CladdingHeight { get; set; }

        [XmlElement(Order = 4)]
        public double LamellarWidth { get; set; }

        [XmlElement(Order = 5)]
        public double MaxHeightOpenPackage { get; set; }

        [XmlElement(Order = 6)]
        public Material MaterialTop { get; set; }

        [XmlElement(Order = 7)]
        public Material MaterialBottom { get; set; }
    }

    [Serializable]
    public class Curtain : ProductBase
    {
        [XmlElement(Order = 0)]
        public double Thickness { get; set; }

        [XmlElement(Order = 1)]
        public Material MaterialInside { get; set; }

        [XmlElement(Order = 2)]
        public Material MaterialOutside { get; set; }
    }

    public enum FixPoint
    {
        Top
    }
}
