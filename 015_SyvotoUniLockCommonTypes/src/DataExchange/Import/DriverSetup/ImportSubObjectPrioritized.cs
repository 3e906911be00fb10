/*
 * Prioritized import sub-object that turns its own OID into a database mapping record. The record
 * is appended to a list the caller owns, and success or failure is reported as a bool instead of
 * an exception.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
  [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
  public class ImportSubObjectPrioritized : ImportSubObjectBase
  {
    protected ImportSubObjectPrioritized() : base(0)
    {
    }
    public ImportSubObjectPrioritized(long oid) : base(oid)
    {
    }

    /// <summary>
    /// This object's OID becomes the sub-object id, next to the caller's exchange id, setup type,
    /// primary object OID and priority. The list is changed in place, so repeated calls add
    /// entries.
    /// </summary>
    public bool ConvertMapping(long dataExchangeId, DataExchangeSetupType setupType, long primaryObjectOId, uint subObjectPriority, List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized)
    {
      try
      {
        subObjectsPrioritized.Add(new dbDataExchangeSubObjectPrioritized(dataExchangeId, setupType, primaryObjectOId, OID, subObjectPriority));
        return true;
      }
      catch (System.Exception e)
      {
        SyvotoTrace.Tracer.TraceError("ImportSubObjectPrioritized::ConvertMapping  Exception: {0}", e.ToString());
      }
      return false;
    }
  }
}
