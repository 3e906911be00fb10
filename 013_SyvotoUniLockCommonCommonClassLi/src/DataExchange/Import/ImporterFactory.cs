/*
 * Picks an importer from the file extension, ignoring letter case through ToUpper. Both importers
 * get the file's full path, the data service, the session and two true flags.
 */
using System.IO;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;


namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public static class ImporterFactory
    {
        public static IUniLockImporter GetUniLockImporter(FileInfo targetFile, IDataManipulationHandler dataService, dbSessionInfo sessionInfo)
        {
            var extension = targetFile.Extension.ToUpper();
            switch (extension)
            {
                case ".XML":
                    return new XmlImport(targetFile.FullName, dataService, sessionInfo, true, true);
                case ".CSV":
                case ".TXT":
                    return new CsvImport(targetFile.FullName, dataService, sessionInfo, true, true);
                // Any other extension, including none, falls back to the XML importer.
                default:
                    return new XmlImport(targetFile.FullName, dataService, sessionInfo, true, true);
            }
        }
    }
}
