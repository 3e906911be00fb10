/*
 * Produces a search name made of Field1, a space, then Field2.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.PersonSearchName
{
    public class PersonSearchNameGeneratorFirstnameSurname : PersonSearchNameGenerator
    {
        public PersonSearchNameGeneratorFirstnameSurname(List<DomPersonMasterFieldSetup> searchNameSetups)
            : base(searchNameSetups) { }

        public override string GetSearchName(Dictionary<MasterDataFieldNumber, string> masterData)
        {
            // Missing fields become empty strings. With neither field present the result is a
            // single space, and with only Field2 present it starts with a space.
            return this.GetFieldContent(masterData, MasterDataFieldNumber.Field1) + " " + this.GetFieldContent(masterData, MasterDataFieldNumber.Field2);
        }
    }
}
