using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.Properties;
using ConnectionStatus = Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ConnectionStatus;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    /// <summary>
    /// Usefull information about the call confirmation situation and the network traffic situation
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(PLCallInfo))]
    [KnownType(typeof(ModemResponse))]
    public sealed class PLCallInfo : ICopyable<PLCallInfo>
    {
        /// <summary>
        /// Result of the last call attempt
        /// </summary>
        private ConnectionStatus m_CallStatus;

        /// <summary>
        /// Enumerates possible connection statuses for the UDP communication.
        /// </summary>
        [DataMember]
        public ConnectionStatus CallStatus
        {
            get { return m_CallStatus; }
            set
            {
                // The setter only assigns on change and has no other side effect.
                if (value != m_CallStatus)
                {
                    m_CallStatus = value;
                }
            }
        }

        /// <summary>
        /// Result of response from the modem on the last call attempt
        /// </summary>
        [DataMember]
        public ModemResponse ModemResponse { get; set; }

        /// <summary>
        /// Indicates the polling type of the locality
        /// </summary>
        [DataMember]
        public PollingMethod LocalityPollingType { get; set; }

        //  Time of last call in the form dd-mm-yyyy tt:mm
        /// <summary>
        /// Time of last call in the form dd-mm-yyyy tt:mm
        /// </summary>
        [DataMember]
        public DateTime LastCallTime { get; private set; }

        //  Duration of last call in sec
        /// <summary>
        /// Duration of last call in sec
        /// </summary>
        [DataMember]
        public int LastCallDuration { get; private set; }

        //  Connection status when the last call was finished
        /// <summary>
        /// Connection status when the last call was finished
        /// </summary>
        [DataMember]
        public string CallStatusText { get; set; }

        //  When is the next call due?
        /// <summary>
        /// When is the next call due?
        /// </summary>
        [DataMember]
        public DateTime NextCall { get; private set; }

        //  When is the next try due, if the last call failed?
        /// <summary>
        /// When is the next try due, if the last call failed?
        /// </summary>
        [DataMember]
        public DateTime NextTry { get; private set; }

        //  How many successful calls since last clear?
        /// <summary>
        /// How many successful calls since last clear?
        /// </summary>
        [DataMember]
        public string CallsTotal { get; private set; }

        //  How many failed calls?
        /// <summary>
        /// How many failed calls?
        /// </summary>
        [DataMember]
        public string CallFailed { get; private set; }

        //  How many disconnections due to failed Data transmitions?
        /// <summary>
        /// How many disconnections due to failed Data transmitions?
        /// </summary>
        [DataMember]
        public string CallDisconnected { get; private set; }

        //  Pause type and value
        /// <summary>
        /// Pause type and value
        /// </summary>
        [DataMember]
        public string Pause { get; set; }

        /// <summary>
        /// Period for calling the locality.
        /// Used for binding.
        /// </summary>        
        [DataMember]
        public string CallPeriod { get; set; }

        /// <summary>
        /// Number of failed calls before going offline
        /// </summary>
        [DataMember]
        public ushort NumberOfCallsBeforeOffline { get; private set; }

        /// <summary>
        /// Number of retry calls when a call has failed.
        /// </summary>
        [DataMember]
        public ushort NumberOfRetryCalls { get; private set; }


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PLCallInfo"/> class which is used in the preview.
        /// </summary>        
        /// <param name="pollingStartTid">The polling start tid.</param>
        /// <param name="pollingStopTid">The polling stop tid.</param>
        /// <param name="breakBetweenCalls">The break between calls.</param>
        /// <param name="pollingAllDay">if set to <c>true</c> then poll all day.</param>
        /// <param name="nextRealPollingTime">Tid for denne lokalitet bliver kaldt næste gang</param>
        public PLCallInfo(DateTime pollingStartTid, DateTime pollingStopTid, TimeSpan breakBetweenCalls,            
            bool pollingAllDay, DateTime nextRealPollingTime)
        {
            // Clear gives every field a defined default before the preview values are filled in.
            // NextTry, the counters and the status fields keep those defaults.
            Clear();
            NextCall = nextRealPollingTime;
           
            // Only the Hours and Minutes components are checked, so whole days and seconds are
            // ignored. A break of exactly one day, or under a minute, shows as "24:00". A break of
            // 90 minutes shows as "01:30", and one of 25 hours shows as "01:00".
            if(breakBetweenCalls.Hours == 0 && breakBetweenCalls.Minutes == 0)
            {
                Pause = string.Format("24:00");
            }
            else
            {
                Pause = string.Format("{0:00}:{1:00}", breakBetweenCalls.Hours,
                    breakBetweenCalls.Minutes);
            }

            if(pollingAllDay)
            {
                CallPeriod = "Hele døgnet";
            }
            else
            {
               
                // Only the time of day is shown, in 24-hour format, and the dates of the start and
                // stop values are dropped. For example, 07:00 and 18:30 give "07:00 - 18:30".
                CallPeriod = $"{pollingStartTid.ToString("HH:mm")} - {pollingStopTid.ToString("HH:mm")}";
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PLCallInfo"/> class.
        /// </summary>
        /// <param name="localityCallStatus">The call information.</param>
        public PLCallInfo(LocalityCallStatus localityCallStatus)
        {
            // Clear runs first so that Pause and CallPeriod, which UpdateCallInfo never sets,
            // start as empty strings and not null.
            Clear();
            LocalityPollingType = PollingMethod.Continuous;
            // UpdateCallInfo overwrites the Continuous polling type with the type carried by the
            // status, so the value set just above only lasts until this call.
            UpdateCallInfo(localityCallStatus);
        }

        #endregion Constructors

        /// <summary>
        /// Updates the call information.
        /// </summary>
        /// <param name="callInformation">The call information.</param>
        public void UpdateCallInfo(LocalityCallStatus callInformation)
        {
            LocalityPollingType = callInformation.LocalityPollingType;
            LastCallTime = callInformation.LastCallTime;
            LastCallDuration = callInformation.LastCallDuration;
            CallStatus = callInformation.LastCallStatus;
            ModemResponse = callInformation.LastModemResponse;
            // This must come after CallStatus and ModemResponse are assigned, because the text is
            // derived from those two values and not from the incoming object directly.
            CallStatusText = GetConnectionString(CallStatus, ModemResponse);
            NextCall = callInformation.NextCall;
            NextTry = callInformation.NextTry;
            // The counters are kept as text formatted with the current culture, so callers receive
            // display strings and not numbers.
            CallsTotal = callInformation.NumberOfSuccessfulCalls.ToString();
            CallFailed = callInformation.NumberOfFailedCalls.ToString();
            CallDisconnected = callInformation.NumberOfDisconnections.ToString();
            // The offline threshold is taken from MaxNumbersOfRetryCalls, while NumberOfRetryCalls
            // below comes from the field of the same name.
            NumberOfCallsBeforeOffline = callInformation.MaxNumbersOfRetryCalls;
            NumberOfRetryCalls = callInformation.NumberOfRetryCalls;
        }

        /// <summary>
        /// Copy the values of the source to the instance.
        /// </summary>
        /// <param name="source">The source</param>
        public void CopyFrom(PLCallInfo source)
        {
            // A null source resets this instance to the Clear defaults instead of throwing.
            if(source != null)
            {
                // ModemResponse is not copied, so it keeps this instance's previous value while
                // CallStatusText is taken from the source.
                CallStatus = source.CallStatus;
                LocalityPollingType = source.LocalityPollingType;
                LastCallTime = source.LastCallTime;
                LastCallDuration = source.LastCallDuration;
                CallStatusText = source.CallStatusText;
                NextCall = source.NextCall;
                NextTry = source.NextTry;
                CallsTotal = source.CallsTotal;
                CallFailed = source.CallFailed;
                CallDisconnected = source.CallDisconnected;
                Pause = source.Pause;
                CallPeriod = source.CallPeriod;
                NumberOfCallsBeforeOffline = source.NumberOfCallsBeforeOffline;
                NumberOfRetryCalls = source.NumberOfRetryCalls;
            }
            else
            {
                Clear();
            }
        }

        /// <summary>
        /// Clears call statistics.
        /// </summary>
        public void ClearCallStatistics()
        {
            // The counters become "0" here, whereas Clear leaves them as empty strings.
            CallFailed = CallDisconnected = CallsTotal = "0";
        }

        /// <summary>
        /// Converts a <see cref="ConnectionStatus"/> to a String
        /// </summary>
        /// <param name="connectStatus">The ConnectionStatus.</param>
        /// <param name="modemResponse">The modem response.</param>
        /// <returns></returns>
        private string GetConnectionString(ConnectionStatus connectStatus, ModemResponse modemResponse)
        {
            var result = string.Empty;
            // Any status not listed below yields an empty string.
            switch(connectStatus)
            {
                case ConnectionStatus.ConnectionClosed:
                    result = Syvoto.UniLock.Common.Types.Properties.Resources.ConnectionClosed;
                    break;
                case ConnectionStatus.ConnectionClosing:
                    // This status uses fixed text, while the others read their text from the
                    // resource file.
                    result = "lukker forbindelse";
                    break;
                case ConnectionStatus.ConnectionFailed:
                    // Only a failed connection gets the modem response appended to its text.
                    result = AddModemResponse(modemResponse, Syvoto.UniLock.Common.Types.Properties.Resources.
                        ConnectionFailed);                    
                    break;
                case ConnectionStatus.ConnectionOpened:
                    result = Syvoto.UniLock.Common.Types.Properties.Resources.ConnectionOpen;
                    break;
                case ConnectionStatus.ConnectionOpening:
                    result = Syvoto.UniLock.Common.Types.Properties.Resources.ConnectionOpening;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Adds modem response to modem
        /// </summary>
        /// <param name="modemResponse">The modem response.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        private static string AddModemResponse(ModemResponse modemResponse, string result)
        {
            // None leaves the failure text unchanged. Any other value appends the mapped text in
            // parentheses, as "<failure text> (<response text>)".
            if(modemResponse != ModemResponse.None)
            {
                var response = GetModemResponse(modemResponse);
                // Responses without a mapping return null and also leave the text unchanged.
                if(response != null)
                {
                    result = $"{result} ({response})";
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the modem response.
        /// </summary>
        /// <param name="modemResponse">The modem response.</param>
        /// <returns></returns>
        private static string GetModemResponse(ModemResponse modemResponse)
        {
            // Null signals an unmapped response to the caller, unlike GetConnectionString, which
            // returns an empty string.
            string result = null;
            switch(modemResponse)
            {
                case Types.DataContracts.EventObjects.ModemResponse.Busy:
                    result = "Optaget";
                    break;

                // Carrier and Connect deliberately map to the same text.
                case Types.DataContracts.EventObjects.ModemResponse.Carrier:
                case Types.DataContracts.EventObjects.ModemResponse.Connect:
                    result = "Forbundet";
                    break;

                case Types.DataContracts.EventObjects.ModemResponse.Error:
                    result = "Fejl";
                    break;

                case Types.DataContracts.EventObjects.ModemResponse.NoAnswer:
                    result = "Lok. svarer ikke";
                    break;

                case Types.DataContracts.EventObjects.ModemResponse.NoCarrier:
                    result = "Svarer, men ikke som modem";
                    break;

                case Types.DataContracts.EventObjects.ModemResponse.NoDialtone:
                    result = "Ingen klartone";
                    break;

                case Types.DataContracts.EventObjects.ModemResponse.Ok:
                    result = "Ok";
                    break;

                case Types.DataContracts.EventObjects.ModemResponse.Ring:
                    result = "Kalder op";
                    break;
            }

            return result;
        }

        /// <summary>
        /// These are the reset defaults. DateTime.MinValue marks a time that is not known, and the
        /// empty strings mark values that have not been set.
        /// </summary>
        private void Clear()
        {
            Pause = string.Empty;
            // The default is TimeLimited. The LocalityCallStatus constructor replaces it, and
            // UpdateCallInfo overwrites it again.
            LocalityPollingType = PollingMethod.TimeLimited;
            LastCallTime = DateTime.MinValue;
            LastCallDuration = 0;
            NextCall = DateTime.MinValue;
            CallStatusText = string.Empty;
            // A cleared instance reports ConnectionClosed, but CallStatusText is left empty here
            // and not derived from it.
            CallStatus = ConnectionStatus.ConnectionClosed;
            NextTry = DateTime.MinValue;
            CallsTotal = string.Empty;
            CallFailed = string.Empty;
            CallDisconnected = string.Empty;
            CallPeriod = string.Empty;
            NumberOfCallsBeforeOffline = 0;
            NumberOfRetryCalls = 0;
        }
    }
}
