/*
 * Internal entity for a setup row. It holds the server start flag, port, certificate name and
 * thumbprint, request logging and rolling period, and demo round counters; only the internal
 * UniLockDataContext.WebAPISetup set exposes it.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;
    using System.Data.Entity;
    
    internal class efWebAPISetup
    {
        public System.Guid Guid { get; set; }
        public bool StartServer { get; set; }
        public int Port { get; set; }
        public string CertificateName { get; set; }
        public string CertificateThumbprint { get; set; }
        public bool LogRequest { get; set; }
        public DateTime? DemoRoundEndsUTC { get; set; }
        public int DemoRoundsSpent { get; set; }
        public bool ManualShutdown { get; set; }
        public int LogRollingPeriod { get; set; }
    }
}
