using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.SharedLibrary.XML
{
    /// <summary>
    /// XML files that grow item by item (data contracts). The main file holds the root object with
    /// its item list replaced by an external entity, which refers to an inclusion file next to it
    /// ("name.inc"); items are appended to the inclusion file as XML fragments. Reading resolves
    /// the entity, so the file reads as the whole root with all its items; CopyXmlFile writes that
    /// as one plain file.
    /// </summary>
    public static class XmlFileHandler
    {
        private const string InclusionEntity = "items";
        private const string InclusionExtension = ".inc";

        public static string GetXmlInclusionFilePath(FileInfo xmlFile)
        {
            return xmlFile.FullName + InclusionExtension;
        }

        /// <summary>
        /// Writes the root (its itemRootElement element left to the inclusion file) to target and
        /// makes an empty inclusion file. The target stream is left open.
        /// </summary>
        public static bool CreateEmptyXmlInclusionFile<TRoot>(FileStream target, string itemRootElement, TRoot root)
        {
            try
            {
                var rootXml = new XmlDocument();
                using (var stream = new MemoryStream())
                {
                    new DataContractSerializer(typeof(TRoot)).WriteObject(stream, root);
                    stream.Position = 0;
                    rootXml.Load(stream);
                }

                string inclusionFile = target.Name + InclusionExtension;
                File.WriteAllText(inclusionFile, string.Empty);

                var settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
                using (XmlWriter writer = XmlWriter.Create(target, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteDocType(rootXml.DocumentElement.Name, null, null,
                                        string.Format("<!ENTITY {0} SYSTEM \"{1}\">", InclusionEntity, Path.GetFileName(inclusionFile)));
                    WriteWithInclusion(writer, rootXml.DocumentElement, itemRootElement);
                    writer.WriteEndDocument();
                }

                target.Flush();
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is SerializationException || ex is XmlException || ex is UnauthorizedAccessException)
            {
                SyvotoTrace.Tracer.TraceError("XmlFileHandler::CreateEmptyXmlInclusionFile  Exception  {0}", ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Appends the item to the inclusion file as an XML element.
        /// </summary>
        public static bool WriteItemToXml<TItem>(StreamWriter writer, TItem item)
        {
            try
            {
                var settings = new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment, CloseOutput = false };
                using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
                {
                    new DataContractSerializer(typeof(TItem)).WriteObject(xmlWriter, item);
                }

                writer.WriteLine();
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is SerializationException || ex is InvalidOperationException)
            {
                SyvotoTrace.Tracer.TraceError("XmlFileHandler::WriteItemToXml  Exception  {0}", ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reads the whole root with its items (the inclusion file included).
        /// </summary>
        public static bool LoadItemsFromXml<TRoot>(ref TRoot root, FileInfo xmlFile)
        {
            try
            {
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = new XmlUrlResolver() };
                using (XmlReader reader = XmlReader.Create(xmlFile.FullName, settings))
                {
                    root = (TRoot)new DataContractSerializer(typeof(TRoot)).ReadObject(reader);
                }

                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is SerializationException || ex is XmlException || ex is UnauthorizedAccessException)
            {
                SyvotoTrace.Tracer.TraceError("XmlFileHandler::LoadItemsFromXml  Exception  {0}", ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Writes the file with its items as one plain XML file at target.
        /// </summary>
        public static bool CopyXmlFile<TRoot>(FileInfo source, FileInfo target)
        {
            TRoot root = default(TRoot);
            if (!LoadItemsFromXml(ref root, source))
            {
                return false;
            }

            try
            {
                using (XmlWriter writer = XmlWriter.Create(target.FullName, new XmlWriterSettings { Indent = true }))
                {
                    new DataContractSerializer(typeof(TRoot)).WriteObject(writer, root);
                }

                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is SerializationException || ex is UnauthorizedAccessException)
            {
                SyvotoTrace.Tracer.TraceError("XmlFileHandler::CopyXmlFile  Exception  {0}", ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deletes the file and its inclusion file. True when neither is left.
        /// </summary>
        public static bool DeleteXmlFile(FileInfo xmlFile)
        {
            try
            {
                File.Delete(xmlFile.FullName);
                File.Delete(GetXmlInclusionFilePath(xmlFile));
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                SyvotoTrace.Tracer.TraceError("XmlFileHandler::DeleteXmlFile  Exception  {0}", ex.ToString());
                return false;
            }
        }

        private static void WriteWithInclusion(XmlWriter writer, XmlElement element, string itemRootElement)
        {
            writer.WriteStartElement(element.Prefix, element.LocalName, element.NamespaceURI);
            foreach (XmlAttribute attribute in element.Attributes)
            {
                attribute.WriteTo(writer);
            }

            if (element.LocalName == itemRootElement && element.ParentNode == element.OwnerDocument.DocumentElement)
            {
                writer.WriteEntityRef(InclusionEntity);
            }
            else
            {
                foreach (XmlNode child in element.ChildNodes)
                {
                    if (child is XmlElement childElement)
                    {
                        WriteWithInclusion(writer, childElement, itemRootElement);
                    }
                    else
                    {
                        child.WriteTo(writer);
                    }
                }
            }

            writer.WriteFullEndElement();
        }
    }
}
