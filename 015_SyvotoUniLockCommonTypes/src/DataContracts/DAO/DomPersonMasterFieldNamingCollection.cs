/*
 * Wraps a serializable list of field-naming entries and looks up names by field number, given
 * either as the enum or as a raw integer that is converted first.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = DataContractNamespace.Namespace)]
    public class DomPersonMasterFieldNamingCollection
    {
        [DataMember]
        public List<DomPersonMasterFieldNaming> Elements;

        public DomPersonMasterFieldNamingCollection()
        {
            this.Elements = new List<DomPersonMasterFieldNaming>();
        }

        public DomPersonMasterFieldNamingCollection(List<DomPersonMasterFieldNaming> elementList)
        {
            // The new list holds the same element references, so adding or removing on either list
            // does not affect the other; a null list throws.
            this.Elements = new List<DomPersonMasterFieldNaming>(elementList);
        }

        public bool LookupField(MasterDataFieldNumber fieldNumber, out string fieldContent)
        {
            // If there are duplicates, the first entry in list order wins, e.g. two entries for
            // one number return the earlier entry's name.
            var result = this.Elements.FirstOrDefault(n => n.FieldNumber == fieldNumber);
            if (result != null)
            {
                fieldContent = result.FieldName;
                return true;
            }

            fieldContent = string.Empty;
            return false;
        }

        public bool LookupField(int number, out string fieldContent)
        {
            MasterDataFieldNumber fieldNumber;
            // A number the conversion rejects ends as a miss with an empty string, the same as an
            // unknown field.
            if (MasterDataFieldNumberUtils.TryGet(out fieldNumber, number))
            {
                return this.LookupField(fieldNumber, out fieldContent);
            }

            fieldContent = string.Empty;
            return false;
        }
    }
}
