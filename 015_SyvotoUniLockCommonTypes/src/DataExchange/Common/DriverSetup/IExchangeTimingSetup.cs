/*
 * Two single-member contracts, each exposing one read-only TimeSpan: a cutoff and an exchange
 * interval.
 */
using System;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeCutoffSetup
    {
        TimeSpan ExchangeCutoff { get; }
    }

    public interface IExchangeTimingSetup
    {
        TimeSpan ExchangeInterval { get; }
    }
}
