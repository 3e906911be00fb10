using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using Syvoto.SharedLibrary.IO;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.SharedLibrary.XML
{
    /// <summary>
    /// Reads the list of the files an external component (e.g. a video SDK) consists of from an
    /// XML resource embedded in an assembly:
    /// &lt;ExternalComponents&gt;&lt;File Name="a.dll" Version="1.2.3.4" MD5="..." Size="1234" /&gt;...
    /// </summary>
    public class ReadExternalComponentsXMLFile
    {
        /// <summary>
        /// The files, keyed by lower-case file name; empty when the resource is missing or unreadable.
        /// The resource is found by its name with or without ".xml".
        /// </summary>
        public Dictionary<string, UFileVersionInfo> InitRequiredFiles(Assembly assembly, string resourceName)
        {
            var files = new Dictionary<string, UFileVersionInfo>();
            try
            {
                using (Stream stream = assembly.GetManifestResourceStream(resourceName) ?? assembly.GetManifestResourceStream(resourceName + ".xml"))
                {
                    if (stream == null)
                    {
                        SyvotoTrace.Tracer.TraceWarning("ReadExternalComponentsXMLFile::InitRequiredFiles  No resource {0}", resourceName);
                        return files;
                    }

                    var document = new XmlDocument();
                    document.Load(stream);
                    foreach (XmlElement file in document.GetElementsByTagName("File"))
                    {
                        string name = file.GetAttribute("Name");
                        Version version = Version.TryParse(file.GetAttribute("Version"), out Version parsed) ? parsed : new Version(0, 0, 0, 0);
                        long.TryParse(file.GetAttribute("Size"), NumberStyles.Integer, CultureInfo.InvariantCulture, out long size);
                        files[name.ToLowerInvariant()] = new UFileVersionInfo(name, version.Major, version.Minor, Math.Max(version.Build, 0),
                                                                             Math.Max(version.Revision, 0), file.GetAttribute("MD5"), size);
                    }
                }
            }
            catch (XmlException ex)
            {
                SyvotoTrace.Tracer.TraceError("ReadExternalComponentsXMLFile::InitRequiredFiles  Exception  {0}", ex.ToString());
            }

            return files;
        }
    }
}
