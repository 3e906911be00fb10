/*
 * Generator for the mode that creates no search name: for any master data, null included,
 * GetSearchName returns an empty string without reading a single field.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.PersonSearchName
{
    public class PersonSearchNameGeneratorNone : PersonSearchNameGenerator
    {
        public PersonSearchNameGeneratorNone(List<DomPersonMasterFieldSetup> searchNameSetups)
            : base(searchNameSetups) { }

        public override string GetSearchName(Dictionary<MasterDataFieldNumber, string> masterData)
        {
            return string.Empty;
        }
    }
}
