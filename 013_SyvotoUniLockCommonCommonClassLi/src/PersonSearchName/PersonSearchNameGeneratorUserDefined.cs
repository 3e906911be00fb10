/*
 * Builds a search name from the configured setups, taken in FieldNumber order from 0 and chained
 * so that separators appear only between filled fields.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.PersonSearchName
{
    public class PersonSearchNameGeneratorUserDefined : PersonSearchNameGenerator
    {
        public PersonSearchNameGeneratorUserDefined(List<DomPersonMasterFieldSetup> searchNameSetups)
            : base(searchNameSetups) { }

        public override string GetSearchName(Dictionary<MasterDataFieldNumber, string> masterData)
        {
            SearchNamePart searchNamePartFirst = null;
            int nextIndex = 0;
            while (true)
            {
                // Each pass scans the whole list for the next number, and with duplicates the
                // first one in list order wins. A gap ends the search, so setups 0, 1 and 3 use
                // only 0 and 1, and a list without 0 gives an empty string.
                DomPersonMasterFieldSetup fieldSetup = this.m_SearchNameSetups.FirstOrDefault(n => n.FieldNumber == nextIndex);
                nextIndex++;
                if (fieldSetup == null)
                {
                    if (searchNamePartFirst == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return searchNamePartFirst.Build();
                    }
                }
                else
                {
                    // The part is created even when its field is empty, because it may still
                    // supply the separator before later text.
                    SearchNamePart searchNamePartNext = new SearchNamePart(fieldSetup.LeadingSeparator, this.GetFieldContent(masterData, fieldSetup.MasterDataFieldNumber));
                    if (searchNamePartFirst == null)
                    {
                        searchNamePartFirst = searchNamePartNext;
                    }
                    else
                    {
                        searchNamePartFirst.AddPart(searchNamePartNext);
                    }
                }
            }
        }
    }
}
