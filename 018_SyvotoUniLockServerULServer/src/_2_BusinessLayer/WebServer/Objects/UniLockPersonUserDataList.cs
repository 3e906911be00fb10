/*
 * A list of UniLockPersonUserField entries serialized as the "UserData" collection contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [CollectionDataContract(Name = "UserData", Namespace = "")]
    public class UniLockPersonUserDataList : List<UniLockPersonUserField> 
    {
    }
}
