using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Syvoto.SharedLibrary.FilesFolders
{
    /// <summary>
    /// Klasse til kopiering af filer og foldere
    /// </summary>
    public class FileCopy
    {
        /// <summary>
        /// Set by both public entry points and used to shorten the names sent in progress events.
        /// This makes concurrent use of one instance unsafe.
        /// </summary>
        private string m_SourceFolderRootName;

        /// <summary>
        /// Event hvor programmet informeres om stream opdatering
        /// </summary>
        /// <param name="sourceFileName">Filen hvor information handler om</param>
        /// <param name="totalSize">Størrelsen på filen</param>
        /// <param name="readSize">Den sidste læste størrelse</param>
        public event System.Action<string, long, long> FileCopyEvent;

        /// <summary>
        /// Bestemmer den samlet fil størrelse af alle mapper
        /// og undermapper i given fil struktur.
        /// </summary>
        /// <param name="sourceFolderName">Kildemappe til kopiering</param>
        /// <param name="excludeFolders">Mapper der skal ignoreres</param>
        /// <param name="excludeFiles">Filer der skal ignoreres</param>
        /// <param name="fileSize">Opdateret filstørrelse</param>
        /// <param name="includeRootFiles">Inkluder filerne i roden</param>
        /// <returns>Succes</returns>
        public bool GetTotalFilesSize(string sourceFolderName, System.Collections.Generic.HashSet<string> excludeFolders, System.Collections.Generic.HashSet<string> excludeFiles, ref long fileSize, bool includeRootFiles = true)
        {
            // Sæt kilde mappe til visning
            m_SourceFolderRootName = sourceFolderName;

            // An empty destination is passed because size-only mode never creates folders or
            // writes files.
            return TraverseFileStructure(
                sourceFolderName: sourceFolderName,
                destinationFolderName: "",
                excludeFolders: excludeFolders,
                excludeFiles: excludeFiles,
                calculateFileSizeOnly: true,
                fileSize: ref fileSize,
                copyRootFiles: includeRootFiles);
        }

        /// <summary>
        /// Kopier filer fra en given mappe til en anden
        /// </summary>
        /// <param name="sourceFolderName">Kilmappe til kopiering</param>
        /// <param name="destinationFolderName">Mål mappe til placering</param>
        /// <param name="excludeFolders">Mapper der skal ignoreres</param>
        /// <param name="excludeFiles">Filer der skal ignoreres</param>
        /// <param name="includeRootFiles">Inkluder filerne i roden</param>
        /// <returns>Succes</returns>
        public bool CopyFileStructure(string sourceFolderName, string destinationFolderName, System.Collections.Generic.HashSet<string> excludeFolders = null, System.Collections.Generic.HashSet<string> excludeFiles = null, bool includeRootFiles = true)
        {
            // This local only satisfies the ref parameter. The size it collects is discarded.
            long fileSize = 0;

            // Sæt kilde mappe til visning
            m_SourceFolderRootName = sourceFolderName;

            return TraverseFileStructure(
                sourceFolderName: sourceFolderName,
                destinationFolderName: destinationFolderName,
                excludeFolders: excludeFolders, 
                excludeFiles: excludeFiles,
                calculateFileSizeOnly: false,
                fileSize: ref fileSize, 
                copyRootFiles: includeRootFiles);

        }

        private void CopyFileWithStatus(string sourceFileName, string destinationFileName)
        {
            var sourceStreamInfo = new FileInfo(sourceFileName);

            using (System.IO.FileStream sourceStream = new System.IO.FileStream(sourceFileName, FileMode.Open, FileAccess.Read))
            {
                // Files are copied in 64 KiB chunks, and the event is raised once per chunk.
                byte[] buffer = new byte[65536];

                using (FileStream destinationStream =
                    new System.IO.FileStream(destinationFileName, FileMode.Create))
                {
                    int bytesRead;

                    while ((bytesRead = sourceStream.Read(buffer, 0, buffer.Length)) > 0)
                    {

                        long nowPos = destinationStream.Length;
                        destinationStream.Write(buffer, 0, bytesRead);


                        // This equals bytesRead, because a FileMode.Create stream only grows by
                        // each write. For example, a 100000-byte file raises events with 65536 and
                        // then 34464.
                        long readSize = destinationStream.Length - nowPos;

                        if (FileCopyEvent != null)
                        {
                            // Start by default på, kun filnavnet
                            string visibleFilename = sourceStreamInfo.Name;

                            // Hvis filen er i source mappen - så start på
                            // på filen i mappen i stedet for
                            if (sourceFileName.StartsWith(m_SourceFolderRootName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // For example, root C:\src and file C:\src\sub\f.txt give
                                // "\sub\f.txt", which the next step trims to "sub\f.txt".
                                visibleFilename = sourceFileName.Substring(
                                    startIndex: m_SourceFolderRootName.Length,
                                    length: sourceFileName.Length - m_SourceFolderRootName.Length);

                                // Fjern en evt. indledende backslash
                                if (visibleFilename.StartsWith("\\"))
                                {
                                    visibleFilename = visibleFilename.Substring(
                                        startIndex: 1,
                                        length: visibleFilename.Length - 1);
                                }
                            }

                            // The third argument is the size of this chunk, not a running total.
                            // Listeners must add the chunks up themselves.
                            FileCopyEvent(visibleFilename, sourceStreamInfo.Length, readSize);
                        }
                    }
                }
            }
        }

        private bool TraverseFileStructure(
            string sourceFolderName, 
            string destinationFolderName,
            System.Collections.Generic.HashSet<string> excludeFolders,
            System.Collections.Generic.HashSet<string> excludeFiles,
            bool calculateFileSizeOnly,
            ref long fileSize,
            bool copyRootFiles = true)
        {
            bool retVal = true;

            try
            {
                DirectoryInfo source = new DirectoryInfo(sourceFolderName);

                if (!source.Exists)
                {
                    return false;
                }

                DirectoryInfo[] subfolders = source.GetDirectories();

                // The destination is created before any file is copied. Size-only runs must never
                // reach this with an empty path.
                if (!Directory.Exists(destinationFolderName) && !calculateFileSizeOnly)
                {
                    Directory.CreateDirectory(destinationFolderName);
                }

                if (copyRootFiles)
                {
                    // Konvertere alt til lower case så vi har ens sammenligninger
                    HashSet<string> excludeFileLower = null;
                    // Matching is case-insensitive because both the list and the file names are
                    // lowered.
                    if (excludeFiles != null)
                    {
                        excludeFileLower = new HashSet<string>(
                            from efl in excludeFiles
                            select efl.ToLower());
                    }

                    FileInfo[] files = source.GetFiles();

                    foreach (FileInfo file in files)
                    {
                        // Default brug alle filer
                        bool useFile = true;

                        // Kontroler om listen skal overholdes
                        if (excludeFileLower != null)
                        {
                            // thumbs.db is skipped only when an exclude-file set is supplied. With
                            // null, it is copied or counted like any other file.
                            if (excludeFileLower.Contains(file.Name.ToLower()) ||
                                file.Name.ToLower()=="thumbs.db") // thumbs.db er altid ekskluderet
                            {
                                useFile = false;
                            }
                        }
                        if (useFile)
                        {
                            try
                            {
                                if (calculateFileSizeOnly)
                                {
                                    fileSize = fileSize + file.Length;
                                }
                                else
                                {
                                    CopyFileWithStatus(file.FullName, System.IO.Path.Combine(destinationFolderName, file.Name));
                                }
                            }
                            catch
                            {
                                // A failing file marks the whole run as failed, but the remaining
                                // files are still processed.
                                retVal = false;
                            }
                        }
                    }
                }

                // Konvertere alt til lower case så vi har ens sammenligninger
                HashSet<string> excludeFolderLower = null;
                if (excludeFolders != null)
                {
                    excludeFolderLower = new HashSet<string>(
                        from efl in excludeFolders
                        select efl.ToLower());
                }

                foreach (DirectoryInfo subfolder in subfolders)
                {
                    // Default brug alle mapper
                    bool useMap = true;

                    // Kontroler om listen skal overholdes
                    if (excludeFolderLower != null)
                    {
                        // Folder exclusion compares only the folder's own name, so a listed name
                        // is skipped at every depth.
                        if (excludeFolderLower.Contains(subfolder.Name.ToLower()))
                        {
                            useMap = false;
                        }
                    }
                    if (useMap)
                    {
                        string subFolderDestinationName = System.IO.Path.Combine(destinationFolderName, subfolder.Name);

                        // The recursive call omits copyRootFiles, so files in subfolders are
                        // always included. Only the top level honours includeRootFiles.
                        retVal &= TraverseFileStructure(
                            sourceFolderName: subfolder.FullName,
                            destinationFolderName: subFolderDestinationName,
                            excludeFolders: excludeFolders,
                            excludeFiles: excludeFiles,
                            calculateFileSizeOnly: calculateFileSizeOnly,
                            fileSize: ref fileSize);

                    }
                }
            }
            catch
            {
                // An error listing the folder or creating the destination aborts this subtree and
                // returns false.
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Slet en given mappe i et systemet
        /// </summary>
        /// <param name="folderPath">Fuld mappe sti</param>
        /// <returns>Succes</returns>
        public static bool DeleteFolder(string folderPath)
        {

            // A path that does not exist counts as success.
            bool retVal = true;

            // Exists funktion laver en undtagelse hvis den ikke kan læse pga rettigheder
            if (Directory.Exists(folderPath))
            {
                try
                {
                    // Konstruktøren lave også en exception ved ikke tilladelse
                    var dir = new DirectoryInfo(folderPath);

                    // Slet evt. filer i mappen (og ændre attributter først)
                    foreach (var fileInfo in dir.EnumerateFiles())
                    {
                        // DeleteFile results are ignored here. A file that stays behind makes
                        // dir.Delete throw, and the method then returns false.
                        DeleteFile(fileInfo.FullName);
                    }

                    // Slet så alle subdirectories
                    foreach (var subDirectoryInfo in dir.EnumerateDirectories())
                    {
                        // Recursive results are ignored as well. A non-empty subfolder makes the
                        // final Delete fail.
                        DeleteFolder(subDirectoryInfo.FullName);
                    }

                    // og tilsidste slet denne mappe
                    dir.Delete();
                }
                catch
                {
                    // Ignorer fejl
                    retVal = false;
                }

            }

            return retVal;
        }

        /// <summary>
        /// Slet en given fil i et systemet
        /// </summary>
        /// <param name="fileName">Fuld filsti</param>
        /// <returns>Succes</returns>
        public static bool DeleteFile(string fileName)
        {
            // A missing file returns false, unlike DeleteFolder, which treats a missing folder as
            // success.
            if (!File.Exists(fileName))
            {
                return false;
            }

            bool retVal = false;

            // Ændre attributter på filen til normal
            try
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);

                // Fjern ReadOnly attribut, hvis den er sat (illegal filenavn giver ikke exception)
                fileInfo.Attributes = fileInfo.Attributes & ~FileAttributes.ReadOnly;

                // Slet en fil
                fileInfo.Delete();

                retVal = true;
            }
            catch
            {
                // Ignorer fejl
            }

            return retVal;
        }
    }
}
