using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Imports Exchange room resources as restriction rooms. The first overload takes the guid as a
    /// string, so callers pass its text form rather than a System.Guid.
    /// </summary>
    public interface IMsExchangeServerResourceManipulator
    {
        /// <summary>
        /// Save a room resource from Microsoft Exchange Server to the begrænsinger / restriction rooms table.
        /// </summary>
        /// <param name="name">Name of the room / restriction</param>
        /// <param name="guid">GUID associated with the Microsoft Exchange Server's Display Name</param>
        /// <returns></returns>
        UniLockDBResult Save(string name, string guid);

        /// <summary>
        /// Save a room resource from Microsoft Exchange Server to the begrænsinger / restriction rooms table.
        /// </summary>
        /// <param name="exchangeresource">The given resource</param>
        /// <returns></returns>
        UniLockDBResult Save(ImportMsExchangeServerResource exchangeresource);

    }
}
