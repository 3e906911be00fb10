using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
   /// <summary>
   /// Pronestor Setup Interface
   /// </summary>
   public interface IImportDriverSetupPronestor : IExchangeTimingSetup, IImportDriverSetup, IExchangeCutoffSetup, IExchangeDriverSetupConvertMapping, IExchangeDriverSetupConvertSelection
   {
      /// <summary>
      /// Network Security Credentials
      /// </summary>
      ExchangeNetworkCredential NetworkCredential { get; }

      /// <summary>
      /// Login Information
      /// </summary>
      ExchangeLoginInfo Connection { get; }

      /// <summary>
      /// LocationIds
      /// </summary>
      string LocationIds { get; set; }

      /// <summary>
      /// Pronestor resources the ID assongs before 3.0.32 is obsolete, only ServerResourceIds are supposed to be in use from now
      /// </summary>
      List<ImportPronestorRoom> BookingRooms { get; set; }

   }
}
