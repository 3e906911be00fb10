/*
 * Records an imported sub-object's link to a primary object by appending one
 * dbDataExchangeSubObject, built from the exchange id, setup type, primary object id and this
 * object's OID, to a caller-owned list. Any exception is traced and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
    [DataContract(
        Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class ImportSubObject : ImportSubObjectBase
    {
        /// <summary>
        /// Passes 0 as the OID.
        /// </summary>
        protected ImportSubObject() : base(0) { }

        public ImportSubObject(long oid) : base(oid) { }

        public bool ConvertMapping(long dataExchangeId, Common.DataExchangeSetupType setupType,
            long primaryObjectOId, List<dbDataExchangeSubObject> subObjects)
        {
            try
            {
                // The list is changed in place, so the caller sees the new entry.
                subObjects.Add(new dbDataExchangeSubObject(dataExchangeId, setupType, primaryObjectOId, OID));
                return true;
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("ImportSubObject::ConvertMapping  Exception: {0}", e.ToString());
            }
            return false;
        }
    }
}
