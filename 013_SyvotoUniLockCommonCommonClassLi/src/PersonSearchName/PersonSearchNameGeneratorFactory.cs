/*
 * Maps a search name mode to its generator. The input is either a given setup list or four field
 * numbers and three separators, which are turned into such a list.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.PersonSearchName
{
    public static class PersonSearchNameGeneratorFactory
    {
        public static IPersonSearchNameGenerator GetGenerator(AutoGenerateSearchname searchNameGenerateMode, List<DomPersonMasterFieldSetup> searchNameSetups)
        {
            switch (searchNameGenerateMode)
            {
                case AutoGenerateSearchname.None:
                    return new PersonSearchNameGeneratorNone(searchNameSetups);
                case AutoGenerateSearchname.FirstnameSurname:
                    return new PersonSearchNameGeneratorFirstnameSurname(searchNameSetups);
                case AutoGenerateSearchname.SurnameFirstname:
                    return new PersonSearchNameGeneratorSurnameFirstname(searchNameSetups);
                case AutoGenerateSearchname.UserDefined:
                    return new PersonSearchNameGeneratorUserDefined(searchNameSetups);
                // Any value outside the four listed cases returns null, so the caller gets no
                // generator and no exception.
                default:
                    return null;
            }
        }

        public static IPersonSearchNameGenerator GetGenerator(
            AutoGenerateSearchname searchNameMode, 
            MasterDataFieldNumber fieldNumber1, 
            MasterDataFieldNumber fieldNumber2, 
            MasterDataFieldNumber fieldNumber3,
            MasterDataFieldNumber fieldNumber4, 
            string separator1, 
            string separator2, 
            string separator3)
        {
            // The numbers run from 0 to 3, so the user defined generator, which looks up setups by
            // consecutive FieldNumber starting at 0, finds all four. The first separator is empty
            // because the separator of a leading part is never written. Each separator goes before
            // the field it is paired with, so separator1 sits between the first and second fields
            // only when both sides have content.
            List<DomPersonMasterFieldSetup> searchNameSetups = new List<DomPersonMasterFieldSetup>()
                                                              {
                                                                  new DomPersonMasterFieldSetup() { FieldNumber = 0, LeadingSeparator = string.Empty, MasterDataFieldNumber = fieldNumber1 },
                                                                  new DomPersonMasterFieldSetup() { FieldNumber = 1, LeadingSeparator = separator1, MasterDataFieldNumber = fieldNumber2 },
                                                                  new DomPersonMasterFieldSetup() { FieldNumber = 2, LeadingSeparator = separator2, MasterDataFieldNumber = fieldNumber3 }, 
                                                                  new DomPersonMasterFieldSetup() { FieldNumber = 3, LeadingSeparator = separator3, MasterDataFieldNumber = fieldNumber4 }
                                                              };
            // Delegates to the list overload, so both entry points share one mode switch,
            // including its null default.
            return PersonSearchNameGeneratorFactory.GetGenerator(searchNameMode, searchNameSetups);
        }
    }
}
