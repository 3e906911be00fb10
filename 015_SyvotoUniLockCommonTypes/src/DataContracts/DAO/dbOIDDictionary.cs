using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// dbDictionary. OID's as Keys.
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class dbOIDDictionary : dbBaseType
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public dbOIDDictionary() : this(new Dictionary<long, string>())
        {    
        }

        /// <summary>
        /// Overloaded constructor that specifies a dictionary of OIDs and values corresponding to the OID
        /// </summary>
        /// <param name="elements"></param>
        public dbOIDDictionary(Dictionary<long, string> elements)
        {
            // The given dictionary is kept by reference, not copied, so later changes by the
            // caller show through Elements.
            TypeName = "dbOIDDictionary";
            // The private setter leaves Elements fixed after construction, except when
            // deserialization fills it.
            this.Elements = elements;
        }
        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Dictionary mapping OID to Value
        /// </summary>
        [DataMember]
        public Dictionary<long, string> Elements { get; private set; }

        #endregion // Properties
    }
} // namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
