/*
 * Mutable holder for one person during import. It keeps the person row, master data, keys, rights
 * and validity periods as loaded. Alongside them are the imported group rights keyed by UInt32,
 * imported periods as date, date and string tuples, an identification value, a phone-number-as-key
 * flag and a hash code.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    public class ImportEditPerson
    {
        public dbPerson Person { get; set; }
        public LDPersonMasterData MasterData { get; set; }
        public List<dbNoegle> Keys { get; set; }
        public List<dbPersonDirectAccessRight> DirectAccessRights { get; set; }
        public List<PersonGroupMembership> GroupAccessRights { get; set; }
        public List<dbGyldighedsPeriode> ValidityPeriods { get; set; }
        public SortedList<UInt32, ImportEditGroupAccessRight> ImportGroupAccessRights { get; set; }
        public List<Tuple<DateTime, DateTime, string>> ImportValidityPeriods { get; set; }
        public Object IdentificationValue { get; set; }
        public bool UsePhoneNumberAsKey { get; set; }
        public HashCode ImportHashCode { get; set; }
    }
}
