/*
 * Checks GyldighedsPeriodeSurveillance.Execute with changes for two persons, added out of date
 * order. Both changes for person 2 fall before the run time, and the test expects that start and
 * stop to cancel with nothing sent. Person 1's start is due and is sent. Person 1's later stop
 * waits, which leaves one change queued.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Gyldighedsperiode;
using Xunit;

namespace UniLock.Tests.Server
{
    public class ValidityPeriodSurveillanceTests
    {
        [Fact]
        public void DueChangesAreSentAStartAndStopInOneRunCancelAndLaterOnesWait()
        {
            var surveillance = new GyldighedsPeriodeSurveillance(new DateTime(2026, 1, 1), true, true);
            var sent = new List<GyldighedsPeriodeChange>();
            surveillance.OnStateChange += change => sent.Add(change);

            surveillance.Add(new List<GyldighedsPeriodeChange>
            {
                new GyldighedsPeriodeChange(new DateTime(2026, 1, 20), GyldighedsPeriodeChangeState.gpStop, 1),
                new GyldighedsPeriodeChange(new DateTime(2026, 1, 10), GyldighedsPeriodeChangeState.gpStop, 2),
                new GyldighedsPeriodeChange(new DateTime(2026, 1, 5), GyldighedsPeriodeChangeState.gpStart, 1),
                new GyldighedsPeriodeChange(new DateTime(2026, 1, 8), GyldighedsPeriodeChangeState.gpStart, 2),
            });
            surveillance.Execute(new DateTime(2026, 1, 12));

            var only = Assert.Single(sent);
            Assert.Equal(1, only.PersonOID);
            Assert.Equal(GyldighedsPeriodeChangeState.gpStart, only.ChangeState);
            Assert.Equal(1, surveillance.Count);
        }
    }
}
