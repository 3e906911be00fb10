/*
 * Keeps, per person OID, the single pending validity change that came due while the license was
 * inactive, and returns all of them at once when the license is activated again.
 * GyldighedsPeriodeSurveillance fills it through Update and DeactivateLicense and drains it
 * through ActivateLicense.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Gyldighedsperiode
{
    public class GyldighedsPeriodeStateChangeBuffer
    {
        #region Fields

        /// <summary>
        /// Keyed by person OID, so each person holds at most one pending change.
        /// </summary>
        readonly Dictionary<long, GyldighedsPeriodeChange> m_EventBuffer;
        #endregion


        public GyldighedsPeriodeStateChangeBuffer() {
            m_EventBuffer = new Dictionary<long, GyldighedsPeriodeChange>();
        }
        
        public void DeactivateLicense(List<GyldighedsPeriodeChange> PersonList){
            foreach(GyldighedsPeriodeChange change in PersonList) 
            {
                if (change.ChangeState == GyldighedsPeriodeChangeState.gpStart)
                {
                    // Dictionary.Add throws ArgumentException when the person is already buffered.
                    m_EventBuffer.Add(change.PersonOID, new GyldighedsPeriodeChange(DateTime.MinValue, GyldighedsPeriodeChangeState.gpStop, change.PersonOID));
                }
                else
                {
                    // Entries added earlier in the loop stay in the buffer when this throws.
                    throw new ArgumentException("GyldighedsPeriodeChangeState.gpStop not allowed");
                }
            }


        }

        /// <summary>
        /// Returns a snapshot of the buffered changes and empties the buffer.
        /// </summary>
        public List<GyldighedsPeriodeChange> ActivateLicense() {
            var tmpRetVal = m_EventBuffer.Values.ToList();
            m_EventBuffer.Clear();

            return tmpRetVal;
        }


        public void Update(GyldighedsPeriodeChange Change){
            if (Change.ChangeState == GyldighedsPeriodeChangeState.gpStop)
            {
                // A later stop for the same person replaces the earlier one; a start removes the
                // held stop, so stop followed by start leaves nothing to report.
                m_EventBuffer[Change.PersonOID] = Change;
            }
            else if (Change.ChangeState == GyldighedsPeriodeChangeState.gpStart)
            {
                m_EventBuffer.Remove(Change.PersonOID);
            }
        }

        public void Clear() {
            m_EventBuffer.Clear();
        }
    }
}
