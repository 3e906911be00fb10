/*
 * Adds an import channel type to the shared exchange setup contracts. Clone returns the base
 * IExchangeDriverSetup type, so callers must cast the copy to reach import members.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{

   public interface IImportDriverSetup : IExchangeDriverSetup, IExchangeDriverSetupConvertItems
   {
      /// <inheritdoc />
      [DataMember]
      ImportChannelType ChannelType { get; }

      /// <summary>
      /// Clones necessary, things
      /// </summary>
      /// <returns></returns>
      IExchangeDriverSetup Clone();

   }
}
