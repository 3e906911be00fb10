using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Gyldighedsperiode
{
    /// <summary>
    /// The validity period changes still to come. After Sort the earliest change is first, and it is
    /// the one NextItem returns and RemoveNextItem removes.
    /// </summary>
    public class GyldighedsPeriodeDataList : List<GyldighedsPeriodeChange>
    {
        /// <summary>
        /// The first change in the list, or null when it is empty.
        /// </summary>
        public GyldighedsPeriodeChange NextItem => Count > 0 ? this[0] : null;

        public void RemoveNextItem()
        {
            if (Count > 0)
                RemoveAt(0);
        }

        public void RemovePerson(long personOid)
        {
            RemoveAll(change => change.PersonOID == personOid);
        }

        /// <summary>
        /// For each person, the person's first change in the list when that change has the given
        /// state.
        /// </summary>
        public List<GyldighedsPeriodeChange> GetPersonsWithFirstState(GyldighedsPeriodeChangeState state)
        {
            return this.GroupBy(change => change.PersonOID)
                       .Select(changes => changes.First())
                       .Where(change => change.ChangeState == state)
                       .ToList();
        }
    }
}
