/*
 * Builds a person's search name from master data using user-defined name-field settings. Settings
 * are read in order of FeltNr starting at 0, each naming a master-data field and a leading
 * separator; the parts are chained onto the first part and joined by its Build method. The list
 * and array overloads first convert their input to the field-number dictionary and then reuse the
 * same logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.PersonSearchName
{
    public class PersonSearchNameGeneratorUserdefined : PersonSearchNameGenerator
    {
        public PersonSearchNameGeneratorUserdefined(List<dbNavnefeltUdfyldning> nameFieldSettings) : base(nameFieldSettings) { }

        public override string GetSearchName(Dictionary<StamdataFieldNumber, string> masterData)
        {
            PersonSearchNameGenerator.SearchNamePart person_1st_namepart = null;

            int index = 0;
            dbNavnefeltUdfyldning namePart;
            do
            {
                // The loop stops at the first FeltNr with no setting, so numbers 0, 1 and 3 yield
                // only parts 0 and 1; duplicate numbers use the first match.
                namePart = m_NameFieldSettings.FirstOrDefault(n => n.FeltNr == index);
                index++;
                if (namePart != null)
                {
                    // StamdataFeltNr is narrowed to a byte before the enum cast.
                    PersonSearchNameGenerator.SearchNamePart new_first_namepart = new PersonSearchNameGenerator.SearchNamePart(namePart.LeadingSeparator, GetFieldContent(masterData, (StamdataFieldNumber)(byte)namePart.StamdataFeltNr));
                    if (person_1st_namepart == null)
                        // we have no pointer yet so point to this namepart
                        person_1st_namepart = new_first_namepart;
                    else
                        // we have a pointer so add the namepart
                        person_1st_namepart.AddPart(new_first_namepart);
                }
            } while (namePart != null);
            // return person firstname
            if (person_1st_namepart == null) return String.Empty;
            return person_1st_namepart.Build();
        }
        #region Obsolete methods
        public override string GetSearchName(List<string> masterData)
        {
            return GetSearchName(ConvertMasterData(masterData));
        }
        public override string GetSearchName(string[] masterData)
        {
            return GetSearchName(ConvertMasterData(masterData));
        }
        #endregion
    }
}
