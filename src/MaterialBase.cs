namespace Landeno.Tgl.Data.Ddls {
    using System.Xml.Serialization;
    using System;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(Material))]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class MaterialBase {

        private static System.Xml.Serialization.XmlSerializer serializer;

        /// <summary>
        /// XML Serializer
        /// </summary>
        static private System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(MaterialBase));
                }
                return serializer;
            }
        }

        /// <summary>
        /// Serializes an object and returns the XML string
        /// </summary>
        /// <param name="encoding">Character encoding</param>
        /// <returns>XML string</returns>
        virtual public string Serialize(System.Text.Encoding encoding)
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

                stm.Seek(0, System.IO.SeekOrigin.Begin);

                str = new System.IO.StreamReader(stm, encoding);
                result = str.ReadToEnd();
            }
            finally
            {
                str?.Dispose();
                stm?.Dispose();
            }

            return result;
        }
       
        /// <summary>
        /// Serializes an object and returns the XML string (using default encoding UTF-8)
        /// </summary>
        /// <returns>XML string</returns>
        virtual public string Serialize()
        {
            return Serialize(System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Deserializes an xml string
        /// </summary>
        /// <param name="xml">serialized XML string</param>
        /// <param name="obj">deserialized instance</param>
        /// <param name="exception">exception that occurred during deserialization</param>
        /// <returns>True is deserialization is successful, otherwise false</returns>
        static public bool Deserialize(string xml, out MaterialBase obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(xml);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserialzies an instance
        /// </summary>
        /// <param name="xml">serialized XML string</param>
        /// <param name="obj">deserialized instance</param>
        /// <returns>True is deserialization is successful, otherwise false</returns>
        static public bool Deserialize(string xml, out MaterialBase obj)
        {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        /// <summary>
        /// Deserializes an instance
        /// </summary>
        /// <param name="xml">serialized XML string</param>
        /// <returns>Deserializes instance</returns>
        static public MaterialBase Deserialize(string xml)
        {
            System.IO.StringReader strReader = null;
            try
            {
                strReader = new System.IO.StringReader(xml);
                return ((MaterialBase)(Serializer.Deserialize(System.Xml.XmlReader.Create(strReader))));
            }
            finally
            {
                strReader?.Dispose();
            }
        }

        /// <summary>
        /// Serializes an instance and saves the output XML string to a file
        /// </summary>
        /// <param name="fileName">Name of the file to be created and written to</param>
        /// <param name="encoding">Encoding</param>
        /// <param name="exception">exception that occurred during the operation</param>
        /// <returns>True if the operation were successful, otherwise false</returns>
        virtual public bool SaveToFile(string fileName, System.Text.Encoding encoding, out System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName, encoding);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes an instance and saves the output XML string to a file (using UTF-8 encoding)
        /// </summary>
        /// <param name="fileName">Name of the file to be created and written to</param>
        /// <param name="exception">exception that occurred during the operation</param>
        /// <returns>True if the operation were successful, otherwise false</returns>
        virtual public bool SaveToFile(string fileName, out System.Exception exception)
        {
            return SaveToFile(fileName, System.Text.Encoding.UTF8, out exception);
        }

        /// <summary>
        /// Serializes an instance and saves the output XML string to a file
        /// </summary>
        /// <param name="fileName">Name of the file to be created and written to</param>
        /// <param name="encoding">Encoding</param>
        virtual public void SaveToFile(string fileName, System.Text.Encoding encoding)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                var xml = Serialize(encoding);
                sw = new System.IO.StreamWriter(fileName, false, encoding);
                sw.WriteLine(xml);
                sw.Close();
            }
            finally
            {
                sw?.Dispose();
            }
        }

        /// <summary>
        /// Serializes an instance and saves the output XML string to a file (using UTF-8 encoding)
        /// </summary>
        /// <param name="fileName">Name of the file to be created and written to</param>
        virtual public void SaveToFile(string fileName)
        {
            SaveToFile(fileName, System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Deserializes a file and loads an instance
        /// </summary>
        /// <param name="fileName">Name of the file</param>
        /// <param name="encoding">Encoding</param>
        /// <param name="obj">Loaded instance</param>
        /// <param name="exception">exception that occurred during the operation</param>
        /// <returns>True if the operation were successful, otherwise false</returns>
        static public bool LoadFromFile(string fileName, System.Text.Encoding encoding, out MaterialBase obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName, encoding);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes a file and loads an instance (using UTF-8 encoding)
        /// </summary>
        /// <param name="fileName">Name of the file</param>
        /// <param name="obj">Loaded instance</param>
        /// <param name="exception">exception that occurred during the operation</param>
        /// <returns>True if the operation were successful, otherwise false</returns>
        static public bool LoadFromFile(string fileName, out MaterialBase obj, out System.Exception exception)
        {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8, out obj, out exception);
        }

        /// <summary>
        /// Deserializes a file and loads an instance
        /// </summary>
        /// <param name="fileName">Name of the file</param>
        /// <param name="obj">Loaded instance</param>
        /// <returns>True if the operation were successful, otherwise false</returns>
        static public bool LoadFromFile(string fileName, out MaterialBase obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
       
        /// <summary>
        /// Deserializes a file and loads an instance (using UTF-8 encoding)
        /// </summary>
        /// <param name="fileName">Name of the file</param>
        static public MaterialBase LoadFromFile(string fileName)
        {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Deserializes a file and loads an instance
        /// </summary>
        /// <param name="fileName">Name of the file</param>
        /// <param name="encoding">Encoding</param>
        static public MaterialBase LoadFromFile(string fileName, System.Text.Encoding encoding)
        {
            System.IO.FileStream fs = null;
            System.IO.StreamReader sr = null;

            try
            {
                fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(fs, encoding);
                string xml = sr.ReadToEnd();
                sr.Close();
                fs.Close();
                
                return Deserialize(xml);
            }
            finally
            {
                fs?.Dispose();
                sr?.Dispose();
            }
        }
}
}
