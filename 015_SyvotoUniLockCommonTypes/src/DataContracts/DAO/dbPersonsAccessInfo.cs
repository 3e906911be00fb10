/*
 * Flattens a person's access details into a data contract: the person, their timetable and two key
 * flags, KeyValid and KeyActive. KeyStatus turns the flags into a Danish status text.
 * ValidityControl has no DataMember attribute, so the data contract serializer leaves it out.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

// Person oversigt view

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbPersonsAccessInfo
    {
        [DataMember]
        public long Person_OID;
        [DataMember]
        public string Person_Name;
        [DataMember]
        public long Timetable_OID;
        [DataMember]
        public string Timetable_Name;
        [DataMember]
        public bool KeyValid;
        [DataMember]
        public bool KeyActive;

        /// <summary>
        /// Returns an empty string when the key is both valid and active. Otherwise it joins a
        /// validity phrase and an activity phrase. For example, KeyValid true with KeyActive false
        /// gives "Nøgle gyldig - har ikke aktiv nøgle".
        /// </summary>
        public string KeyStatus()
        {
            string status = String.Empty;

            if (!KeyValid || !KeyActive)
            {
                StringBuilder sb = new StringBuilder();

                if (KeyValid)
                {
                    sb.Append("Nøgle gyldig - ");
                }
                else
                {
                    sb.Append("Nøgle ikke gyldig - ");
                }

                if (KeyActive)
                {
                    sb.Append("har aktiv nøgle");
                }
                else
                {
                    sb.Append("har ikke aktiv nøgle");
                }

                status = sb.ToString();
            }

            return status;
        }

        public ValidityValues ValidityControl { get; set; }

    }
}
