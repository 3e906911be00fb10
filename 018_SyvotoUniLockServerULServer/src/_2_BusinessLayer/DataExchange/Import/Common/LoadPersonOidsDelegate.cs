/*
 * Signature that loads person oids for an operator creator and an exception identification,
 * returning a UniLockDBResult.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    public delegate UniLockDBResult LoadPersonOidsDelegate(
        out List<long> personOids, 
        long operatorCreator, string exceptionIdentification);
}
