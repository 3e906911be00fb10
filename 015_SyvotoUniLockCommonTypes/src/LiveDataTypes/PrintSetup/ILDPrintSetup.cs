/*
 * Declares the print setup contracts: ILDPrintSetup turns a setup into a dbPrintSetup record and a
 * list of dbPrintSetupItem, ILDPrintSetupWindowId identifies a window by PC name, operator OID and
 * window number, and the other interfaces hold the filter and field choices for control point and
 * person printouts.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup
{
    public interface ILDPrintSetup
    {
        long OID { get; }
        bool Convert(out dbPrintSetup printSetup);
        /// <summary>
        /// The list is passed by ref, so an implementation may fill the caller's list or replace it
        /// with a new list object.
        /// </summary>
        bool Convert(ref List<dbPrintSetupItem> printSetupItems);
    }

    public interface ILDPrintSetupWindowId
    {
        string PcName { get; set; }
        long OperatorOid { get; set; }
        DataContracts.Enums.UniLockObjectType WindowNumber { get; set; }
    }

    public interface ILDPrintSetupBasic
    {
        PrintSetupFilterMode FilterMode { get; set; }
        List<long> SelectedFieldIds { get; set; }
    }

    public interface ILDPrintSetupControlpoint : ILDPrintSetupBasic
    {
        bool ExtraFieldsEnabled { get; set; }
        Dictionary<long, long> SelectedExtraFieldIds { get; set; }
        bool OneObjectPrPage { get; set; }

        long GetExtraFieldId(uint index);
    }

    /// <summary>
    /// Declares its own FilterMode of type PrintSetupFilterModePerson rather than extending
    /// ILDPrintSetupBasic.
    /// </summary>
    public interface ILDPrintSetupPerson
    {
        PrintSetupFilterModePerson FilterMode { get; set; }
        long GroupOid { get; set; }
        long ControlpointOid { get; set; }
        PrintSetupFormMode FormMode { get; set; }
        bool OneObjectPrPage { get; set; }
        List<long> SelectedLongFormFieldIds { get; set; }
        Dictionary<long, long> SelectedShortFormFieldIds { get; set; }
        string FileName { get; set; }

        long GetShortFormFieldId(uint index);
    }
}
