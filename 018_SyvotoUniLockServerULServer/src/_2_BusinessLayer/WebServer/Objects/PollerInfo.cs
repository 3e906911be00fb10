/*
 * Serializable snapshot of whether polling is active, whether demo mode is on, and the license
 * name.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [DataContract(Name = "PollerInfo", Namespace = "")]
    public class PollerInfo : IStatusObject
    {
        public PollerInfo(bool pollingActive, bool demoMode, string licenseName)
        {
            PollingActive = pollingActive; 
            DemoMode = demoMode;
            LicenseName = licenseName;
        }

        [DataMember(Name = "PollingActive", Order = 1)]
        public bool PollingActive { get; set; }

        [DataMember(Name = "DemoMode", Order = 2)]
        public bool DemoMode { get; set; }

        [DataMember(Name = "LicenseName", Order = 3)]
        public String LicenseName { get; set; }

    }
}
