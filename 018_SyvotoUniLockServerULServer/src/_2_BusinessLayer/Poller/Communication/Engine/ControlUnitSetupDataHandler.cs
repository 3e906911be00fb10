/*
 * Builds the byte blocks the poller sends to a control unit. These are a 98-byte setup block, key
 * data and a 192-byte special day calendar. The setup block comes from the stored control point,
 * its log setup, DAS alarm setup and forced security levels. Key data comes either from effective
 * access rights or from pending poller messages. Every collaborator is reached through the
 * business layer factory on each access, and every timetable or DAS group OID is turned into the
 * object number the unit uses via FindLS10ObjectNumber. The setup block is zero-filled first, and
 * each Set method then writes its own fixed byte offsets, so a setting that is off or cannot be
 * resolved leaves zero or a marker byte in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.ValidityPeriods;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine
{
    /// <summary>
    /// Holds no state besides the factory; each block is returned through out parameters or a new
    /// list.
    /// </summary>
    public class ControlUnitSetupDataHandler
    {
        /// <summary>
        /// DAS group numbers index two 8-byte bitmasks (bytes 67–74 and 75–82), so their 64 bits
        /// cover numbers 0 to 63; 63 / 8 = 7 lands on the last byte of each mask.
        /// </summary>
        private const byte MaxDASGroupNumber = 63;

        /// <summary>
        /// Source of every collaborator below; the properties call through it on each access rather
        /// than caching what it returns.
        /// </summary>
        private readonly IBusinessLayerFactory m_BizLayerFactory;

        /// <summary>
        /// The factory is stored as given; every property and data lookup in this class
        /// dereferences it.
        /// </summary>
        public ControlUnitSetupDataHandler(IBusinessLayerFactory bizLayerFactory)
        {
            m_BizLayerFactory = bizLayerFactory;
        }

        //Find controline unit for data
        public IPollerObjectsFinder PollerObjectsFinder =>
            m_BizLayerFactory.GetPollerFactory().GetPollerObjectsFinder();

        private IDataManipulationHandler DataManipulation =>
            m_BizLayerFactory.GetBusinessLayerManager().DataManipulation;

        public IActivityLogHandler ActivityLogHandler =>
            m_BizLayerFactory.GetActivityLogFactory().GetActivityLogHandler();

        private IPollerEngine Engine => m_BizLayerFactory.GetPollerFactory().GetPollerEngine();

        /// <summary>
        /// Read through the poller engine each time SetStatus needs one of its flags.
        /// </summary>
        private dbIndstillingsOmgivelse ProgramEnvironment => Engine.ProgramEnvironment;

        /// <summary>
        ///     Create the command - string
        /// </summary>
        public bool CreateDriftString(long controlUnitOID, out List<byte> data, bool createForChecksum)
        {
            // Capacity 98 is the block length: ResetList pads up to Capacity, so the buffer
            // becomes 98 zero bytes. If either lookup fails, data is returned empty with false.
            data = new List<byte>(98);
            var retVal = false; ;

            // The locality found here is used only by SetDAS, as the scope for DAS group numbers
            // and as the name in its log entry.
            if (PollerObjectsFinder.GetControlUnitAndLocality(controlUnitOID, out var _controlPoint, out var pLokalitet))
            {
                if (DataManipulation.Controlpoint.Load(out var kpunkt, out var rLogOpsaetning,
                        out var rLogOpsaetningsTidstabelList, out _, out var alarmSetup, out var securitySettings,
                        controlUnitOID) == UniLockDBResult.OK)
                {
                    retVal = true;
                    // Must run before the setters, because they assign by index and a List indexer
                    // throws for positions not yet added.
                    ResetList(ref data);

                    //Calculate Timetable numbers for this k-punkt
                    SetUnlockedTime(data, kpunkt);
                    SetSecurityLevelTimeTable(data, kpunkt);
                    SetDefaultSecurityLevel(data, kpunkt);
                    SetNumbersOfKeys(data, kpunkt);
                    SetCommonPinCode(data, kpunkt);
                    SetStatus(data, kpunkt);
                    SetOvervaagningsOpmaerksomhedssignalForsinkelse(data, kpunkt);
                    SetTimeBeforeAlarm(data, kpunkt);
                    SetOutputTimeControl(data, kpunkt);
                    SetLogOfInput(data, kpunkt);
                    SetLogGroups(data, rLogOpsaetning, rLogOpsaetningsTidstabelList, kpunkt);
                    SetDoorSuvaileance(data, kpunkt);
                    // createForChecksum matters only when a DAS group has no object number: byte
                    // 63 then becomes 0xFF and a log entry is added.
                    SetDAS(data, createForChecksum, alarmSetup, kpunkt, pLokalitet);
                    SetAssultCode(data, kpunkt);
                    // Forced security levels go last at offset 94. CopyList writes them only if
                    // the whole list fits into bytes 94–97. So up to two settings (four bytes) are
                    // written, while three or more leave those bytes zero.
                    CopyList(data, 94, SetForcedSecurityLevel(kpunkt, securitySettings));
                }
            }

            // True only when both the control unit lookup and the control point load succeeded.
            return retVal;
        }

        public bool
            CreateSendKeysString(LDControlPoint kPunkt, out List<byte> data,
                out ushort numberOfKeys)
        {
            var retval = false;
            numberOfKeys = 0;
            data = new List<byte>();
            // On load failure the method returns false with an empty list and zero keys, and
            // traces a warning instead of throwing.
            if (DataRepository.LoadCalculatedEffectiveAccessRightsForControlPoint(kPunkt.OID,
                    out var accessRights) == UniLockDBResultEnums.OK)
            {
                retval = true;
                CreateSendKeysFromAccessRights(kPunkt, accessRights, data, out numberOfKeys);
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(
                    $"Could not load effective access rights for k-punkt ID {kPunkt.OID}");
            }

            return retval;
        }

        /// <summary>
        /// Appends key data for each access right whose person the poller finder knows and whom
        /// ValidityPeriodCalculator accepts; other rights are skipped without a trace. numberOfKeys
        /// is whatever the last AddKeyDataForAllActiveKeys call reported, and stays 0 if none ran.
        /// </summary>
        public void CreateSendKeysFromAccessRights(LDControlPoint controlPoint,
            IEnumerable<dbEffektivAdgangsRettighed> accessRights, List<byte> data, out ushort numberOfKeys)
        {
            numberOfKeys = 0;
            foreach (var item in accessRights)
            {
                if (PollerObjectsFinder.GetPerson(item.PersonOid, out var person))
                {
                    if (ValidityPeriodCalculator.CheckValid(person))
                    {
                        // A right without a timetable gives OID 0, which is then looked up like
                        // any other OID.
                        var timetableOid = item.TidstabelOid.GetValueOrDefault();
                        //FIND TIDSTABEL \\
                        if (FindLS10ObjectNumber(UniLockObjectType.Timetable, controlPoint.OID, timetableOid,
                            out var timetableObjectNumber))
                        {
                            // The timetable lookup is scoped to the control point OID, as every
                            // timetable lookup in this class is.
                            person.AddKeyDataForAllActiveKeys(timetableObjectNumber, controlPoint.PINUnderstoettet,
                                out numberOfKeys, data);
                        }
                        else
                        {
                            SyvotoTrace.Tracer.TraceWarningWithMethodInfo(
                                $"Failed getting object number for timetable '{timetableOid}' in control point '{controlPoint.Name}': ");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same kind of output as the other overload, but driven by poller messages: ObjectOID
        /// names the person, SecondOID the timetable and KeyCode the single key to add. This path
        /// also requires person.KeyActive and reports no key count.
        /// </summary>
        public void CreateSendKeysFromAccessRights(LDControlPoint controlPoint,
            IEnumerable<dbPollerMessage> pollerMessages,
            List<byte> data)
        {
            foreach (var pollerMessage in pollerMessages)
            {
                // Messages whose ObjectOID is not found as a person are skipped silently.
                if (PollerObjectsFinder.GetPerson(pollerMessage.ObjectOID, out var person))
                {
                    if (person.KeyActive && ValidityPeriodCalculator.CheckValid(person))
                    {
                        //FIND TIDSTABEL \\
                        if (FindLS10ObjectNumber(UniLockObjectType.Timetable, controlPoint.OID,
                            pollerMessage.SecondOID, out var timetableObjectNumber))
                        {
                            person.AddKeyDataForKeyCode(pollerMessage.KeyCode, timetableObjectNumber,
                                controlPoint.PINUnderstoettet, data);
                        }
                        else
                        {
                            SyvotoTrace.Tracer.TraceWarningWithMethodInfo(
                                $"Failed getting Object number for timetable OID '{pollerMessage.SecondOID}' in control point '{controlPoint.OID}' ");
                        }
                    }
                }
            }
        }

        public IDataRepository DataRepository =>
            m_BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetOperationFactory().GetDataManipulator();

        /// <summary>
        /// Always returns 192 bytes. Calendar data is built only when the count load succeeds and
        /// exactly one calendar exists; otherwise all bytes are zero.
        /// </summary>
        public List<byte> CreateSpecialDayCalendarString()
        {
            var numberOfSdcs =
                m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().SpecialDayCalendar
                    .LoadNumberOfCalendars(out var sdcCount);

            var retVal = new List<byte>();

            if (numberOfSdcs.IsOk && sdcCount == 1)
            {
                retVal = CreateDataForOneSpecialDayCalendar();
            }
            else
            {
                for (var i = 0; i < 192; i++)
                {
                    retVal.Add(0x00);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Pads with zeros from Count up to Capacity and leaves existing bytes untouched, so a
        /// fresh List&lt;byte&gt;(n) becomes n zeros. The ref parameter is never reassigned.
        /// </summary>
        private void ResetList(ref List<byte> data)
        {
            for (int capacity = data.Capacity, i = data.Count; i < capacity; i++)
            {
                data.Add(0x00);
            }
        }

        /// <summary>
        /// All or nothing: if the source does not fit entirely from targetStartByteIndex on,
        /// nothing is copied. A 98-byte target at index 94 accepts 4 bytes but not 6.
        /// </summary>
        private void CopyList(IList<byte> targetData, int targetStartByteIndex, IList<byte> sourceData)
        {
            if (targetData.Count >= targetStartByteIndex + sourceData.Count)
            {
                foreach (var item in sourceData)
                {
                    targetData[targetStartByteIndex++] = item;
                }
            }
        }

        /// <summary>
        /// Zeroes every element along the first dimension in place; the array reference itself is
        /// not replaced.
        /// </summary>
        private void ResetArray(ref byte[] rArray)
        {
            for (var i = 0; i < rArray.GetLength(0); i++)
            {
                rArray[i] = 0x00;
            }
        }

        /// <summary>
        /// In byte 93, 0x10 marks the assault code active, and the low nibble carries
        /// OverfaldsUdgang when that output is enabled. Output 5 gives 0x15; with the output
        /// disabled the byte is just 0x10. With the code inactive, byte 93 stays zero.
        /// </summary>
        private static void SetAssultCode(List<byte> data, dbKPunkt kpunkt)
        {
            if (kpunkt.OverfaldskodeAktiv)
            {
                byte setting = 0x10;
                if (kpunkt.OverfaldsUdgangAktiv)
                {
                    setting |= (byte) (kpunkt.OverfaldsUdgang & 0x0F);
                }

                data[93] = setting;
            }
        }

        /// <summary>
        /// Fills bytes 47–83 only when a DAS setup exists and the license grants DAS. The setup
        /// must also be Local, or a Group whose group record loads; any other case leaves those
        /// bytes zero. For a Group, the group's setup values are first copied onto das, so the
        /// bytes below carry the group's values instead of the control point's own.
        /// </summary>
        private void SetDAS(List<byte> data, bool createForChecksum, dbAlarmSetup das, dbKPunkt controlPoint,
            ILocality locality)
        {
            if (das != null && ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.DAS))
            {
                var validResult = false;

                var dasGroup = new dbDASGroup();
                var groupsWithThisDasList = new List<dbBaseTypeName>();
                var setupsWithThisDasGroup = new List<dbBaseTypeName>();

                if (das.DASType == DASType.Group)
                {
                    if (DataManipulation.DasGroup.Load(out dasGroup, out var dasSetup, out _,
                            out groupsWithThisDasList,
                            out setupsWithThisDasGroup,
                            das.DASGruppe_OID) == UniLockDBResult.OK)
                    {
                        validResult = true;
                        das.ArbejdsTidstabel_OID = dasSetup.ArbejdsTidstabel_OID;
                        das.FrakobleVedArbejdstidStart = dasSetup.FrakobleVedArbejdstidStart;
                        das.Koebetid = dasSetup.Koebetid;
                        das.BagstopperTidstabel_OID = dasSetup.BagstopperTidstabel_OID;
                        das.PrealarmManuelTilkobling = dasSetup.PrealarmManuelTilkobling;
                        das.PreAlarmTid = dasSetup.PreAlarmTid;
                        das.PrealarmOntid = dasSetup.PrealarmOntid;
                        das.PrealarmOfftid = dasSetup.PrealarmOfftid;
                        das.TidsforskudtTilkoblingTilladt = dasSetup.TidsforskudtTilkoblingTilladt;
                        das.StjernetalManuelTilkobling = dasSetup.StjernetalManuelTilkobling;
                        das.ForsinketTilkobling = dasSetup.ForsinketTilkobling;
                        das.TilbagemeldingAktiv = dasSetup.TilbagemeldingAktiv;
                        das.DisarmByKeyAndPin = dasSetup.DisarmByKeyAndPin;
                        das.DisarmByMasterKeysOnly = dasSetup.DisarmByMasterKeysOnly;
                    }
                }
                else if (das.DASType == DASType.Local)
                {
                    validResult = true;
                }

                if (validResult)
                {
                    if (das.AlarmUdgangAktiv)
                    {
                        // Bytes 47 and 48 stay zero when the matching output is not active.
                        data[47] = das.AlarmUdgang;
                    }

                    if (das.PreAlarmUdgangAktiv)
                    {
                        data[48] = das.PreAlarmUdgang;
                    }

                    data[49] = das.StjernetalManuelTilkobling;

                    // Byte 50 stays zero if the work timetable has no object number, whereas byte
                    // 61 below is set to 0 explicitly.
                    if (FindLS10ObjectNumber(UniLockObjectType.Timetable, controlPoint.OID, das.ArbejdsTidstabel_OID,
                        out var objectNum))
                    {
                        data[50] = objectNum;
                    }

                    // The delay is multiplied by 10 and sent big-endian; 30 gives 300 = 0x012C, so
                    // byte 51 = 0x01 and byte 52 = 0x2C.
                    data[51] = (byte) ((das.ForsinketTilkobling * 10) >> 8);
                    data[52] = (byte) ((das.ForsinketTilkobling * 10) & 0xFF);

                    // A Koebetid of 0 is sent as 0xFFFF, not as zero.
                    if (das.Koebetid == 0)
                    {
                        data[53] = 0xFF;
                        data[54] = 0xFF;
                    }
                    else
                    {
                        data[53] = (byte) (das.Koebetid >> 8);
                        data[54] = (byte) (das.Koebetid & 0xFF);
                    }

                    // PreAlarmTid is multiplied by 600 and sent big-endian; 2 gives 1200 = 0x04B0,
                    // so bytes 55 and 56 are 0x04 and 0xB0.
                    data[55] = (byte) (das.PreAlarmTid * 600 >> 8);
                    data[56] = (byte) (das.PreAlarmTid * 600 & 0xFF);
                    // On and off times are sent big-endian without scaling.
                    data[57] = (byte) (das.PrealarmOntid >> 8);
                    data[58] = (byte) (das.PrealarmOntid & 0xFF);
                    data[59] = (byte) (das.PrealarmOfftid >> 8);
                    data[60] = (byte) (das.PrealarmOfftid & 0xFF);

                    if (FindLS10ObjectNumber(UniLockObjectType.Timetable, controlPoint.OID,
                        das.BagstopperTidstabel_OID, out objectNum))
                    {
                        data[61] = objectNum;
                    }
                    else
                    {
                        data[61] = 0;
                    }

                    // Flag byte 62: bits 0–2 come from PrealarmManuelTilkobling,
                    // FrakobleVedArbejdstidStart and TidsforskudtTilkoblingTilladt. Bit 3 or 4 is
                    // set for UdlaeserFunktion 1 or 2, and bit 5 for GulLysdiodeStatus 1. Bit 6 is
                    // never set.
                    byte dataByte = 0;
                    if (das.PrealarmManuelTilkobling)
                    {
                        dataByte |= 1 << 0;
                    }

                    if (das.FrakobleVedArbejdstidStart)
                    {
                        dataByte |= 1 << 1;
                    }

                    if (das.TidsforskudtTilkoblingTilladt)
                    {
                        dataByte |= 1 << 2;
                    }

                    if (das.UdlaeserFunktion == 1)
                    {
                        dataByte |= 1 << 3;
                    }

                    if (das.UdlaeserFunktion == 2)
                    {
                        dataByte |= 1 << 4;
                    }

                    if (das.GulLysdiodeStatus == 1)
                    {
                        dataByte |= 1 << 5;
                    }

                    // This block is reached only for Group or Local, so bit 7 is set whenever byte
                    // 62 is written.
                    if (das.DASType != DASType.None)
                    {
                        dataByte |= 1 << 7;
                    }

                    data[62] = dataByte;

                    // Byte 63 holds this setup's own group number. A resolved number above 63
                    // leaves the byte zero, and an unresolved group leaves it zero unless a
                    // checksum block is being built.
                    if (das.DASGruppe_OID != 0 && das.DASType == DASType.Group)
                    {
                        if (FindLS10ObjectNumber(UniLockObjectType.DASGroup, locality.OID, das.DASGruppe_OID,
                            out objectNum))
                        {
                            if (objectNum <= MaxDASGroupNumber)
                            {
                                data[63] = objectNum;
                            }
                        }
                        else if (createForChecksum)
                        {
                            // For the checksum variant the unresolved group is marked 0xFF and
                            // reported as an UnknownDASGroup poller log. The log is named after
                            // the locality and has SaveLog false.
                            data[63] = 0xFF;
                            var logDAO = m_BizLayerFactory.GetActivityLogFactory().GetActivityLogFactoryHandler().PCLog
                                .CreatePollerLog(PollingLogNumber.UnknownDASGroup, null, null,
                                    saveLog: false);
                            logDAO.AlarmType = AlarmTypes.None;
                            logDAO.SaveLog = false;
                            logDAO.ControlPointName = locality.Name;
                            ActivityLogHandler.AddLog(logDAO);
                        }
                    }

                    // With feedback active, the delayed unlock time is set to 0x0F before byte 64
                    // is written; this also changes the das object passed in.
                    if (das.TilbagemeldingAktiv && das.ForsinketOplaasningAktiv)
                    {
                        das.ForsinketOplaasningstid = 0x0F;
                    }

                    if (das.ForsinketOplaasningAktiv)
                    {
                        data[64] = das.ForsinketOplaasningstid;
                    }

                    if (das.TilbagemeldingAktiv)
                    {
                        // In byte 65, bit 7 marks feedback active; the input number is OR-ed into
                        // the lower bits only when the feedback input is enabled.
                        byte feedback = 0x80;

                        if (das.TilbagemeldingIndgangAktiv)
                        {
                            feedback |= das.TilbagemeldingIndgang;
                        }

                        data[65] = feedback;
                    }

                    if (das.StjernetalTotalTilkoblingAktiv)
                    {
                        data[66] = das.StjernetalTotalTilkobling;
                    }
                    else
                    {
                        // 0xFF in byte 66 stands for no StjernetalTotalTilkobling value.
                        data[66] = 0xFF;
                    }

                    // Number n sets bit n % 8 of byte 67 + n / 8 in the group mask and of byte 75
                    // + n / 8 in the setup mask. For example, n = 19 sets 0x08 in bytes 69 and 77.
                    // The setup's own group is appended to both loaded lists, so its bit is set
                    // whenever it resolves to 63 or less.
                    if (das.DASType == DASType.Group)
                    {
                        //GROUPS SELECTED\\
                        var me = new dbBaseTypeName();
                        me.OID = dasGroup.OID;
                        groupsWithThisDasList.Add(me);

                        foreach (var item in groupsWithThisDasList)
                        {
                            if (FindLS10ObjectNumber(UniLockObjectType.DASGroup, locality.OID, item.OID,
                                    out objectNum)
                                && objectNum <= MaxDASGroupNumber)
                            {
                                var num = (byte) (objectNum / 8);
                                var bit = (byte) (objectNum % 8);
                                data[67 + num] |= (byte) (1 << bit);
                            }
                        }

                        me = new dbBaseTypeName();
                        me.OID = dasGroup.OID;
                        setupsWithThisDasGroup.Add(me);

                        foreach (var item in setupsWithThisDasGroup)
                        {
                            if (FindLS10ObjectNumber(UniLockObjectType.DASGroup, locality.OID, item.OID,
                                    out objectNum)
                                && objectNum <= MaxDASGroupNumber)
                            {
                                var num = (byte) (objectNum / 8);
                                var bit = (byte) (objectNum % 8);
                                data[75 + num] |= (byte) (1 << bit);
                            }
                        }
                    }

                    // Byte 83: bit 0 is DisarmByKeyAndPin and bit 1 is DisarmByMasterKeysOnly; for
                    // a Group these came from the group setup.
                    dataByte = 0;

                    if (das.DisarmByKeyAndPin)
                    {
                        dataByte |= 1 << 0;
                    }

                    if (das.DisarmByMasterKeysOnly)
                    {
                        dataByte |= 1 << 1;
                    }

                    data[83] = dataByte;
                }
            }
        }

        /// <summary>
        /// Each setting takes two bytes, at 2i and 2i+1. The first holds Input in bits 0–3,
        /// InputActivation bit 0 in bit 4 and SecurityLevel bits 8–9 in bits 5–6; the second holds
        /// SecurityLevel's low byte. Input 3, activation 1 and level 0x205 give 0x53, then 0x05.
        /// Disabled settings keep their two zero bytes, and with the feature off the whole list
        /// stays zero.
        /// </summary>
        private List<byte> SetForcedSecurityLevel(dbKPunkt controlpoint,
            List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings)
        {
            // Two bytes per setting but never fewer than four, so zero or one setting still yields
            // a four-byte list.
            var result =
                new List<byte>(forcedSecurityLevelSettings.Count >= 2 ? forcedSecurityLevelSettings.Count * 2 : 4);
            ResetList(ref result);
            if (controlpoint.ForcedSecurityLevelEnabled)
            {
                var index = 0;
                foreach (var settings in forcedSecurityLevelSettings)
                {
                    if (settings.InputEnabled)
                    {
                        result[index] = (byte) (settings.Input & 15);
                        result[index] |= (byte) (((int) settings.InputActivation & 1) << 4);
                        result[index] |= (byte) ((settings.SecurityLevel & 768) >> 3);
                    }

                    index++;
                    if (settings.InputEnabled)
                    {
                        result[index] = (byte) (settings.SecurityLevel & 255);
                    }

                    index++;
                }
            }

            return result;
        }

        /// <summary>
        /// Byte 46 gets the surveillance timetable number only when surveillance is on, the OID is
        /// of timetable type and it resolves; otherwise the byte stays zero.
        /// </summary>
        private void SetDoorSuvaileance(List<byte> data, dbKPunkt kpunkt)
        {
            if (kpunkt.OvervaagningAktiv
                && UniLockOID.GetTypeFromOID(kpunkt.OvervaagningsTidstabel_OID) == UniLockObjectType.Timetable
                && FindLS10ObjectNumber(UniLockObjectType.Timetable, kpunkt.OID,
                    kpunkt.OvervaagningsTidstabel_OID, out var objectNum))
            {
                data[46] = objectNum;
            }
        }

        /// <summary>
        /// Each of twelve events, one per bit of LogHaendelser, gives one byte. It is 0x3F when the
        /// event is not logged and the object number when the timetable resolves. A logged event
        /// without a timetable-typed OID gives 0x00, and a timetable OID that does not resolve
        /// keeps 0x3F.
        /// </summary>
        private void SetLogGroups(List<byte> data, dbLogOpsaetning logSetup,
            Dictionary<ushort, long> logSetupTimetables,
            dbKPunkt kpunkt)
        {
            //Timetables
            for (var n = 0; n <= 11; n++)
            {
                // Default for an event that is not selected; it is also kept when a timetable
                // lookup fails.
                byte result = 0x3F;

                if ((logSetup.LogHaendelser & (1 << n)) != 0)
                {
                    var timetableID = GetLogTimetableID(logSetupTimetables, (ushort) n);

                    //Check if this log event is registered
                    if (UniLockOID.GetTypeFromOID(timetableID) == UniLockObjectType.Timetable)
                    {
                        if (FindLS10ObjectNumber(UniLockObjectType.Timetable, kpunkt.OID, timetableID,
                            out var objectNum))
                        {
                            result = objectNum;
                        }
                    }
                    else
                    {
                        result = 0x00;
                    }
                }

                // Events 0–5 map to bytes 29–34, events 6–10 to bytes 37–41, and event 11 to byte
                // 43; bytes 35, 36 and 42 are not written here.
                switch (n)
                {
                    case 0:
                        data[29] = result;
                        break;
                    case 1:
                        data[30] = result;
                        break;
                    case 2:
                        data[31] = result;
                        break;
                    case 3:
                        data[32] = result;
                        break;
                    case 4:
                        data[33] = result;
                        break;
                    case 5:
                        data[34] = result;
                        break;
                    case 6:
                        data[37] = result;
                        break;
                    case 7:
                        data[38] = result;
                        break;
                    case 8:
                        data[39] = result;
                        break;
                    case 9:
                        data[40] = result;
                        break;
                    case 10:
                        data[41] = result;
                        break;
                    case 11:
                        data[43] = result;
                        break;
                    default:
                        //Ignored
                        break;
                }
            }
        }

        /// <summary>
        /// Inputs 1–8 map to bytes 21–28 (20 + Indgang); other input numbers are skipped.
        /// </summary>
        private void SetLogOfInput(List<byte> data, dbKPunkt kpunkt)
        {
            foreach (var assignment in kpunkt.InputSetup)
            {
                byte result = 0x00;
                if (assignment.Indgang >= 1 && assignment.Indgang <= 8)
                {
                    //Timetable number
                    if (UniLockOID.GetTypeFromOID(assignment.LogTidstabel_OID) == UniLockObjectType.Timetable)
                    {
                        // The out value of the lookup becomes the byte's low bits; when the OID is
                        // not timetable-typed the byte starts at 0.
                        FindLS10ObjectNumber(UniLockObjectType.Timetable, kpunkt.OID, assignment.LogTidstabel_OID,
                            out result);
                    }

                    //Low or High State
                    if (assignment.LoggesNaarGaarLav)
                    {
                        // 0x40 marks logging when the input goes low and 0x80 when it goes high;
                        // both can be set together.
                        result |= 0x40;
                    }

                    //Low or High State
                    if (assignment.LoggesNaarGaarHoej)
                    {
                        result |= 0x80;
                    }

                    data[20 + assignment.Indgang] = result;
                }
            }
        }

        /// <summary>
        /// Outputs 1–11 map to bytes 10–20. Outputs 20–22 are first lowered by 11 in setting.Udgang
        /// itself, so output 20 writes byte 18.
        /// </summary>
        private void SetOutputTimeControl(List<byte> data, dbKPunkt kpunkt)
        {
            foreach (var setting in kpunkt.OutputSetup)
            {
                byte result = 0x00;

                if (setting.Udgang >= 1 && setting.Udgang <= 11 || setting.Udgang >= 20 && setting.Udgang <= 22)
                {
                    if (setting.Udgang >= 20)
                    {
                        setting.Udgang -= 11;
                    }

                    // Tidsstyring pÃ¥ ledning 13-15 
                    //Aktiveret ved alarm
                    if (setting.UdgangsStyring == UdgangsStyringsType.ActiveByAlarm)
                    {
                        // ActiveByAlarm gives 0x3E and ActiveByAlarmAndTimer gives 0x3F, since
                        // result starts at 0. ActiveByAlarmAndTE gives the time control timetable
                        // number, or 0 if it does not resolve, and NONE gives 0.
                        result = 0x3E;
                    }
                    //Den starter med at blinke efter den tid som der er angivet ved tidsparameteren
                    else if (setting.UdgangsStyring == UdgangsStyringsType.ActiveByAlarmAndTimer)
                    {
                        result += 0x3F;
                    }
                    //Efter den tid der er indstillet i "tidsparameter" forsvinder udgangsstyringen
                    else if (setting.UdgangsStyring == UdgangsStyringsType.ActiveByAlarmAndTE)
                    {
                        if (UniLockOID.GetTypeFromOID(setting.TidsstyringsTidstabel_OID) ==
                            UniLockObjectType.Timetable
                            && FindLS10ObjectNumber(UniLockObjectType.Timetable, kpunkt.OID,
                                setting.TidsstyringsTidstabel_OID,
                                out var objectNum))
                        {
                            result = objectNum;
                        }
                    }
                    else if (setting.UdgangsStyring == UdgangsStyringsType.NONE)
                        // Udgangen er ikke tidsstyret 
                    {
                        //Ignored.
                    }

                    data[9 + setting.Udgang] = result;
                }
            }
        }

        private static void SetTimeBeforeAlarm(List<byte> data, dbKPunkt kpunkt)
        {
            // Byte 9 takes only the low 8 bits of the delay.
            data[9] = (byte) kpunkt.OvervaagningsAlarmsignalForsinkelse;
        }

        private static void SetOvervaagningsOpmaerksomhedssignalForsinkelse(List<byte> data, dbKPunkt kpunkt)
        {
            // Byte 8 takes only the low 8 bits of the delay.
            data[8] = (byte) kpunkt.OvervaagningsOpmaerksomhedssignalForsinkelse;
        }

        /// <summary>
        /// Status byte 7: bit 0 is PINUnderstoettet and bit 1 is OvervaagningAktiv. Bit 2 is set
        /// only when both IndividualPinOnLevel0And1 and UniquePinCodes are on. Bit 4 is
        /// BrugAlleCifreTilBeregningAfNoeglekode, and bit 3 stays clear.
        /// </summary>
        private void SetStatus(List<byte> data, dbKPunkt kpunkt)
        {
            var temp = (byte) 0x00;

            if (kpunkt.PINUnderstoettet)
            {
                temp |= 1 << 0;
            }

            if (kpunkt.OvervaagningAktiv)
            {
                temp |= 1 << 1;
            }

            if (ProgramEnvironment.IndividualPinOnLevel0And1 && ProgramEnvironment.UniquePinCodes)
            {
                temp |= 1 << 2;
            }

            if (ProgramEnvironment.BrugAlleCifreTilBeregningAfNoeglekode)
            {
                temp |= 1 << 4;
            }

            data[7] = temp;
        }

        private static void SetUnlockedTime(List<byte> data, dbKPunkt kpunkt)
        {
            // Byte 0 takes only the low 8 bits of DoerOplaasningsTid.
            data[0] = (byte) kpunkt.DoerOplaasningsTid;
        }

        /// <summary>
        /// Byte 1 is a flag, not a timetable number: 0x01 only when a non-null, non-zero timetable
        /// OID is set and timed security level is active.
        /// </summary>
        private static void SetSecurityLevelTimeTable(List<byte> data, dbKPunkt kpunkt)
        {
            if (kpunkt.SikkerhedsNiveauTidstabel_OID.GetValueOrDefault() != 0 && kpunkt.TidsstyretSikkerhedsNiveauAktiv)
            {
                data[1] = 0x01;
            }
        }

        /// <summary>
        /// Bytes 5–6 carry the common PIN big-endian, so 1234 = 0x04D2 gives 0x04 and 0xD2; they
        /// stay zero when the common PIN is inactive.
        /// </summary>
        private static void SetCommonPinCode(List<byte> data, dbKPunkt kpunkt)
        {
            if (kpunkt.FaellesPINAktiv)
            {
                data[5] = (byte) (kpunkt.FaellesPIN >> 8);
                data[6] = (byte) (kpunkt.FaellesPIN & 0xFF);
            }
        }

        private static void SetDefaultSecurityLevel(List<byte> data, dbKPunkt kpunkt)
        {
            // Byte 2 takes only the low 8 bits of the default level.
            data[2] = (byte) kpunkt.DefaultSikkerhedsNiveau;
        }

        /// <summary>
        /// Bytes 3–4 carry the reserved key count big-endian; 300 gives 0x01 and 0x2C.
        /// </summary>
        private static void SetNumbersOfKeys(List<byte> data, dbKPunkt kpunkt)
        {
            data[3] = (byte) (kpunkt.AntalNoeglerReserveret >> 8);
            data[4] = (byte) (kpunkt.AntalNoeglerReserveret & 0xFF);
        }

        //Datahandling

        private bool FindLS10ObjectNumber(UniLockObjectType objectType, long localityOrControlPointOID,
            long objectOID, out byte objectNumber)
        {
            // Callers pass the control point OID as scope for timetables and the locality OID for
            // DAS groups; on false, every caller except SetLogOfInput ignores objectNumber.
            return m_BizLayerFactory.GetPollerFactory().GetLocalityNumbers().FindLS10ObjectNumber(objectType,
                localityOrControlPointOID, objectOID, out objectNumber);
        }

        private long GetLogTimetableID(Dictionary<ushort, long> logSetupTimetables, ushort p)
        {
            // Events without an entry yield 0; SetLogGroups then decides by the OID type check.
            long tidstabelID = 0;
            if (logSetupTimetables.ContainsKey(p))
            {
                tidstabelID = logSetupTimetables[p];
            }

            return tidstabelID;
        }

        /// <summary>
        /// 192 bytes = 12 months × 16 bytes, two days per byte. Month m and day d go to byte (m −
        /// 1) × 16 + (d − 1) / 2, even days in the low nibble and odd days in the high nibble. 15
        /// March gives 2 × 16 + 7 = byte 39, high nibble, and 16 March shares byte 39 in the low
        /// nibble.
        /// </summary>
        private List<byte> CreateDataForOneSpecialDayCalendar()
        {
            var data = new List<byte>();
            for (var i = 0; i < 192; i++)
            {
                data.Add(0x00);
            }

            //Set all periods
            var now = DateTime.Now;
            // The window starts on the first of the current month in local time and spans twelve
            // months; periods outside it are kept only when they are HolidayStart.
            var currentMonth = new DateTime(now.Year, now.Month, 1, 0, 0, 0);
            var currentMonthPlus12 = currentMonth.AddYears(1);

            if (m_BizLayerFactory.GetDatabaseFactory()
                .GetDataManipulationFactory()
                .SpecialDayCalendar.LoadAll(out List<SpecialDayCalendar> allCalendars).IsOk &&
                allCalendars.Count == 1)
            {
                foreach (var period in allCalendars[0].Periods)
                {
                    if ((period.PeriodBegin >= currentMonth && period.PeriodBegin < currentMonthPlus12)
                        || period.LockedType == CalendarPeriodLockedType.HolidayStart)
                    {
                        byte day,
                            byte1;
                        // Only the period's begin date is encoded; its end is not used here.
                        day = (byte) period.PeriodBegin.Day;
                        byte1 = (byte) (((byte) period.PeriodBegin.Month - 1) * 16 + (day - 1) / 2);
                        var periodType = (byte) period.PeriodType;
                        // Types above 7 are raised by 2 when SDOperation is licensed, and
                        // otherwise replaced by Workday.
                        if (periodType > 7)
                        {
                            if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.SDOperation))
                            {
                                periodType = (byte) (periodType + 2);
                            }
                            else
                            {
                                periodType = (byte) SpecialDayCalendarDayTypes.Workday;
                            }
                        }

                        // Values are OR-ed in, so two periods starting on the same day combine
                        // their bits instead of one replacing the other.
                        if (day % 2 == 0)
                        {
                            data[byte1] |= periodType;
                        }
                        else
                        {
                            data[byte1] |= (byte) (periodType * 16);
                        }
                    }
                }
            }

            return data;
        }
    }
}
