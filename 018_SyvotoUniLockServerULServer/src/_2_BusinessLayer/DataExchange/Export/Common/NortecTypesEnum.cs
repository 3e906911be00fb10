/*
 * Object kinds for a Nortec export, with Unknown as zero, so a default value reads as unknown.
 */
using System.Data.Entity;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Common
{
    public enum NortecTypesEnum
    {
        Unknown = 0,
        User = 1,
        Tag = 2,
        LockTag = 3
    }
}
