using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{

   /// <summary>
   /// Combines polling timing with cleanup timing, unlike the Active Directory setup, which has no
   /// cleanup.
   /// </summary>
   public interface IImportDriverSetupConventus : IExchangeTimingSetup, IImportDriverSetup, ICleanupTimingSetup, IExchangeDriverSetupConvertMapping, IExchangeDriverSetupConvertSelection
   {
      /// <summary>
      /// The Conventus Uri
      /// </summary>
      string ServerUri { get; }

      /// <summary>
      /// Use phone number as key
      /// </summary>
      bool UsePhoneNumberAsKey { get; set; }

      /// <summary>
      /// Get/Set SynchronizationIdsd
      /// </summary>
      string SynchronizationId { get; set; }

      /// <summary>
      /// Admittance units
      /// </summary>
      SortedList<uint, ImportConventusUnit> AdmittanceUnits { get; set; }

      /// <summary>
      /// Gets the operator creator.
      /// </summary>
      /// <param name="computerId">The computer identifier.</param>
      /// <returns>
      /// -1: One or more groups were not found
      /// -2: Unable to get a valid groupOID
      /// -3: Unable to get valid groups
      /// G: New OperatorGroupOID
      /// </returns>
      long GetOperatorCreator( int computerId );

   }
}
