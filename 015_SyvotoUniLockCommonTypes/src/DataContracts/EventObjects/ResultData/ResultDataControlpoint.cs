/*
 * Defines the polled state of a control point. ControlPointPort describes one I/O port with its
 * direction, last read status and counter; ResultDataControlpoint gathers a control point's
 * identity, online state, firmware details, log and key counts, security settings, paired
 * checksums, input and output port arrays and setup values. Both types are marked as data
 * contracts and as Serializable.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData
{
  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  [Serializable]
  public class ControlPointPort
  {
    #region Constructor(s)
    public ControlPointPort()
    {
      IsInput       = true;
      Status        = IOPortStatus.Unknown;
      Counter       = 0;
    }

    /// <summary>
    /// Chains to the parameterless constructor first, so Status is Unknown and Counter 0 before the
    /// direction is overwritten; new ControlPointPort(false) gives an output port.
    /// </summary>
    public ControlPointPort(bool isInput)
      : this()
    {
      IsInput = isInput;
    }
    #endregion Constructor(s)

    #region DataMembers
    /// <summary>
    /// Is this port an input port?
    /// </summary>
    [DataMember]
    public bool IsInput { get; set; }

    /// <summary>
    /// The value of the port at last check.
    /// </summary>
    [DataMember]
    public IOPortStatus Status { get; set; }

    /// <summary>
    /// The counter value of the port.
    /// </summary>
    [DataMember]
    public uint Counter { get; set; }
    #endregion DataMembers
  }

  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  [Serializable]
  public class ResultDataControlpoint
    : IPollerObjectEventData, IPollerEventDataContainer
  {
    /// <summary>
    /// Only SetupValues is created here; InputPorts and OutputPorts stay null until arrays are
    /// assigned, and every other member keeps its type default.
    /// </summary>
    public ResultDataControlpoint()
    {
      SetupValues = new ControlPointSetupValues();
    }

    #region DataMembers

    [DataMember]
    public long OID                         { get; set; }
    [DataMember]
    public long ParentOID                   { get; set; }
    [DataMember]
    public ObjectOnlineStatus OnlineStatus  { get; set; }
    [DataMember]
    public long LastestCheckTicks           { get; set; }
    [DataMember]
    public long LastIOPortUpdateTicks       { get; set; }
    [DataMember]
    public UInt16 SoftwareNumber            { get; set; }
    [DataMember]
    public byte SoftwareVersion             { get; set; }
    [DataMember]
    public long SoftwareRevision            { get; set; }
    [DataMember]
    public byte PALVersion                  { get; set; }
    [DataMember]
    public UInt16 MaxLogCount               { get; set; }
    [DataMember]
    public UInt16 LogCount                  { get; set; }
    [DataMember]
    public UInt16 KeyCount                  { get; set; }
    [DataMember]
    public UInt16 KeyCountMAX               { get; set; }
    [DataMember]
    public byte DoorOpenTime                { get; set; }
    [DataMember]
    public byte SecurityLevelTimetableNumber{ get; set; }
    [DataMember]
    public long SecurityLevelTimetableOID   { get; set; }
    [DataMember]
    public byte DefaultSecurityLevel        { get; set; }
    [DataMember]
    public bool KeyboardAttached            { get; set; }
    [DataMember]
    public UInt16 CommonPinCode             { get; set; }
    [DataMember]
    public long ControlPointTimeTicks       { get; set; }
    [DataMember]
    public byte CurrentSpecialDay           { get; set; }
    [DataMember]
    public byte CurrentSecurityLevel        { get; set; }
    [DataMember]
    public int DASStatus                    { get; set; }
    /// <summary>
    /// Checksums come in four name-matched pairs, one member ending in LS10 and one in PC, for the
    /// key table, the timetable and special-day calendar, the security-level table and the
    /// operation data; nothing in this type compares them.
    /// </summary>
    [DataMember]
    public UInt16 ChecksumKeyTableLS10      { get; set; }
    [DataMember]
    public UInt16 ChecksumTimeTableAndSpecDayCalendarLS10 { get; set; }
    [DataMember]
    public UInt16 ChecksumSecLevelTableLS10 { get; set; }
    [DataMember]
    public UInt16 ChecksumOperationLS10     { get; set; }
    [DataMember]
    public UInt16 ChecksumKeyTablePC        { get; set; }
    [DataMember]
    public UInt16 ChecksumTimeTableAndSpecDayCalendarPC { get; set; }
    [DataMember]
    public UInt16 ChecksumSecLevelTablePC   { get; set; }
    [DataMember]
    public UInt16 ChecksumOperationPC       { get; set; }
    [DataMember]
    public bool TimetableExceptionsSupportIssue { get; set; }
    [DataMember]
    public bool SecuritylevelTimetableExceptionsSupportIssue { get; set; }

    /// <summary>
    /// Each ControlPointPort carries its own IsInput flag, independent of whether it sits in
    /// InputPorts or OutputPorts.
    /// </summary>
    [DataMember]
    public ControlPointPort[] InputPorts  { get; set; }
    [DataMember]
    public ControlPointPort[] OutputPorts { get; set; }

    [DataMember]
    public ControlPointSetupValues SetupValues { get; set; }

    #endregion DataMembers
  }
}
