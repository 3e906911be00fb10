/*
 * Flag values for directory identifiers, so GUID and SID can be combined bitwise.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    [Flags]
    public enum IdType
    {
        GUID = 0x0001,
        SID = 0x0002
    }
}
