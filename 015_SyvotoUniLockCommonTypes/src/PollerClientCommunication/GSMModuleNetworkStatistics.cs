/*
 * Holds a GSM module's status, startup count, uptime, net outage count and current and mean signal
 * levels for the poller data contract. Both constructors and the copy overload write the fields
 * only through the six-argument CopyFrom. Status is derived from GsmModuleStatus on each read and
 * is not serialized.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using getCopy = Syvoto.SharedLibrary.Interfaces.ICopyable<Syvoto.UniLock.Common.Types.PollerClientCommunication.GSMModuleNetworkStatistics>;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    [KnownType(typeof(GSMModuleNetworkStatistics))]
    [DataContract(Namespace = PollerProtocolDefinition.DataContractNamespace)]
    public class GSMModuleNetworkStatistics : getCopy
    {
        public GSMModuleNetworkStatistics(GSMModuleNetworkStatistics Source)
        {
            CopyFrom(Source);
        }

        public GSMModuleNetworkStatistics()
        {
            // Default state: Unknown status, zero counters, zero uptime and zero signal levels.
            CopyFrom(GSMModuleStatus.Unknown, 0, TimeSpan.FromSeconds(0), 0, 0, 0);
        }

        /// <summary>
        /// Each listed status maps to a fixed Danish display text, and Unknown maps to "-". Any
        /// other enum value throws ArgumentOutOfRangeException, so reading Status throws for it.
        /// </summary>
        private string GetModuleStatus(GSMModuleStatus value)
        {
            switch (value)
            {
                case GSMModuleStatus.Unknown:
                    return "-";
                case GSMModuleStatus.Initializing:
                    return "Initialisering af GSM modul";
                case GSMModuleStatus.Connecting_GSMNet:
                    return "Forbinder til GSM-nettet";
                case GSMModuleStatus.Connected_GSMNet:
                    return "Forbundet til GSM-nettet";
                case GSMModuleStatus.Connected_Gateway:
                    return "Dataopkald forbundet til lokalitet";
                case GSMModuleStatus.Error_PINCodeONSIMCard:
                    return "Fejl – PIN-kode på SIM-kortet";
                case GSMModuleStatus.Error_SIMCardNotFound:
                    return "Fejl – SIM-kort ikke detekteret";
                case GSMModuleStatus.Error_NoResponseFromModule:
                    return "Fejl – Intet svar fra GSM modul";
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
        }


        /// <summary>
        /// This has no DataMember attribute, so only GsmModuleStatus travels over the wire and the
        /// receiver rebuilds the text.
        /// </summary>
        public string Status { get { return GetModuleStatus(GsmModuleStatus); } }

        [DataMember]
        public UInt32 Startups { get; set; }

        [DataMember]
        public TimeSpan Uptime { get; set; }

        [DataMember]
        public UInt32 NetOutages { get; set; }

        [DataMember]
        public byte CurrentSignalLevel { get; set; }

        [DataMember]
        public byte MeanSignalLevel { get; set; }

        [DataMember]
        public GSMModuleStatus GsmModuleStatus { get; set; }

        public virtual void CopyFrom(GSMModuleNetworkStatistics source)
        {
            // A null source leaves every current value unchanged.
            if (source == null) return;

            CopyFrom(
            source.GsmModuleStatus,
            source.Startups,
            source.Uptime,
            source.NetOutages,
            source.CurrentSignalLevel,
            source.MeanSignalLevel
            );
        }

        /// <summary>
        /// This is the single place where all six fields are assigned. PLLocalityConnectionCV17
        /// calls it directly with polled values, having first converted the uptime from seconds to
        /// a TimeSpan.
        /// </summary>
        public virtual void CopyFrom (GSMModuleStatus status, uint startups, TimeSpan uptimeSpan, uint netOutages, byte currentSignalLevel, byte meanSignalLevel)
        {
            GsmModuleStatus = status;
            Startups = startups;
            Uptime = uptimeSpan;
            NetOutages = netOutages;
            CurrentSignalLevel = currentSignalLevel;
            MeanSignalLevel = meanSignalLevel;
        }
    }
}
