using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.TimedTasks
{
    /// <summary>
    /// Identifies a background task
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class TimedTaskToken : IEquatable<TimedTaskToken>
    {
        /// <summary>
        /// Database backup task token
        /// </summary>
        public static TimedTaskToken Backup
        {
            // Each read returns a new instance, so compare tokens with Equals. The == operator is
            // not overloaded here and compares references.
            get { return new TimedTaskToken("DatabaseBackupTask"); }
        }

        /// <summary>
        /// Log cleanup task token
        /// </summary>
        public static TimedTaskToken CleanupLog
        {
            get { return new TimedTaskToken("LogDatabaseCleanupTask"); }
        }

        /// <summary>
        /// Database exception surveillance task token 
        /// </summary>
        public static TimedTaskToken ExceptionSurveillance
        {
            get { return new TimedTaskToken("ExceptionSurveillanceTask"); }
        }


        /// <summary>
        /// Person validity surveillance task token 
        /// </summary>
        public static TimedTaskToken ValidityPeriodsSurveillance
        {
            get { return new TimedTaskToken("ValidityPeriodsSurveillanceTask"); }
        }


        /// <summary>
        /// Poller firmware task token
        /// </summary>
        public static TimedTaskToken UpdateProtocolV2(FirmwareUpdateType firmwareUpdateType)
        {
            // The Id embeds the enum value's name, so each firmware update type gets its own
            // token. An undefined value is formatted as its number.
            return new TimedTaskToken(String.Format("UpdateProtocolV2Task_{0}", firmwareUpdateType));
        }

        /// <summary>
        /// Import File task token
        /// </summary>
        public static TimedTaskToken ImportFile(Common.Types.DataExchange.Common.DataExchangeChannelNumber channelNumber)
        {
            // One token per channel, so the same import on two channels counts as two separate
            // tasks.
            return new TimedTaskToken(String.Format("ImportFileTask_{0}", channelNumber));
        }

        /// <summary>
        /// Import Microsoft Exchange task token
        /// </summary>
        public static TimedTaskToken ImportMicrosoftExchange(Common.Types.DataExchange.Common.DataExchangeChannelNumber channelNumber)
        {
            return new TimedTaskToken(String.Format("ImportMicrosoftExchangeTask_{0}", channelNumber));
        }

        /// <summary>
        /// Import Conventus task token.
        /// </summary>
        public static TimedTaskToken ImportConventus(Common.Types.DataExchange.Common.DataExchangeChannelNumber channelNumber)
        {
            return new TimedTaskToken(String.Format("ImportConventusTask_{0}", channelNumber));
        }

        /// <summary>
        /// Cleanup Conventus task token.
        /// </summary>
        public static TimedTaskToken CleanupConventus(Common.Types.DataExchange.Common.DataExchangeChannelNumber channelNumber)
        {
            return new TimedTaskToken(String.Format("CleanupConventusTask_{0}", channelNumber));
        }

        /// <summary>
        /// Import Winkas task token.
        /// </summary>
        public static TimedTaskToken ImportWinkas(Common.Types.DataExchange.Common.DataExchangeChannelNumber channelNumber)
        {
            return new TimedTaskToken(String.Format("ImportWinkasTask_{0}", channelNumber));
        }

        /// <summary>
        /// Cleanup Winkas task token.
        /// </summary>
        public static TimedTaskToken CleanupWinkas(Common.Types.DataExchange.Common.DataExchangeChannelNumber channelNumber)
        {
            return new TimedTaskToken(String.Format("CleanupWinkasTask_{0}", channelNumber));
        }

        /// <summary>
        /// Import Active Directory task token.
        /// </summary>
        public static TimedTaskToken ImportActiveDirectory(Common.Types.DataExchange.Common.DataExchangeChannelNumber channelNumber)
        {
            return new TimedTaskToken(String.Format("ImportActiveDirectoryTask_{0}", channelNumber));
        }

        /// <summary>
        /// Import Pronestor task token.
        /// </summary>
        public static TimedTaskToken ImportPronestor(Common.Types.DataExchange.Common.DataExchangeChannelNumber channelNumber)
        {
            return new TimedTaskToken(String.Format("ImportPronestorTask_{0}", channelNumber));
        }

        /// <summary>
        /// Export UniLock objects task token.
        /// </summary>
        public static TimedTaskToken ExportUniLockObjects(Common.Types.DataExchange.Common.DataExchangeChannelNumber channelNumber)
        {
            return new TimedTaskToken(String.Format("ExportUniLockObjectsTask_{0}", channelNumber));
        }

        /// <summary>
        /// Export SIA-Sync task token.
        /// </summary>
        public static TimedTaskToken ExportSia(Common.Types.DataExchange.Common.DataExchangeChannelNumber channelNumber)
        {
            return new TimedTaskToken(String.Format("ExportSiaTask_{0}", channelNumber));
        }

        /// <summary>
        /// Check License task token.
        /// </summary>
        public static TimedTaskToken CheckLicenseToken
        {
            get { return new TimedTaskToken("CheckLicenseTask"); }
        }

        /// <summary>
        /// Check Expired Area Relations task token.
        /// </summary>
        public static TimedTaskToken CheckExpiredAreaRelationsToken
        {
            get { return new TimedTaskToken("CheckExpiredAreaRelationsTask"); }
        }

        /// <summary>
        /// WebAPI - Check Certificate task token.
        /// </summary>
        public static TimedTaskToken WebAPICheckCertificateToken
        {
            get { return new TimedTaskToken("WebAPICheckCertificateTask"); }
        }

        public static TimedTaskToken CheckWebAPICertificateExpired => WebAPICheckCertificateToken;

        /// <summary>
        /// WebAPI - Check License task token.
        /// </summary>
        public static TimedTaskToken WebAPICheckLicenseToken
        {
            get { return new TimedTaskToken("WebAPICheckLicenseTask"); }
        }
        
        /// <summary>
        /// Check database index
        /// </summary>
        public static TimedTaskToken DatabaseIndexMaintenanceToken
        {
            get { return new TimedTaskToken("DatabaseIndexMaintenanceTask"); }
        }

        /// <summary>
        /// Save area state task token.
        /// </summary>
        public static TimedTaskToken SaveAreaStateToken
        {
            // The Id string is the token's whole identity. Changing any of these literals stops
            // matching tokens created or stored with the old text.
            get { return new TimedTaskToken("SaveAreaStateToken"); }
        }

        /// <summary>
        /// Person group access task token.
        /// </summary>
        public static TimedTaskToken PersonGroupAccessToken
        {
            get { return new TimedTaskToken("PersonGroupAccessToken"); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimedTaskToken"/> class.
        /// </summary>
        /// <param name="id">Task id.</param>
        protected TimedTaskToken(String id)
        {
            // The constructor is protected, so tokens come only from the members above, derived
            // classes or deserialization.
            Id = id;
        }

        /// <summary>
        /// Gets or sets task id.
        /// </summary>
        /// <value>Task id.</value>
        [DataMember]
        public String Id { get; private set; }


        /// <summary>
        /// Two tokens are equal when their Ids match by ordinal, case-sensitive comparison.
        /// </summary>
        public bool Equals(TimedTaskToken other)
        {
            // The == operator is not overloaded on this class, so this is a plain reference check.
            if (other == null)
            {
                return false;
            }

            // If both point to the same reference, they are the same. (And not null...)
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // If they do not point to the reference object, check if they are the same data object
            return this.Id == other.Id;
        }

        /// <summary>
        /// Override Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            // An object of any other type becomes null here and compares unequal.
            return this.Equals(obj as TimedTaskToken);
        }


        /// <summary>
        /// Override GetHashCode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Matches Equals, since equal Ids give equal hashes, so tokens work as dictionary
            // keys.
            return this.Id.GetHashCode();
        }
    }
}
