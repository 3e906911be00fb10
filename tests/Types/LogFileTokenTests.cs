/*
 * Checks that a log file token built from a name shaped date__hour_minute_second_millis.log is
 * valid and turns the name into its date and time; the nested subclass only passes the name on to
 * the base constructor.
 */
using System;
using Syvoto.UniLock.Common.Types.LogFile;
using Xunit;

namespace UniLock.Tests.Types
{
    public class LogFileTokenTests
    {
        // The server's LogFileTokenOverlay (LogFileReadHandlerBase, ImportRequestHandler) builds tokens from names this way.
        private class Overlay : LogFileToken
        {
            public Overlay(string id) : base(id) { }
        }

        [Theory]
        [InlineData("2010-02-01__10_47_40_921.log", 10, 47, 40)]
        [InlineData("2010-02-01__10_10_40_921.log", 10, 10, 40)]
        [InlineData("2010-02-01__09_30_30_000.log", 9, 30, 30)]
        public void ANewFormatLogNameGivesItsTime(string name, int hour, int minute, int second)
        {
            // For 2010-02-01__10_47_40_921.log the expected Id is 2010-02-01 10:47:40. DateTime
            // equality compares ticks, so the 921 part must not reach Id.
            LogFileToken token = new Overlay(name).Get;

            Assert.True(token.Valid);
            Assert.Equal(new DateTime(2010, 2, 1, hour, minute, second), token.Id);
        }
    }
}
