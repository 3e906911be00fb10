/*
 * Records one dated change of state for a person, identified by PersonOID. It orders changes by
 * date alone through the explicitly implemented IComparable. Sorting an array or a non-generic
 * list of changes therefore puts them in chronological order.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Structs
{
    [DataContract(Namespace = NamespaceConstants.GLOBAL_DATACONTRACT_NAMESPACE_ATTR)]
    public class GyldighedsPeriodeChange : IComparable
    {
        public GyldighedsPeriodeChange(DateTime changeDate, GyldighedsPeriodeChangeState changeState, long personOID)
        {
            ChangeDate = changeDate;
            ChangeState = changeState;
            PersonOID = personOID;
        }

        [DataMember]
        public DateTime ChangeDate { get; set; }

        [DataMember]
        public GyldighedsPeriodeChangeState ChangeState { get; set; }

        #region Additional info fields

        [DataMember]
        public long PersonOID { get; set; }

        #endregion

        #region IComparable

        /// <summary>
        /// Only ChangeDate is compared, so two changes at the same moment compare equal whatever
        /// their state or person. Any other object, including null, throws ArgumentException.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (obj is GyldighedsPeriodeChange)
            {
                GyldighedsPeriodeChange gpc = (GyldighedsPeriodeChange)obj;
                return ChangeDate.CompareTo(gpc.ChangeDate);
            }
            else
            {
                throw new ArgumentException("object is not a GyldighedsPeriodeChange");
            }
        }

        public override string ToString()
        {
            // The invariant culture keeps the date text the same on every machine.
            return string.Format("{0} : {1} (Person OID={2})", ChangeDate.ToString(System.Globalization.CultureInfo.InvariantCulture), ChangeState, PersonOID);
        }

        #endregion
    }
}
