/*
 * Produces a search name made of Field2, a comma and a space, then Field1.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.PersonSearchName
{
    public class PersonSearchNameGeneratorSurnameFirstname : PersonSearchNameGenerator
    {
        public PersonSearchNameGeneratorSurnameFirstname(List<DomPersonMasterFieldSetup> searchNameSetups)
            : base(searchNameSetups) { }

        public override string GetSearchName(Dictionary<MasterDataFieldNumber, string> masterData)
        {
            // Missing fields read as empty, so no data yields ", " and a lone Field1 value X
            // yields ", X".
            return this.GetFieldContent(masterData, MasterDataFieldNumber.Field2) + ", " + this.GetFieldContent(masterData, MasterDataFieldNumber.Field1);
        }
    }
}
