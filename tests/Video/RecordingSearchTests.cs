/*
 * Calls VideoSourceRecordingOnvif's two private recording searches with faked ONVIF search and
 * data services. Both run an After search from the end of the current recording. The fake serves
 * fixed recordings for the event-search path and the recording-search path, so either path can be
 * checked against the same expected token. The out values are read back from the reflection
 * argument array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.DalvaZo.Onvif;
using Syvoto.UniLock.UniLockVideo.Onvif;
using Syvoto.VideoSurveillance.Onvif.RecordingSearch;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Video
{
    /// <summary>
    /// The search GotoNextRecording runs when forward playback reaches the end (11:00) of the current
    /// recording R2 (10:00-11:00), on a device's search service that lists R2 first, then the earlier
    /// recording R1 (08:00-09:30), closer to the time than the next recording R3 (13:00-14:00).
    /// </summary>
    public class RecordingSearchTests
    {
        [Fact]
        public void TheEventSearchFindsTheNextRecordingPastTheCurrentAndACloserEarlierOne()
        {
            Assert.Equal("R3", NextRecording("SearchRecordingsUsingFindEvents"));
        }

        [Fact]
        public void TheRecordingSearchFallbackFindsTheNextRecordingPastTheCurrentAndACloserEarlierOne()
        {
            Assert.Equal("R3", NextRecording("SearchRecordingsUsingFindRecordings"));
        }

        private static string NextRecording(string search)
        {
            // R2 ends at 11:00. R1 ends at 09:30, 1.5 hours before that, while R3 starts at 13:00,
            // 2 hours after. A search that took the nearest recording would return R1; an After
            // search must return R3.
            var r2 = new RecordingInformation { RecordingToken = "R2", EarliestRecording = new DateTime(2020, 1, 2, 10, 0, 0), LatestRecording = new DateTime(2020, 1, 2, 11, 0, 0) };
            var r1 = new RecordingInformation { RecordingToken = "R1", EarliestRecording = new DateTime(2020, 1, 2, 8, 0, 0), LatestRecording = new DateTime(2020, 1, 2, 9, 30, 0) };
            var r3 = new RecordingInformation { RecordingToken = "R3", EarliestRecording = new DateTime(2020, 1, 2, 13, 0, 0), LatestRecording = new DateTime(2020, 1, 2, 14, 0, 0) };
            // R2 comes first in this order, so a search that took the first hit would return the
            // current recording.
            var recordings = new[] { r2, r1, r3 };
            // Each entry answers one port method by name. GetRecordingInformation looks the token
            // up in the request, and Single throws if a token the fake does not hold is asked for.
            var searchPort = Fake.Create<SearchPort>(new Dictionary<string, Func<object[], object>>
            {
                ["FindEvents"] = a => new FindEventsResponse("events"),
                ["GetEventSearchResults"] = a => new GetEventSearchResultsResponse(new FindEventResultList { Result = recordings.Select(r => new FindEventResult { RecordingToken = r.RecordingToken }).ToArray() }),
                ["GetRecordingInformation"] = a => new GetRecordingInformationResponse(recordings.Single(r => r.RecordingToken == ((GetRecordingInformationRequest)a[0]).RecordingToken)),
                ["FindRecordings"] = a => new FindRecordingsResponse("recordings"),
                ["GetRecordingSearchResults"] = a => new GetRecordingSearchResultsResponse(new FindRecordingResultList { RecordingInformation = recordings }),
            });
            var server = new dbVideoServer { OID = 3, ObjectName = "Recorder", ServerAddress = "recorder.invalid", Username = "user", Password = "pass", VideoManufacturer = VideoManufacturer.Onvif };
            // LoadVideoServer fills its second argument, an out parameter, with the stored server
            // and reports OK.
            var data = Fake.Create<IDataService>(new Dictionary<string, Func<object[], object>> { ["LoadVideoServer"] = a => { a[1] = server; return UniLockDBResult.OK; } });
            using (var source = new VideoSourceRecordingOnvif(data, new VideoCameraOnvif("00:11:22:33:44:55", "camera", "Camera 1")))
            {
                // SearchRecordings(out result, end of R2, RecordSearchHit.After) runs this with the search
                // service's channel.
                var after = Enum.Parse(typeof(VideoSourceRecordingOnvif).GetNestedType("RecordSearchHit", BindingFlags.NonPublic), "After");
                // The slots are the out result, the out recording, the search time, the hit
                // direction, the search service address, the port and the scope. Reflection writes
                // the two out values back into slots 0 and 1.
                var args = new object[] { null, null, r2.LatestRecording, after, "http://recorder.invalid/onvif/search_service", searchPort, new SearchScope() };
                // The search method is chosen by name, so one helper serves both facts.
                typeof(VideoSourceRecordingOnvif).GetMethod(search, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(source, args);
                Assert.Equal(VideoSourceCommunicationResult.Ok, args[0]);
                // Returns null when the search found no recording, and then the Equal assert
                // fails.
                return ((RecordingInformation)args[1])?.RecordingToken;
            }
        }
    }
}
