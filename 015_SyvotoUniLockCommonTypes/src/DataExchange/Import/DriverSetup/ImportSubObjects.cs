/*
 * Wraps a list of import sub-objects and turns each one into database sub-object rows for a given
 * exchange, setup type and primary object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
    [DataContract(Namespace = Globals.ExchangeDataContractNamespace)]
    public class ImportSubObjects : ImportSubObjectsBase<List<ImportSubObject>>
    {
        protected ImportSubObjects() : base(new List<ImportSubObject>()) { }

        public ImportSubObjects(List<ImportSubObject> subObjects) : base(subObjects) { }

        /// <summary>
        /// Each sub-object appends its own entries to the shared subObjects list, and an empty list
        /// returns true. Any exception is traced and yields false; rows added before the failure
        /// stay in the list.
        /// </summary>
        public bool ConvertMapping(long dataExchangeId, DataExchangeSetupType setupType, long primaryObjectId, List<dbDataExchangeSubObject> subObjects)
        {
            try
            {
                if (SubObjects.Any())
                {
                    foreach (var subObject in SubObjects)
                    {
                        subObject.ConvertMapping(dataExchangeId, setupType, primaryObjectId, subObjects);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ImportSubObjects::ConvertMapping  Exception: {0}", ex.ToString());
            }

            return false;
        }
    }
}
