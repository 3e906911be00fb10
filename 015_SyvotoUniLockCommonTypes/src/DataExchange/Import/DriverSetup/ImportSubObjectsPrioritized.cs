/*
 * Holds import sub-objects keyed by priority in a sorted list and converts each into storage
 * records for a given data exchange, setup type and primary object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
  [DataContract(Namespace = NamespaceContracts.DataContracts)]
  public class ImportSubObjectsPrioritized : ImportSubObjectsBase<SortedList<uint, ImportSubObjectPrioritized>>
  {
    #region Constructors

    /// <summary>
    /// Starts from an empty list rather than the base's default, so SubObjects is not null after
    /// this constructor.
    /// </summary>
    protected ImportSubObjectsPrioritized()
      : base(new SortedList<uint, ImportSubObjectPrioritized>())
    {
    }

    public ImportSubObjectsPrioritized(SortedList<uint, ImportSubObjectPrioritized> subObjects)
      : base(subObjects)
    {
    }

    #endregion


    #region Public methods

    /// <summary>
    /// Visits entries in ascending priority and passes each key as that sub-object's priority. The
    /// results are ANDed, so one false makes the call return false while the remaining entries are
    /// still converted. An exception is traced and returns false, and records added to subObjects
    /// before it remain.
    /// </summary>
    public bool ConvertMapping(long dataExchangeId, DataExchangeSetupType setupType,
      long primaryObjectId, List<dbDataExchangeSubObjectPrioritized> subObjects)
    {
      try
      {
        var result = true;
        if (SubObjects.Any())
        {
          foreach (var subObject in SubObjects)
          {
            result &= subObject.Value.ConvertMapping(dataExchangeId, setupType, primaryObjectId,
              subObject.Key, subObjects);
          }
        }
        return result;
      }

      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceError(
          "ImportSubObjectsPrioritized::ConvertMapping  Exception: {0}", ex.ToString());
      }

      return false;
    }

    #endregion
  }
}
