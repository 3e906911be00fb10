using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer
{
    /// <summary>
    /// LS10-Lokalitetsnumre skal oprettes (som minimum) med første tal i første område for hver controlboks/lokalitet.
    /// Der skal altså være unikke tal for relæer, dørmiljøer, ind- og udgange, timere osv., men ikke for virtuelle tabeller, områder og lokaliteter
    /// </summary>
    public class LocalityNumbers : ILocalityNumbers
    {
        /// <summary>
        /// Cache of assigned numbers per locality or control box OID, filled from the repository on
        /// first use. The lists themselves are read and changed under the lock.
        /// </summary>
        private readonly Dictionary<long, List<dbLokalitetsNummer>> m_LocalityNumbers;
        private readonly IDataRepository m_DataRepository;

        /// <summary>
        /// Guards the dictionary, the list edits done in the Remove methods and the count, and the
        /// number assignment.
        /// </summary>
        private readonly object m_LockObject = new object();

        private LocalityNumbers()
        {
            m_LocalityNumbers = new Dictionary<long, List<dbLokalitetsNummer>>();
        }

        public LocalityNumbers(IDataRepository dataRepository)
            :this()
        {
            m_DataRepository = dataRepository;
        }

        /// <summary>
        /// Get the number of specified UniLockObject type in specified locality/controlpoint.
        /// </summary>
        /// <param name="objectType">UnilockObjectType for the object to produce no. for.</param>
        /// <param name="localityOrControlPointOid">the locality-/controlbox OID.</param>
        /// <param name="objectOid">the object to produce no. for.</param>
        /// <returns>the no. for the requested object in the given locality.</returns>
        /// <remarks>The object is added if it does not exist.</remarks>
        public byte GetLocalityObjectNumber(UniLockObjectType objectType, long localityOrControlPointOid, long objectOid)
        {
            bool found = false;
            byte objNo = 0;
            List<dbLokalitetsNummer> localityNumbers;
            bool isCached;

            // The lookup and the later store are separate locks, so two threads that both miss can
            // each load from the repository; the first stored list is kept and used by both.
            lock (m_LockObject)
            {
                isCached = m_LocalityNumbers.TryGetValue(localityOrControlPointOid, out localityNumbers);
            }

            if (!isCached)
            {
                // A failed load is not cached, and no number is assigned for the locality.
                if (m_DataRepository.LoadLokalitetsNumre(out localityNumbers, localityOrControlPointOid) != UniLockDBResult.OK)
                {
                    throw new IndexOutOfRangeException();
                }
                lock (m_LockObject)
                {
                    if (m_LocalityNumbers.TryGetValue(localityOrControlPointOid, out List<dbLokalitetsNummer> cachedNumbers))
                    {
                        localityNumbers = cachedNumbers;
                    }
                    else
                    {
                        m_LocalityNumbers[localityOrControlPointOid] = localityNumbers;
                    }
                }
            }

            // Matches on both type and object OID, so the same object can hold different numbers
            // for different types.
            lock (m_LockObject)
            {
                dbLokalitetsNummer existing = localityNumbers.FirstOrDefault(lnr => lnr.Slags == objectType && lnr.ObjektOid == objectOid);
                if (existing != null)
                {
                    objNo = existing.ObjektNummer;
                    found = true;
                }

                if (!found)
                {
                    // MakeNewTableNumber takes the type from the OID itself, not from objectType, so a
                    // new number is stored under the OID-derived type.
                    objNo = MakeNewTableNumber(localityNumbers, localityOrControlPointOid, objectOid);
                    // Zero means no free number or an unsupported type, since valid numbers start at
                    // 1.
                    found = objNo != 0;
                }
            }
            if (!found)
            {
                // Callers that need a bool result go through FindLS10ObjectNumber, which catches
                // this.
                throw new IndexOutOfRangeException();
            }
            return objNo;
        }

        /// <summary>
        /// Remove a locality from the list (probably because one of the objects was updated).
        /// </summary>
        /// <param name="localityOrControlPointOid">OID of the locality to remove.</param>
        public void RemoveLocality(long localityOrControlPointOid)
        {
            lock (m_LockObject)
            {
                // Only drops the cache; the next lookup reloads the locality from the repository.
                m_LocalityNumbers.Remove(localityOrControlPointOid);
            }
        }

        /// <summary>
        /// Remove an object from a locality.
        /// The ObjectNumber is available from the control box again.
        /// </summary>
        /// <param name="controlPointOid">the OID of the controlbox where the object is added in a locality.</param>
        /// <param name="tableOid">the object to remove from a locality.</param>
        public void RemoveLocalityNumber(long controlPointOid, long tableOid)
        {
            lock (m_LockObject)
            {
                if (m_LocalityNumbers.TryGetValue(controlPointOid, out List<dbLokalitetsNummer> localityNumbers))
                {
                    // Matches on object OID only, whatever the type, and removes just the first
                    // match.
                    dbLokalitetsNummer lObjNo = localityNumbers.Find(i => (i.ObjektOid == tableOid));
                    if (lObjNo != null)
                    {
                        localityNumbers.Remove(lObjNo);
                    }
                }
            }
            // The stored row is deleted as a Table entry even when the locality is not cached.
            m_DataRepository.DeleteLocalityNumber(controlPointOid, UniLockObjectType.Table, tableOid);
        }

        /// <summary>
        /// Remove an object from all of the localities it is part of.
        /// The ObjectNumber is available from the control box again.
        /// But it should probably be used for all, that is not controlboxes or localities.
        /// </summary>
        /// <param name="tableOid">the OID of the table to remove (OID's for tables is globally unique).</param>
        public void RemoveLocalityNumber(long tableOid)
        {
            lock (m_LockObject)
            {
                // Touches only cached localities and never the repository, so uncached or reloaded
                // localities still hold the numbers.
                foreach (List<dbLokalitetsNummer> localityNumbers in m_LocalityNumbers.Values)
                {
                    // The index only advances when nothing is removed, so adjacent matches are not
                    // skipped.
                    for (int i = 0; i < localityNumbers.Count; )
                    {
                        if (localityNumbers[i].ObjektOid == tableOid)
                        {
                            localityNumbers.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the number of added objects of specified UniLockObjectType for the given locality/controlpoint.
        /// </summary>
        /// <param name="objectType">the object type to find.</param>
        /// <param name="localityOrControlPointOid">the locality or controlbox OID.</param>
        /// <returns>the number of added object of the specified type in the given locality.</returns>
        /// <remarks>This does not call the LS10 controller, but can be used as a workaround to list objects not supported by the LS10.</remarks>
        public int NumberOfObjectsForLocality(UniLockObjectType objectType, long localityOrControlPointOid)
        {
            int numberOfObjects = 0;
            lock (m_LockObject)
            {
                // Returns 0 for a locality that is not cached yet, even if numbers are stored for
                // it.
                if (m_LocalityNumbers.TryGetValue(localityOrControlPointOid, out List<dbLokalitetsNummer> localityNumbers))
                {
                    numberOfObjects = localityNumbers.Where(ln => ln.Slags == objectType).Count();
                }
            }
            return numberOfObjects;
        }

        /// <summary>
        /// Find the LS10 number for the specified table in the specified locality.
        /// </summary>
        /// <param name="objectType">The UniLockObjectType for the object to produce no. for.</param>
        /// <param name="localityOrControlPointOID">The locality- or controlbox OID.</param>
        /// <param name="objectOID">The OID of the object to get no. for.</param>
        /// <param name="objectNumber">the no. for the requested object in the given locality.</param>
        /// <returns>True if the no. was found, else false.</returns>
        public bool FindLS10ObjectNumber(UniLockObjectType objectType, long localityOrControlPointOID, long objectOID, out byte objectNumber)
        {
            if (objectType == UniLockObjectType.Table)
            {
                // Exception for special or well-known table OIDs
                if (objectOID == 0L ||
                    objectOID == 1L ||
                    objectOID == 2L ||
                    objectOID == 4L)
                {
                    objectNumber = 0;
                    return true;
                }
            }

            bool res = true;
            try
            {
                objectNumber = GetLocalityObjectNumber(objectType, localityOrControlPointOID, objectOID);
            }
            catch
            {
                res = false;
                objectNumber = 0;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Kunne ikke generere lokalitetsnummer for {objectType} ID:{objectOID}"));
            }
            return res;
        }

        /// <summary>
        /// Make a new table number for the specified table.
        /// </summary>
        /// <param name="localityNumbers">List of added objects for the locality it must be added to.</param>
        /// <param name="localityOrControlPointOid">The locality or controlbox.</param>
        /// <param name="objectOid">The table to assign the number to.</param>
        /// <returns>Returns the number or zero if not found, and not possible to add.</returns>
        private byte MakeNewTableNumber(List<dbLokalitetsNummer> localityNumbers, long localityOrControlPointOid, long objectOid)
        {
            byte objNo = 0;

            UniLockObjectType objType = UniLockOID.GetTypeFromOID(objectOid);
            try
            {
                // Lists every allowed number for the type and removes those already taken; the
                // lowest free one is used, so freed numbers are reused first. With 1, 2 and 4
                // taken, the next is 3.
                var possiblePositions = BuildPossibleNumbersList(objType).ToList();
                foreach (var lNr in localityNumbers)
                {
                    if (lNr.Slags == objType && possiblePositions.Contains(lNr.ObjektNummer))
                    {
                        possiblePositions.Remove(lNr.ObjektNummer);
                    }
                }

                if (possiblePositions.Count > 0)
                {
                    objNo = possiblePositions[0];

                    dbLokalitetsNummer lNr = new dbLokalitetsNummer();
                    lNr.LokalitetOid = localityOrControlPointOid;
                    lNr.ObjektOid = objectOid;
                    lNr.ObjektNummer = objNo;
                    lNr.Slags = objType;

                    // Saved before the cache list is updated; if saving throws anything but
                    // ArgumentException it propagates and the number is not cached.
                    m_DataRepository.SaveLokalitetsNumre(lNr);

                    localityNumbers.Add(lNr);
                }
            }
            catch (ArgumentException e)
            {
                // The tracer is checked for null here but not in FindLS10ObjectNumber.
                if (SyvotoTrace.Tracer != null)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("ArgumentException  {0}  objectOID={1}  objectType={2}", e.ToString(), objectOid, objType));
                }
            }

            return objNo;
        }

        private IEnumerable<byte> BuildPossibleNumbersList(UniLockObjectType objectType)
        {
            //Lokalitetsnr for bokse er på 1..50
            //Lokalitetsnr for områder er 1..63
            //Lokalitetsnr for inputs er 1..99.
            byte numbers;
            // Types other than these three throw, which MakeNewTableNumber turns into a return of
            // 0.
            if (objectType == UniLockObjectType.Table) { numbers = 50; }
            else if (objectType == UniLockObjectType.Input) { numbers = 99; }
            else if (objectType == UniLockObjectType.Locality) { numbers = 63; }
            else { throw new ArgumentException("Unsupported type"); }
            List<byte> b = new List<byte>(numbers);
            // Upper bounds are at most 99, so the byte counter cannot wrap past 255.
            for (byte i = 1; i <= numbers; i++)
            {
                b.Add(i);
            }
            return b;
        }
    }
}
