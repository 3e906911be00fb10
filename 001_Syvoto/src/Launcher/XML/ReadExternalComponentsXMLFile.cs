using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using Syvoto.SharedLibrary.IO;

namespace Syvoto.SharedLibrary.XML
{
    /// <summary>
    /// Reads the list of external component files embedded in an assembly as an XML resource:
    /// one element per file with the attributes Name, ProductMajorPart, ProductMinorPart,
    /// ProductBuildPart, ProductPrivatePart, MD5Hash and FileSize.
    /// </summary>
    public class ReadExternalComponentsXMLFile
    {
        /// <summary>
        /// The files listed in the resource, keyed by file name; empty when the assembly does not
        /// hold the resource.
        /// </summary>
        public Dictionary<string, UFileVersionInfo> InitRequiredFiles(Assembly resourceAssembly, string resourceName)
        {
            Dictionary<string, UFileVersionInfo> requiredFiles = new Dictionary<string, UFileVersionInfo>();

            using (Stream xmlStream = resourceAssembly.GetManifestResourceStream(resourceName) ?? resourceAssembly.GetManifestResourceStream(resourceName + ".xml"))
            {
                if (xmlStream == null)
                {
                    return requiredFiles;
                }

                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(xmlStream);
                foreach (XmlElement fileElement in xmlDocument.DocumentElement.SelectNodes("*[@Name]"))
                {
                    UFileVersionInfo fileInfo = new UFileVersionInfo(fileElement.GetAttribute("Name"),
                        ReadInt(fileElement, "ProductMajorPart"), ReadInt(fileElement, "ProductMinorPart"),
                        ReadInt(fileElement, "ProductBuildPart"), ReadInt(fileElement, "ProductPrivatePart"),
                        fileElement.GetAttribute("MD5Hash"), long.Parse(fileElement.GetAttribute("FileSize")));
                    requiredFiles[fileInfo.Name] = fileInfo;
                }
            }
            return requiredFiles;
        }

        private static int ReadInt(XmlElement element, string attributeName)
        {
            string value = element.GetAttribute(attributeName);
            return string.IsNullOrEmpty(value) ? 0 : int.Parse(value);
        }
    }
}
