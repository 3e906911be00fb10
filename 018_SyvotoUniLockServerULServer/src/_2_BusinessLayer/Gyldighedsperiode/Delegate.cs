/*
 * Callback signatures for this namespace: one receives the new last-change DateTime, the other a
 * new GyldighedsPeriodeChange value.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Gyldighedsperiode
{
    public delegate void GyldighedsPeriodeChangeNewLastChangeDelegate(DateTime newLastChange);

    public delegate void GyldighedsPeriodeChangeStateDelegate(GyldighedsPeriodeChange newGyldighedsPeriodeChange);
}
