/*
 * Sorts one person's validity periods by start and merges every run of overlapping or touching
 * periods into a single period. The result is exposed through Count and through enumeration in
 * start order. GyldighedsPeriodeSurveillance turns each resulting period into one start change and
 * one stop change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

// ReSharper disable RedundantUsingDirective
// ReSharper restore RedundantUsingDirective

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Gyldighedsperiode
{
    public class ValidityPeriodsCleaner : IEnumerable<dbGyldighedsPeriode>
    {
        /// <summary>
        /// Merged periods, kept in start order.
        /// </summary>
        readonly List<dbGyldighedsPeriode> m_Periodes;
        /// <summary>
        /// Last kept period, which the next period is compared with. After a merge it is the merged
        /// period, so a chain of overlaps folds into one period.
        /// </summary>
        dbGyldighedsPeriode m_LastAddedPeriod;

        public ValidityPeriodsCleaner(List<dbGyldighedsPeriode> gyldighedsPeriodeList)
        {
            m_Periodes = new List<dbGyldighedsPeriode>();
            // Sorts the caller's list in place.
            gyldighedsPeriodeList.Sort(new ValidityPeriodsComparer());

            foreach (dbGyldighedsPeriode gyldighedsPeriode in gyldighedsPeriodeList)
            {


                if (m_LastAddedPeriod != null)
                {
                    // Touching counts as overlapping: a ToDateTime equal to the next FromDateTime
                    // also merges. Example in days: for 1–10, 5–8 and 9–20, 5–8 merges into 1–10
                    // (the end stays 10), then 9–20 merges into 1–20.
                    if (m_LastAddedPeriod.ToDateTime >= gyldighedsPeriode.FromDateTime)
                    {
                        if (SyvotoTrace.Tracer != null)
                        {
                            SyvotoTrace.Tracer.TraceInformation(
                                string.Format(
                                    "ValidityPeriodsCleaner::ValidityPeriodsCleaner - Mixed overlapping periodes {0} and {1}",
                                    m_LastAddedPeriod, gyldighedsPeriode));
                        }

                        m_Periodes.Remove(m_LastAddedPeriod);

                        // The merged period keeps the earlier start and the later end, but takes
                        // TableOid and Description from the newer period.
                        AddNewPeriode(new dbGyldighedsPeriode(gyldighedsPeriode.TableOid, m_LastAddedPeriod.FromDateTime,
                                                              MaxDateTime(m_LastAddedPeriod.ToDateTime,
                                                                          gyldighedsPeriode.ToDateTime),
                                                              gyldighedsPeriode.Description));

                    }
                    else
                    {
                        AddNewPeriode(gyldighedsPeriode);
                    }
                }
                else
                {
                    AddNewPeriode(gyldighedsPeriode);
                }
            }


        }

        private DateTime MaxDateTime(DateTime dt1, DateTime dt2)
        {
            if (dt1 > dt2)
                return dt1;
            else
                return dt2;
        }

        private void AddNewPeriode(dbGyldighedsPeriode periode)
        {
            m_Periodes.Add(periode);
            m_LastAddedPeriod = periode;
        }

        public int Count => m_Periodes.Count;

        public IEnumerator<dbGyldighedsPeriode> GetEnumerator()
        {
            foreach (dbGyldighedsPeriode gyldighedsPeriode  in m_Periodes)
            {
                yield return gyldighedsPeriode;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (dbGyldighedsPeriode gyldighedsPeriode in m_Periodes)
            {
                yield return gyldighedsPeriode;
            }
        }

        private class ValidityPeriodsComparer : IComparer<dbGyldighedsPeriode>
        {

            /// <summary>
            /// Orders by FromDateTime only, with nulls last; equal starts compare as 0, and
            /// List.Sort does not keep their input order.
            /// </summary>
            public int Compare(dbGyldighedsPeriode x, dbGyldighedsPeriode y)
            {
                if (x == null && y == null) { return 0; }
                if (x == y) return 0;
                if (x == null) { return 1; }
                if (y == null) { return -1; }


                var tmpRetVal = 0;

                if (x.FromDateTime > y.FromDateTime)
                {
                    tmpRetVal = 1;
                }
                else if (x.FromDateTime < y.FromDateTime)
                {
                    tmpRetVal = -1;
                }

                return tmpRetVal;
            }
        }

    }
}
