/*
 * Serialized material element: its kind, its names as one Text element per language, and its
 * colour and optical factors. MaterialType here is its own enum, separate from the model's
 * MaterialType in Landeno.Tgl.Data.Model.Base. Both enums have the same member names in the same
 * order, so a cast by value keeps the member.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Landeno.Tgl.Data.Ddls
{
    /// <summary>
    /// Colours and factors range from 0 to 1.
    /// </summary>
    [Serializable]
    public class Material : MaterialBase
    {
        [XmlElement(Order = 0)]
        public MaterialType MaterialType { get; set; }

        /// <summary>
        /// Each Text becomes its own Name element, and an empty or null list writes none.
        /// </summary>
        [XmlElement(Order = 1)]
        public List<Text> Name { get; set; }

        [XmlElement(Order = 2)]
        public double Red { get; set; }

        [XmlElement(Order = 3)]
        public double Green { get; set; }

        [XmlElement(Order = 4)]
        public double Blue { get; set; }

        [XmlElement(Order = 5)]
        public double Transmission { get; set; }

        [XmlElement(Order = 6)]
        public double Reflection { get; set; }

        [XmlElement(Order = 7)]
        public double Roughness { get; set; }

        [XmlElement(Order = 8)]
        public double Ior { get; set; }

        [XmlElement(Order = 9)]
        public double Shininess { get; set; }
    }

    public enum MaterialType
    {
        Transparent,
        Metal,
        Plastic
    }
}
