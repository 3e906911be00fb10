/*
 * Checks AsyncTaskHandler and AsyncTaskTimeoutHandler with faked tasks. The cases are a task whose
 * Start throws, a null task, and a container whose timeout check throws.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AsyncTasks;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// The server's background tasks (a checksum recalculation, an import, a connection test):
    /// the caller learns that a task failed, and the timeout check keeps its tasks when it fails.
    /// </summary>
    public class AsyncTaskTests
    {
        [Fact]
        public void ATaskWhoseStartThrowsIsReportedToTheCaller()
        {
            // Start throws; get_Timeout is the Timeout property's getter and is answered with one
            // minute.
            var task = InterfaceFake<IAsyncTask>.Create((name, args) =>
            {
                if (name == "Start") throw new InvalidOperationException("no connection");
                if (name == "get_Timeout") return TimeSpan.FromMinutes(1);
                return null;
            });
            var completed = new List<AsyncTaskStatus>();
            var done = new ManualResetEventSlim();
            var handler = new AsyncTaskHandler();

            // Add returns Started at once; the failure comes later through the completion
            // callback, which records the status and releases done.
            var started = handler.Add(task, false, null, c => { completed.Add(c.Status); done.Set(); });

            Assert.Equal(AsyncTaskStatus.Started, started.Status);
            // The callback may come after Add returns, so the test waits up to five seconds for
            // it.
            Assert.True(done.Wait(5000));
            Assert.Equal(AsyncTaskStatus.Exception, Assert.Single(completed));
        }

        [Fact]
        public void AddingNoTaskReturnsAnExceptionStatus()
        {
            var started = new AsyncTaskHandler().Add(null);

            Assert.Equal(AsyncTaskStatus.Exception, started.Status);
        }

        [Fact]
        public void AFailedTimeoutCheckKeepsTheTasks()
        {
            var tasks = new Dictionary<IAsyncTaskToken, IAsyncTaskContainer>();
            var token = new AsyncTaskToken();
            tasks.Add(token, InterfaceFake<IAsyncTaskContainer>.Create((name, args) =>
            {
                if (name == "HasTimedOut") throw new InvalidOperationException("task gone");
                return null;
            }));
            // The timeout handler works on this same dictionary instance, so any removal it made
            // would show in tasks.
            var timeouts = new AsyncTaskTimeoutHandler(tasks, 600000);

            // TaskAdded runs the check; the container's HasTimedOut throws, and the entry must
            // still be present afterwards.
            timeouts.TaskAdded();

            Assert.True(tasks.ContainsKey(token));
            // Clears the tasks under a lock on the dictionary itself.
            lock (tasks) tasks.Clear();
        }
    }
}
