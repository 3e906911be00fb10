using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Xunit;

namespace UniLock.Tests.Common
{
    public class AsyncTaskStarterTests
    {
        [Fact]
        public void ServerTaskEventsReachTheirSubTaskHandlerUntilTheTaskCompletes()
        {
            // As the editor's data exchange views start a server task (e.g. a connection test
            // whose sub-task 1 reports progress) and receive its events through the event service.
            var token = new AsyncTaskToken();
            var progress = new List<int>();
            var completed = new List<int>();
            IAsyncTaskStarter starter = new AsyncTaskStarter();

            var status = starter.Start(() => new AsyncTaskStarted(token, AsyncTaskStatus.Started, DateTime.Now),
                new AsyncSubTaskHandler(1, p => progress.Add(p.Progress), c => completed.Add(c.SubTaskNo)),
                new AsyncSubTaskHandler(0, null, c => completed.Add(c.SubTaskNo)));

            Assert.Equal(AsyncTaskStatus.Started, status);
            Assert.True(starter.ProgressEventHandler(new AsyncTaskProgress(token, 50, "", 1)));
            Assert.False(starter.ProgressEventHandler(new AsyncTaskProgress(new AsyncTaskToken(), 50, "", 1)));
            Assert.True(starter.CompletedEventHandler(new AsyncTaskCompleted(token, AsyncTaskStatus.Done, 1)));
            Assert.True(starter.CompletedEventHandler(new AsyncTaskCompleted(token, AsyncTaskStatus.Done, 0)));
            // Sub-task 0 is the whole task: once it completes, the task's events are no longer its.
            Assert.False(starter.ProgressEventHandler(new AsyncTaskProgress(token, 60, "", 1)));

            Assert.Equal(new[] { 50 }, progress);
            Assert.Equal(new[] { 1, 0 }, completed);
        }
    }
}
