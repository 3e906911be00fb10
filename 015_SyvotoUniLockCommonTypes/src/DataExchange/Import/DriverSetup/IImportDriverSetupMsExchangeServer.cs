using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
   /// <summary>
   /// Interface for the MsExchangeServer driver setup
   /// </summary>
   public interface IImportDriverSetupMsExchangeServer : IExchangeTimingSetup, IImportDriverSetup, IMsExchangeServerLoginInfo, IExchangeDriverSetupConvertMapping,
      IExchangeDriverSetupConvertSelection
   {

      /// <summary>
      /// List of MsBooking resources to import from
      /// </summary>
      List<ImportMsExchangeServerResource> BookingResources { get; set; }

      /// <summary>
      /// Gets the login information.
      /// </summary>
      /// <returns></returns>
      IMsExchangeServerLoginInfo GetLoginInfo();
   }

}
