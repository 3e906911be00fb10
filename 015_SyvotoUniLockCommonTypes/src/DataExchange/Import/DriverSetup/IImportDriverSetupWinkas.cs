using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{

   /// <summary>
   /// The only setup here with polling timing, a cutoff and cleanup timing all together.
   /// </summary>
   public interface IImportDriverSetupWinkas : IExchangeTimingSetup, IImportDriverSetup, IExchangeCutoffSetup, ICleanupTimingSetup, IExchangeDriverSetupConvertMapping, IExchangeDriverSetupConvertSelection
   {
      /// <summary>
      /// Gets the server URI.
      /// </summary>
      /// <value>
      /// The server URI.
      /// </value>
      string ServerUri { get; }

      /// <summary>
      /// Gets a value indicating whether [use encryption].
      /// </summary>
      /// <value>
      /// <c>true</c> if [use encryption]; otherwise, <c>false</c>.
      /// </value>
      bool UseEncryption { get; }
      /// <summary>
      /// Gets a value indicating whether [use phone number as key].
      /// </summary>
      /// <value>
      ///   <c>true</c> if [use phone number as key]; otherwise, <c>false</c>.
      /// </value>
      bool UsePhoneNumberAsKey { get; }

      /// <summary>
      /// Username
      /// </summary>
      string Username { get; set; }

      /// <summary>
      /// Password
      /// </summary>
      string Password { get; set; }

      /// <summary>
      /// LicenseNumber
      /// </summary>
      string LicenseNumber { get; set; }

      /// <summary>
      /// BookingResources
      /// </summary>
      SortedList<uint,ImportWinkasResource> BookingResources { get; set; }

      /// <summary>
      /// Gets the operator creator.
      /// </summary>
      /// <returns></returns>
      long GetOperatorCreator();

      /// <summary>
      /// Determines whether [is password present].
      /// </summary>
      /// <returns></returns>
      bool IsPasswordPresent();
   }
}
