/*
 * Declares a factory that builds dbPollerMessage objects for the commands and downloads sent
 * toward control units and localities. These cover time tables and their exceptions, security
 * level tables, special-day calendars, drift, keys, outputs, alarm arming, door unlock, unit reset
 * and firmware. Most methods take control unit and locality OIDs. The door and alarm methods take
 * an LDControlPoint instead, and the group variants also take a dbDASGroup.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
    public interface IPollerMessageFactory
    {
        /// <summary>
        /// tableNumber is a byte, so the table index given here must lie in 0 to 255.
        /// </summary>
        dbPollerMessage GetTimeTableMessage(long timeTableOID, long controlUnitOID, long localityOID, byte tableNumber);
        dbPollerMessage GetTimeTableExceptionMessage(long timeTableOID, long controlUnitOID, long localityOID, byte tableNumber);
        dbPollerMessage GetAllTimeTablesMessage(long controlUnitOID, long localityOID);
        dbPollerMessage GetSecurityLevelTimeTableMessage(long securityLevelTimeTableOID, long controlUnitOID, long localityOID);
        dbPollerMessage GetSecurityLevelExceptionMessage(long timeTableOID, long controlUnitOID, long localityOID, byte tableNumber);
        /// <summary>
        /// Unlike its neighbours, this method is keyed by a control point OID and a gateway OID,
        /// not by a control unit and locality.
        /// </summary>
        dbPollerMessage GetSpecialDayCalenderMessage(long controlPointOID, long gatewayOid);
        dbPollerMessage GetDriftMessage(long controlUnitOID, long localityOID);
        dbPollerMessage GetAllKeysMessage(long controlUnitOID, long localityOID);
        /// <summary>
        /// The activate and deactivate methods take the same arguments, including the unit name and
        /// a dbSessionInfo.
        /// </summary>
        dbPollerMessage GetActivateOutput(long controlUnitOID, string controlUnitName, long localityOID, int outputNo, dbSessionInfo sessionInfo);
        dbPollerMessage GetDeactivateOutput(long controlUnitOID, string controlUnitName, long localityOID, int outputNo, dbSessionInfo sessionInfo);
        dbPollerMessage GetArmAlarmForLocalDAS(LDControlPoint controlUnit, dbSessionInfo sessionInfo);
        dbPollerMessage GetArmAlarmForGroupDAS(LDControlPoint controlUnit, dbDASGroup dasGroup, dbSessionInfo sessionInfo);
        /// <summary>
        /// startTime is unsigned. The timed arm methods, local here and group below, differ from
        /// the plain arm methods only by this value.
        /// </summary>
        dbPollerMessage GetArmAlarmTimedForLocalDAS(LDControlPoint controlUnit, uint startTime, dbSessionInfo sessionInfo);
        dbPollerMessage GetUnarmAlarmForLocalDAS(LDControlPoint controlUnit, dbSessionInfo sessionInfo);
        dbPollerMessage GetArmAlarmTimedForGroupDAS(LDControlPoint controlUnit, dbDASGroup dasGroup, uint startTime, dbSessionInfo sessionInfo);
        dbPollerMessage GetUnarmAlarmForGroupDAS(LDControlPoint controlUnit, dbDASGroup dasGroup, dbSessionInfo sessionInfo);
        dbPollerMessage GetUnlockDoor(LDControlPoint controlUnit, dbSessionInfo sessionInfo);
        dbPollerMessage GetResetLS10(long controlUnitOID, long localityOID);
        /// <summary>
        /// Only this firmware method takes an IFullSoftware revision. The quick upload method below
        /// takes the same locality, operator and computer fields without one.
        /// </summary>
        dbPollerMessage GetInstallFirmware(long localityOID, long operatorOID, string operatorName, string computerName, IFullSoftware revision);
        dbPollerMessage GetUploadLocalityFirmwareQuickly(long localityOID, long operatorOID, string operatorName, string computerName);
    }
}
