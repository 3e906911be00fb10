using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using Syvoto.SharedLibrary.TypeExtensions;

namespace UniLock.Deps.Embedded
{
    /// <summary>
    /// Wraps a manifest resource name of the executing assembly.
    /// </summary>
    public class EmbeddedFile
    {
        /// <summary>
        /// Gets the resource name in the Embedded Resource
        /// </summary>
        public String ResourceName { get; private set; }

        /// <summary>
        /// Creates a new instance that associates itself with the following resource
        /// </summary>
        /// <param name="resourceName">The resource name to wrap the instance around</param>
        public EmbeddedFile(String resourceName)
        {
            ResourceName = resourceName;
        }

        /// <summary>
        /// Keeps the last two dot-separated segments, so
        /// "UniLock.Common.Installers._bin.sqlncli_64.msi" gives "sqlncli_64.msi". A name with one
        /// dot or none is returned whole.
        /// </summary>
        public String GetFileName()
        {
            String fileName = ResourceName;

            if (ResourceName.ToCharArray().Count(n => n == '.') > 1)
            {
                List<Int32> indicies = new List<Int32>();
                Int32 cursor = fileName.IndexOf(".", 0);
                while (cursor != -1)
                {
                    indicies.Add(cursor);
                    cursor++;
                    cursor = fileName.IndexOf(".", cursor);
                }

                // The second-to-last dot starts the file name; at least two dots are guaranteed
                // here by the check above.
                fileName = fileName.Substring(indicies[indicies.Count-2] + 1);
            }

            return fileName;
        }
    }
    
    /// <summary>
    /// Represents a Base Class for Embedded Installers (MSIs)
    /// </summary>
    public abstract class EmbeddedInstaller 
    {
        /// <summary>
        /// The file in the Assembly resource that will be used to create the embedded installer
        /// </summary>
        public EmbeddedFile FileSource { get; set; }

        /// <summary>
        /// Creates a new instance of the class
        /// </summary>
        public EmbeddedInstaller(EmbeddedFile File, Boolean CreateFileOnInstance)
        {
            FileSource = File;

            // With false, the caller must call CreateInstallerFile before Exists can become true.
            if (CreateFileOnInstance)
                CreateInstallerFile();
        }

        /// <summary>
        /// Creates the Installer Execution file from the intneral resource
        /// </summary>
        public void CreateInstallerFile()
        {
            // Make sure that the TEMP file doesn't already exists
            String fileTarget = System.IO.Path.GetTempPath().EnsurePathEnding().ConcatPerf(FileSource.GetFileName());
            // The copy below opens with FileMode.CreateNew, which throws if the file already
            // exists, so any earlier copy is removed first.
            if (System.IO.File.Exists(fileTarget))
                System.IO.File.Delete(fileTarget);

            try
            {
                // GetManifestResourceStream returns null for an unknown resource name. The Read
                // below then throws, and the catch leaves InstallFile null.
                using (Stream streamExInstaller = Assembly.GetExecutingAssembly().GetManifestResourceStream(FileSource.ResourceName))
                using (FileStream targetFile = new FileStream(fileTarget, FileMode.CreateNew))
                {
                    Byte[] buffer = new Byte[1024];
                    Int32 sourcePos = 0;
                    Int32 bytesRead = 0;

                    // Write in the data
                    do
                    {
                        // The loop ends only after a zero-byte read, and writing zero bytes
                        // changes nothing.
                        bytesRead = streamExInstaller.Read(buffer, 0, 1024);
                        targetFile.Write(buffer, sourcePos, bytesRead);
                    } while (bytesRead > 0);
                }
            }
            catch (Exception ex)
            {
                // Any failure is only traced; InstallFile becomes null so Exists reports false.
                Trace.TraceError(ex.Message);
                InstallFile = null;
                return;
            }

            InstallFile = new FileInfo(fileTarget);
        }

        /// <summary>
        /// Set only by CreateInstallerFile; null before extraction and after a failed one.
        /// </summary>
        public FileInfo InstallFile { get; private set; }

        /// <summary>
        /// Returns a boolean which tells whether the file exists or not
        /// </summary>
        public Boolean Exists
        {
            get
            {
                Boolean exists = false;
                if (InstallFile != null)
                    exists = InstallFile.Exists;
                return exists;
            }
        }
    }

    /// <summary>
    /// Represents a dependency in the embedded resource of the executing assembly
    /// </summary>
    public class EmbeddedDependency : EmbeddedInstaller, IInstallFile
    {
        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="embeddedDependency">The embedded resource of the Executing assembly</param>
        /// <param name="type">The type of image that we're dealing with</param>
        public EmbeddedDependency(EmbeddedFile embeddedDependency, DependencyType type)
            : base(embeddedDependency, false)
        {
            // Never extracted on construction; the base is called with CreateFileOnInstance false.
            Type = type;
        }

        public DependencyType Type { get; private set; }
    }
}
