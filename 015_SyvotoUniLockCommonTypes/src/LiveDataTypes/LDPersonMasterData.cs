using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
    /// <summary>
    /// LIVE DATA wrapper for dbStamdata
    /// </summary>
    /// <remarks>
    /// Unlike a DataContract, this is a Dictionary for easy use
    /// </remarks>
    [CollectionDataContract(Namespace = Namespaces.Namespace)]
    public class LDPersonMasterData : Dictionary<MasterDataFieldNumber, string>
    {
        /// <summary>
        /// Default constructor</summary>
        public LDPersonMasterData()
        {
        }

        /// <summary>
        /// Constructor</summary>
        /// <param name="personMasterData">Person masterdata</param>
        public LDPersonMasterData(IDictionary<MasterDataFieldNumber, string> personMasterData)
            : base(personMasterData)
        {
        }

        /// <summary>
        /// Constructor</summary>
        /// <param name="personMasterData">Person masterdata</param>
        public LDPersonMasterData(IEnumerable<dbStamdata> personMasterData)
        {
            // A null source gives an empty dictionary rather than an exception.
            if (personMasterData == null)
                return;

            // A repeated field number overwrites the earlier entry, so the last row for a field
            // wins.
            foreach (var pmd in personMasterData)
            {
                this[pmd.FieldNumber] = pmd.FieldText;
            }
        }

        /// <summary>
        /// Convert to database objects
        /// </summary>
        /// <returns>Collection of database objects</returns>
        public IEnumerable<dbStamdata> ToDatabaseObjects()
        {
            // Deferred: the rows are built when enumerated, so later changes to the dictionary
            // show up in them.
            return this.Select(pmd => new dbStamdata()
            {
                FieldNumber = pmd.Key,
                FieldText = pmd.Value
            });
        }

        /// <summary>
        /// Try to get text from dictionary
        /// </summary>
        /// <param name="fieldNumber">Field number</param>
        /// <returns><para>Value of entry. / <c>string.Empty</c></para><para>string.Empty in case fieldNumber entry is not found.</para></returns>
        public string TryGetText(MasterDataFieldNumber fieldNumber)
        {
            // A missing field gives string.Empty, never null and never KeyNotFoundException. A
            // value stored as null is still returned as null.
            if (!ContainsKey(fieldNumber))
            {
                return string.Empty;
            }

            return this[fieldNumber];
        }
    }
}
