/*
 * Private helpers of a partial poller-thread class. They build and register a driver factory per
 * locality: close the old connection, release the old factory, create the new one, and register
 * its communication handler. Thin wrappers forward timetable, exception-function and checksum
 * requests to the Engine. Persons are resolved from key codes. Deletions of timetables, control
 * units and localities are handled by posting messages or by editing the ComHandlers list, which
 * also serves as the lock for that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.IO;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public abstract partial class PollerThreadBase : IPollerThreadBase
    {
        /// <summary>
        /// Releases the factory of any existing handler for the same locality before building a new
        /// one. When Engine is null, the new factory receives null poller objects.
        /// </summary>
        private IPollerDriverFactory CreateNewFactory(ILocalityLiveData localityLiveData,                                                      
            ILocalityConnectionLiveData localityConnectionLiveData, IUpdateGeneratorContainer updateGeneratorContainer)
        {
            GetLocalityCommunicationHandler(localityLiveData.OID)?.Factory?.Release();

            IPollerObjects pollerObjects = null;
            if (Engine != null)
            {
                pollerObjects = Engine.PollerObjects;
            }

            return PollerDriverFactory.Create(localityLiveData, localityConnectionLiveData,                 
                this, m_PollerFactory.GetPollerObjectsFinder(), LogCreator, pollerObjects,
                m_ClientCommunication, m_PollerFactory, updateGeneratorContainer);
        }

        /// <summary>
        /// The old connection is closed before the new factory is created and added.
        /// </summary>
        private void UpdateFactory(ILocalityLiveData liveData, ILocalityConnectionLiveData localityConnectionLiveData,
            IUpdateGeneratorContainer updateGeneratorContainer, bool fireEvent)
        {
            CloseOldConnection(liveData);
            var factory = CreateNewFactory(liveData, localityConnectionLiveData, updateGeneratorContainer);
            AddFactory(factory, fireEvent);
        }

        /// <summary>
        /// Any handler for the same live data is removed first. The new one is then added unless it
        /// is already present, and fireEvent is passed to both steps.
        /// </summary>
        private void AddFactory(IPollerDriverFactory factory, bool fireEvent)
        {
            var newComHandler = factory.GetLocalityCommunicationHandler();

            Remove(newComHandler.LiveData, fireEvent);

            lock (ComHandlers)
            {
                if (!ComHandlers.Contains(newComHandler))
                {
                    DebugInfo.AddMethodInfoWithCallStack("");
                    ComHandlers.Add(newComHandler, fireEvent);
                }
            }
        }

        private byte GetExceptionFunction(IExceptionFunction functionNumber,
            long localityID)
        {
            return Engine.GetExceptionFunction(functionNumber, localityID);
        }

        /// <summary>
        /// A control point without DAS gets 0. Otherwise the number comes from the locality
        /// numbering, and the lookup's bool result is ignored, so the returned number is whatever
        /// the lookup writes to its out parameter.
        /// </summary>
        private byte GetDASNumber(LDControlPoint kpunkt, ILocality locality)
        {
            byte dasNumber;

            if (kpunkt.DasKind == DASType.eNone) // Ingen DAS
            {
                dasNumber = 0x00; // Reserveret til ingen DAS
            }
            else
            {
                FindLS10ObjectNumber(UniLockObjectType.eDASGroup, locality.OID,
                    kpunkt.DASGruppeOID, out dasNumber);
            }

            return dasNumber;
        }
        private bool GetSecurityLevelTimetable(out SecurityTimetable timetable, long tableOID)
        {
            return Engine.GetSecurityLevelTimetable(out timetable, tableOID);
        }
        /// <summary>
        /// Key code 0 returns null. Otherwise the live poller objects are searched first, then the
        /// data repository. If both fail, a placeholder person is built, so any nonzero code yields
        /// a person.
        /// </summary>
        private LDPerson GetPersonFromKeycode(uint keyCode)
        {
            LDPerson person = null;

            if (keyCode == 0)
                return person; // 0 == 'Ukendt nøgle'

            if (PollerObjectsFinder.GetPersonFromKeyCode(keyCode, out LDPerson personLiveData))
            {
                person = personLiveData;
            }

            if (person == null)
            {
                UniLockDBResult result = ServerController.ServerComponents.DataRepository.LoadPersonForKeycode(out dbPerson personDb,
                    out dbNoegle noegle, keyCode);

                person = new LDPerson();
                if (result == UniLockDBResult.OK)
                {
                    person.Name = personDb.ObjectName;
                    person.OID = personDb.OID;
                    // The PIN is copied only when it is active; otherwise it is 0.
                    if (personDb.PINKodeAktiv)
                        person.PINkode = (ushort)personDb.PINKode;
                    else
                        person.PINkode = 0;
                    person.KeyList = new List<dbNoegle> { noegle };
                }
                else
                {
                    person.OID = default(long);
                    person.PINkode = 0;
                    var key = new dbNoegle();
                    key.NoegleKode = keyCode;
                    person.KeyList = new List<dbNoegle> { key };
                    // The placeholder keeps the single unknown key, and its name shows the code as
                    // 8 hex digits; for example, 6699 appears as "00001a2b".
                    person.Name = string.Format("<Ukendt nøgle \"{0:x8}\">", keyCode);
                }
            }

            return person;
        }

        /// <summary>
        /// Resolves a per-locality byte number for an object through the locality-number service
        /// from the poller factory.
        /// </summary>
        private bool FindLS10ObjectNumber(UniLockObjectType objectType,
            long localityOrControlPointOid, long objectOid, out byte objectNumber)
        {
            return m_PollerFactory.GetLocalityNumbers()
                .FindLS10ObjectNumber(objectType, localityOrControlPointOid, objectOid, out objectNumber);
        }

        private void GetExceptionPeriods(out List<PackedExceptionPeriod> exceptionPeriods, out byte startYear, long tableOID)
        {
            Engine.GetExceptionPeriods(out exceptionPeriods, out startYear, tableOID);
        }

        private byte SpecialdayToKPunktValue(byte day)
        {
            return Engine.SpecialDayToControlPointValue(day);
        }

        /// <summary>
        /// Passes the enum's numeric value, cast to byte, to the byte overload.
        /// </summary>
        private byte SpecialdayToKPunktValue(CalendarPeriodType period)
        {
            return SpecialdayToKPunktValue((byte)period);
        }

        private ushort CalculateChecksumDrift(LDControlPoint controlPoint)
        {
            return Engine.CalculateChecksumDrift(controlPoint);
        }

        private ushort CalculateChecksumKeys(LDControlPoint controlPoint)
        {
            return Engine.CalculateChecksumKeys(controlPoint);
        }

        private void CalculateChecksumTimetables(long controlPointOid, out ushort checksumTimetables, out ushort checksumExceptions)
        {
            Engine.CalculateChecksumTimetablesForControlPoint(controlPointOid, out checksumTimetables, out checksumExceptions);
        }

        private void CalculateChecksumSecurityLevel(LDControlPoint controlPoint)
        {
            Engine.CalculateChecksumSecurityLevel(controlPoint);
        }


        /// <summary>
        /// Forwards the added handler's live data to the poller objects. Senders that are not
        /// locality communication handlers are ignored.
        /// </summary>
        private void OnComHandlerAdded(object sender, EventArgs e)
        {
            ILocalityCommunicationHandler localityCommunicationHandler = sender as ILocalityCommunicationHandler;

            if(localityCommunicationHandler != null)
                m_PollerFactory.GetPollerObjects().ItemAdded(localityCommunicationHandler.LiveData, e);
        }

        private void OnComHandlerRemoved(object sender, EventArgs e)
        {
            ILocalityCommunicationHandler localityCommunicationHandler = sender as ILocalityCommunicationHandler;

            if (localityCommunicationHandler != null)
                m_PollerFactory.GetPollerObjects().ItemRemoved(localityCommunicationHandler.LiveData, e);
        }
        /// <summary>
        /// Posts one delete-timetable message per locality of this thread. The ComHandlers lock is
        /// taken first, then each locality's own lock.
        /// </summary>
        private void TimeTableDeleted(long objectID)
        {
            lock (ComHandlers)
            {
                foreach (var locality in Localities)
                {
                    lock (locality)
                    {
                        dbPollerMessage message = new dbPollerMessage();
                        message.ObjectOID = objectID;
                        message.LocalityOID = locality.OID;
                        message.Type = PollerMessageType.eDeleteTimeTable;
                        AddSingleLocalityMessage(message);
                    }
                }
            }
        }
        /// <summary>
        /// Removes the control point from the first handler that lists it. SingleOrDefault throws
        /// if one handler lists the same OID twice.
        /// </summary>
        private void ControlUnitDeleted(long objectID)
        {
            if (ThreadHasKPunkt(objectID))
            {
                lock (ComHandlers)
                {
                    for (int i = 0; i < ComHandlers.Count; i++)
                    {
                        var handler = ComHandlers[i];

                        var kpunkt = handler.ControlUnits.SingleOrDefault(kp => kp.OID == objectID);
                        if (kpunkt != null)
                        {
                            // accessing the controlunits is implemented not thread safe:
                            lock (handler)
                            {
                                handler.ControlUnits.Remove(kpunkt);
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns true only when removing this locality left the thread with no handlers; the
        /// thread is then stopped and taken out of the engine once the ComHandlers lock is
        /// released, as the thread list is locked while ThreadHasKPunkt takes that lock.
        /// </summary>
        private bool LocalityDeleted(long objectID)
        {
            bool ownerDeleted = false;
            lock (ComHandlers)
            {
                for (int i = 0; i < ComHandlers.Count; i++)
                {
                    // Only the first handler with a matching OID is removed before the loop stops.
                    if (ComHandlers[i].OID == objectID)
                    {
                        ComHandlers.RemoveAt(i);

                        if (ComHandlers.Count == 0)
                        {
                            ownerDeleted = true;
                        }
                        break;
                    }
                }
            }
            if (ownerDeleted)
            {
                Engine.StopThread(this);
                Engine.RemoveThread(this);
            }
            return ownerDeleted;
        }

    }
}
