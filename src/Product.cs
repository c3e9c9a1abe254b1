/*
 * Product section of ProductData.xml. It holds product identity and dates, the multilingual name,
 * description and product number as Text lists, the mounting type, media files, and the product
 * kind under ProductType. Text writes its language as a Lang attribute and its words as element
 * text, and File points to an entry in the zip by path. Layer is the serialized layer, with a gap
 * in metres, a measured file and a glass material.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Landeno.Tgl.Data.Ddls
{
    [Serializable]
    public class Product
    {
        [XmlElement(Order = 0)]
        public string ProductGuid { get; set; }

        [XmlElement(Order = 1)]
        public DateTime Created { get; set; }

        [XmlElement(Order = 2)]
        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// XmlElement on a list writes each item as its own Name element with no wrapper, so an
        /// empty list writes nothing.
        /// </summary>
        [XmlElement(Order = 3)]
        public List<Text> Name { get; set; }

        [XmlElement(Order = 4)]
        public List<Text> Description { get; set; }

        [XmlElement(Order = 5)]
        public List<Text> ProductNo { get; set; }

        [XmlElement(Order = 6)]
        public MountingType MountingType { get; set; }

        [XmlElement(Order = 7)]
        public List<File> Media { get; set; }

        [XmlElement(Order = 8)]
        public ProductBase ProductType { get; set; }
    }

    /// <summary>
    /// A text in one language; Lang 0 is the default language.
    /// </summary>
    [Serializable]
    public class Text
    {
        /// <summary>
        /// An element such as Name then carries, for example, Lang set to 1033, with the text as
        /// its content.
        /// </summary>
        [XmlAttribute]
        public int Lang { get; set; }

        [XmlText]
        public string Content { get; set; }
    }

    /// <summary>
    /// A file in the zip, by its path there.
    /// </summary>
    [Serializable]
    public class File
    {
        [XmlElement(Order = 0)]
        public string Path { get; set; }

        [XmlElement(Order = 1)]
        public int SortNo { get; set; }

        [XmlElement(Order = 2)]
        public List<KeyValuePair> MetaData { get; set; }

        [XmlElement(Order = 3)]
        public FileContent FileContent { get; set; }
    }

    [Serializable]
    public class KeyValuePair
    {
    }

    [Serializable]
    public class Layer
    {
        [XmlElement(Order = 0)]
        public int Position { get; set; }

        /// <summary>
        /// In metres.
        /// </summary>
        [XmlElement(Order = 1)]
        public double LayerGap { get; set; }

        /// <summary>
        /// A null MeasuredData or GlasMaterial is left out of the XML, because XmlSerializer skips
        /// null elements. A 20 mm model gap is 0.02 in LayerGap.
        /// </summary>
        [XmlElement(Order = 2)]
        public File MeasuredData { get; set; }

        [XmlElement(Order = 3)]
        public Material GlasMaterial { get; set; }
    }

    /// <summary>
    /// Same member names in the same order as the model's FileType, so a cast by value keeps the
    /// member.
    /// </summary>
    public enum FileContent
    {
        ArticleImage,
        ArticleApplicationImage,
        ArticleMetricImage,
        ArticlePdf,
        ArticleOdls
    }

    public enum MountingType
    {
        WallInside,
        WallOutside,
        WallInsideOutside,
        RoofOutside
    }
}
