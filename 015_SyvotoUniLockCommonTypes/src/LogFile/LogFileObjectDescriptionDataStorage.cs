namespace Syvoto.UniLock.Common.Types.LogFile
{
    using System.Runtime.Serialization;


    //*** Object description Data storage class ************************************************************
    public class LogFileObjectDescriptionDataStorage : LogFileObjectDescription
    {
        // Constructors ----------------------------------------------------------------------------
        /// <summary>
        /// Create unknown data storage description object
        /// </summary>
        public LogFileObjectDescriptionDataStorage()
            : this(DataStorageType.Unknown, string.Empty) { ;}

        /// <summary>
        /// Create data storage description.
        /// </summary>
        /// <param name="dataStoragePath">Data storage file path</param>
        public LogFileObjectDescriptionDataStorage(string dataStoragePath)
            : this(new System.IO.FileInfo(dataStoragePath))
        {;}

        /// <summary>
        /// Create data storage description.
        /// </summary>
        /// <param name="dataStorageFile">Reference to database file</param>
        public LogFileObjectDescriptionDataStorage(System.IO.FileInfo dataStorageFile)
            : this(LogFileObjectDescriptionDataStorage.GetType(dataStorageFile), LogFileObjectDescriptionDataStorage.GetName(dataStorageFile))
        { ;}

        /// <summary>
        /// Create Data storage object description without a direct reference to the Data storage object
        /// </summary>
        /// <param name="type">Storage type</param>
        public LogFileObjectDescriptionDataStorage(DataStorageType type)
            : this(type, string.Empty)
        { ;}
        
        /// <summary>
        /// Create Data storage description without a direct reference to the Data storage object
        /// </summary>
        /// <param name="type">Database type</param>
        /// <param name="name">DataStorage name</param>
        public LogFileObjectDescriptionDataStorage(DataStorageType type, string name)
            : base(LogFileObjectCatagory.DataStorage, name)
        {
            // The category is always DataStorage; only the storage type varies.
            this.Type = type;
        }



        // *** Members ------------------------------------------------------------------------------
        /// <summary>
        /// Get Data storage type.
        /// </summary>
        [DataMember]
        public DataStorageType Type { get; private set; }
        // Methods ---------------------------------------------------------------------------------
        /// <summary>
        /// Get data storage type from a reference to data storage file
        /// </summary>
        /// <param name="file">Reference to file.</param>
        /// <returns>Data storage file.</returns>
        private static DataStorageType GetType(System.IO.FileInfo file)
        {
            // ToUpper makes the extension match case-insensitive, so "lock.Mdb" gives
            // AccessDatabase. A null file or a name with no extension gives Unknown.
            switch (file != null ? file.Extension.ToUpper() : string.Empty)
            {
                case ".MDB" :
                    return DataStorageType.AccessDatabase;
                case ".CSV" :
                // .txt files count as CSV, the same as .csv.
                case ".TXT" :
                    return DataStorageType.CsvFile;
                case ".XML" :
                    return DataStorageType.XmlFile;
                default :
                    return DataStorageType.Unknown;
            }
        }

        /// <summary>
        /// Get data storage name from a reference to data storage file
        /// </summary>
        /// <param name="file">Reference to file.</param>
        /// <returns>Data storage name(Just the name of the file).</returns>
        private static string GetName(System.IO.FileInfo file)
        {
            // Only the file name with its extension becomes the description name, so
            // "dir\lock.mdb" gives "lock.mdb".
            string name = file != null ? file.Name : null;
            // A null file gives an empty name, never null.
            return name ?? string.Empty;
        }
    }
}
