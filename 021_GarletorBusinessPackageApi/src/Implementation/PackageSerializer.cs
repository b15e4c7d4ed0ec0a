using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Garletor.Business.PackageApi.Implementation
{
	/// <summary>
	/// Summary description for PackageSerializer.
	/// </summary>
	internal class PackageSerializer
	{
        #region private
        /// <summary>
        /// The serializer is built lazily without a lock. Concurrent first use may build it twice,
        /// and the last one assigned is kept.
        /// </summary>
        private static System.Xml.Serialization.XmlSerializer _xmlSerializer;
        #endregion

        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if( _xmlSerializer == null )
                {
                    _xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof (Xml.Package));
                }

                return _xmlSerializer;
            }
        }
        
        /// <summary>
        /// Serializes xml representation of package to buffer (byte array).
        /// </summary>
        /// <param name="xmlPackage">
        /// Xml representation of package.
        /// </param>
        /// <returns>
        /// Byte array containing serialized xml.
        /// </returns>
        public static byte[] Serialize(Xml.Package xmlPackage)
        {
            // The writer is disposed inside the using block. ToArray still works on a closed
            // MemoryStream.
            MemoryStream targetStream = new MemoryStream();

            // UTF8 makes the writer emit a byte order mark and declare utf-8 in the XML header.
            using(XmlTextWriter xmlTextWriter = new XmlTextWriter(targetStream, Encoding.UTF8))
            {
                Serializer.Serialize(xmlTextWriter, xmlPackage);
            }

            return targetStream.ToArray();
        }

        /// <summary>
        /// Deserializes xml representation of package from buffer (byte array).
        /// </summary>
        /// <param name="buffer">
        /// Byte array containing xml.
        /// </param>
        /// <returns>
        /// Xml representation of package.
        /// </returns>
        public static Xml.Package Deserialize(byte[] buffer)
        {
            MemoryStream sourceStream = new MemoryStream(buffer);
            Xml.Package xmlPackage = null;

            // The StreamReader assumes UTF-8 but honours a byte order mark if one is present.
            using(XmlTextReader xmlTextReader = new XmlTextReader(new StreamReader(sourceStream, Encoding.UTF8)))
            {
                // With no resolver, external entities and DTDs referenced by the XML are not
                // fetched.
                xmlTextReader.XmlResolver = null;
                xmlPackage = (Xml.Package)Serializer.Deserialize(xmlTextReader);
            }

            return xmlPackage;
        }

        /// <summary>
        /// Disposing the reader also closes the caller's stream.
        /// </summary>
        public static Xml.Package Deserialize(Stream s)
        {
            Xml.Package xmlPackage = null;

            using (XmlTextReader xmlTextReader = new XmlTextReader(new StreamReader(s, Encoding.UTF8)))
            {
                xmlTextReader.XmlResolver = null;
                xmlPackage = (Xml.Package)Serializer.Deserialize(xmlTextReader);
            }

            return xmlPackage;
        }
	}
}
