/*
 * Describes the XML document written as ProductData.xml. DaylightSystem is its root and holds
 * document information, manufacturer, product and geometry, each written as a child element in the
 * sequence set by XmlElement Order. Serialize writes the object graph into a memory stream with
 * one shared XmlSerializer, then decodes it back into a string in the requested encoding.
 */
using System;
using System.Xml.Serialization;

namespace Landeno.Tgl.Data.Ddls
{
    /// <summary>
    /// The root of ProductData.xml.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class DaylightSystem
    {
        /// <summary>
        /// Created on first use by Serializer and reused by every later call, because building an
        /// XmlSerializer for a type is costly.
        /// </summary>
        private static XmlSerializer serializer;

        /// <summary>
        /// Once any member of a class has an Order, XmlSerializer requires one on every serialized
        /// member of that class and throws InvalidOperationException otherwise. New properties
        /// therefore need an Order too.
        /// </summary>
        [XmlElement(Order = 0)]
        public DocumentInformation DocumentInformation { get; set; }

        [XmlElement(Order = 1)]
        public Manufacturer Manufacturer { get; set; }

        [XmlElement(Order = 2)]
        public Product Product { get; set; }

        [XmlElement(Order = 3)]
        public Geometry Geometry { get; set; }

        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(DaylightSystem));
                }
                return serializer;
            }
        }

        /// <summary>
        /// Serializes an object and returns the XML string
        /// </summary>
        /// <param name="encoding">Character encoding</param>
        /// <returns>XML string</returns>
        public virtual string Serialize(System.Text.Encoding encoding)
        {
            System.IO.MemoryStream stm = null;
            System.IO.StreamReader str = null;

            string result = null;
            try
            {
                stm = new System.IO.MemoryStream();

                System.Xml.XmlWriterSettings xmlSettings = new System.Xml.XmlWriterSettings();
                xmlSettings.Encoding = encoding;

                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(stm, xmlSettings);
                Serializer.Serialize(xmlWriter, this);

                // Writing leaves the position at the end of the stream. Without rewinding,
                // ReadToEnd would return an empty string.
                stm.Seek(0, System.IO.SeekOrigin.Begin);

                // Decoding with the same encoding used for writing keeps characters intact. The
                // reader also detects and skips a byte order mark, so none appears in the result.
                str = new System.IO.StreamReader(stm, encoding);
                result = str.ReadToEnd();
            }
            finally
            {
                // str is still null when an earlier step throws, hence the null checks. Disposing
                // the reader also closes the stream, and the second Dispose on the MemoryStream
                // then does nothing.
                str?.Dispose();
                stm?.Dispose();
            }

            return result;
        }
    }

    [Serializable]
    public class Manufacturer
    {
        [XmlElement(Order = 0)]
        public string ManufName { get; set; }
    }

    /// <summary>
    /// Sizes are in metres.
    /// </summary>
    [Serializable]
    public class Geometry
    {
        [XmlElement(Order = 0)]
        public GeometryTypeBase GeometryType { get; set; }

        [XmlElement(Order = 1)]
        public double AzimuthReferenceDirection { get; set; }

        [XmlElement(Order = 2)]
        public Size Size { get; set; }

        [XmlElement(Order = 3)]
        public Scaling Scaling { get; set; }
    }

    [Serializable]
    public class Size
    {
        [XmlElement(Order = 0)]
        public double MinX { get; set; }

        [XmlElement(Order = 1)]
        public double MaxX { get; set; }

        [XmlElement(Order = 2)]
        public double MinY { get; set; }

        [XmlElement(Order = 3)]
        public double MaxY { get; set; }

        /// <summary>
        /// A plain double, so it is always written, as 0 when unset.
        /// </summary>
        [XmlElement(Order = 4)]
        public double MaxSurface { get; set; }
    }

    [Serializable]
    public class Scaling
    {
        /// <summary>
        /// Steps use the same metres as Size, so a 10 mm step is 0.01.
        /// </summary>
        [XmlElement(Order = 0)]
        public double StepX { get; set; }

        [XmlElement(Order = 1)]
        public double StepY { get; set; }
    }
}
