/*
 * Checks that the Pronestor and Winkas synchronize tasks return as soon as the fake server reports
 * their timed task as finished, rather than sitting out the timeout, and that they turn the
 * reported result into a status. The fake server keeps the Finished handlers the tasks subscribe,
 * and on Invoke calls each of them synchronously with the result resultOf gives for the token.
 * Finished therefore fires before Invoke has returned, the ordering the class comment describes.
 * Run subscribes to Completed, starts the task and measures how long Start took.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    /// <summary>
    /// A booking import started from the editor runs the channel's import as a timed task and
    /// waits for it; the timed task handler reports Finished on its own thread, which may be
    /// before Invoke has returned.
    /// </summary>
    public class ImportTimedTaskWaitTests
    {
        /// <summary>
        /// Used both as the tasks' timeout and as the bound elapsed must stay under, three seconds.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(3);

        /// <summary>A server whose timed tasks finish at once, with the result the token is given.</summary>
        private static IBusinessLayerFactory Server(Func<TimedTaskToken, bool> resultOf)
        {
            // Handlers added and removed through the Finished event; add_Finished and
            // remove_Finished are its accessor names.
            var finished = new List<Action<TimedTaskToken, bool>>();
            return InterfaceFake<IBusinessLayerFactory>.Create((name, args) =>
            {
                switch (name)
                {
                    case "add_Finished": finished.Add((Action<TimedTaskToken, bool>)args[0]); return null;
                    case "remove_Finished": finished.Remove((Action<TimedTaskToken, bool>)args[0]); return null;
                    case "Invoke":
                        var token = ((TimedTaskInvokeSetup)args[0]).Token;
                        // ToArray iterates a copy, so a handler that unsubscribes during the call
                        // does not change the list mid-loop and throw InvalidOperationException.
                        foreach (var handler in finished.ToArray()) handler(token, resultOf(token));
                        return null;
                    case "get_Result": return true;
                    default: return null;
                }
            });
        }

        /// <summary>
        /// Status stays Unknown unless Completed fires before Start returns; elapsed covers only
        /// Start.
        /// </summary>
        private static DataExchangeSynchronizeStatus Run(AsyncTaskBase task, out TimeSpan elapsed)
        {
            DataExchangeSynchronizeStatus status = DataExchangeSynchronizeStatus.Unknown;
            task.Completed += (s, n, result, text, e) => status = ((DataExchangeSynchronizeData)result).Status;
            var watch = Stopwatch.StartNew();
            task.Start();
            elapsed = watch.Elapsed;
            return status;
        }

        [Fact]
        public void APronestorImportThatFinishesAtOnceIsReportedWithoutWaitingForTheTimeout()
        {
            // Every token reports success, so the expected status is Valid.
            var task = new PronestorSynchronizeAsync(Server(t => true), DataExchangeChannelNumber.ChannelA, Wait);

            var status = Run(task, out var elapsed);

            Assert.Equal(DataExchangeSynchronizeStatus.Valid, status);
            // Finishing under the timeout shows the task did not wait for it; the message prints
            // the actual time.
            Assert.True(elapsed < Wait, $"waited {elapsed}");
        }

        [Fact]
        public void AWinkasImportThatFailsAtOnceIsReportedAsFailed()
        {
            var task = new WinkasSynchronizeAsync(Server(t => false), DataExchangeChannelNumber.ChannelA, Wait, Wait);

            var status = Run(task, out var elapsed);

            Assert.Equal(DataExchangeSynchronizeStatus.Error, status);
            Assert.True(elapsed < Wait, $"waited {elapsed}");
        }

        [Fact]
        public void AFailedWinkasImportStaysFailedWhenTheCleanupSucceeds()
        {
            // Only the cleanup token reports success and the import token reports failure, so
            // Error shows the cleanup's success does not overwrite the failed import.
            var cleanup = TimedTaskToken.CleanupWinkas(DataExchangeChannelNumber.ChannelA).Id;
            var task = new WinkasSynchronizeAsync(Server(t => t.Id == cleanup), DataExchangeChannelNumber.ChannelA, Wait, Wait);

            Assert.Equal(DataExchangeSynchronizeStatus.Error, Run(task, out _));
        }
    }
}
