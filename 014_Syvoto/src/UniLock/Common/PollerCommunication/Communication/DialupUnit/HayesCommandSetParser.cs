/*
 * Classifies modem reply text as a ModemResponse. A packet is first turned into an ANSI string.
 * The text is then tested in order against whole-string patterns, each wrapped in CR LF, and the
 * first match wins. Any other non-empty text counts as Data, while empty, null or failing input
 * gives None. IsHayesModemResponse accepts every result except None and Data.
 */
#region Using

using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DialupUnit
{
    public static class HayesCommandSetParser
    {
        #region Methods and Functions
        public static ModemResponse ParseResponse(IDataPacket response)
        {
            if (response != null)
            {
                return ParseResponse(GetAsAnsiString(response));
            }
            return ModemResponse.None;
        }

        public static string GetAsAnsiString(IDataPacket response)
        {
            // A null packet throws here; the packet overload of ParseResponse checks for null
            // first.
            return response.ToEnumerable().ToArray().ToAnsiString();
        }

        public static ModemResponse ParseResponse(string response)
        {
            try
            {
                // The patterns are anchored, so "OK\r\n" without the leading CR LF falls through
                // to Data.
                if (Regex.IsMatch(response, "^(\r\nOK\r\n)$"))
                {
                    return ModemResponse.OK;
                }
                else if (IsConnectCommand(response))
                {
                    return ModemResponse.Connect;
                }
                else if (Regex.IsMatch(response, "^(\r\nBUSY\r\n)$"))
                {
                    return ModemResponse.Busy;
                }
                else if (Regex.IsMatch(response, "^(\r\nCARRIER ((\\d{4}/\\d{2})|(\\d{2}/\\d{4})|\\d+)\r\n)$"))
                {
                    // Reached for a CARRIER line with a plain number such as 2400, or with a pair
                    // such as 1200/75 or 75/1200.
                    return ModemResponse.Carrier;
                }
                else if (Regex.IsMatch(response, "^(\r\nERROR\r\n)$"))
                {
                    return ModemResponse.Error;
                }
                else if (Regex.IsMatch(response, "^(\r\nNO ANSWER\r\n)$"))
                {
                    return ModemResponse.NoAnswer;
                }
                else if (Regex.IsMatch(response, "^(\r\nNO CARRIER\r\n)$"))
                {
                    return ModemResponse.NoCarrier;
                }
                else if (Regex.IsMatch(response, "^(\r\nNO DIALTONE\r\n)$"))
                {
                    return ModemResponse.NoDialTone;
                }
                else if (Regex.IsMatch(response, "^(\r\nRING\r\n)$"))
                {
                    return ModemResponse.Ring;
                }
                else if (string.IsNullOrEmpty(response) == false)
                {
                    // Any other non-empty text, including unknown or partial modem lines, is
                    // treated as data.
                    return ModemResponse.Data;
                }
            }
            catch (System.Exception ex)
            {
                // A null response makes Regex.IsMatch throw, which lands here and gives None.
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception  {ex}  Response='{response}'");
            }

            return ModemResponse.None;
        }

        /// <summary>
        /// Needs "\r\nCONNECT" followed somewhere later by a CR LF. "\r\nCONNECT 9600\r\n" passes
        /// (last CR LF at 14, CONNECT at 0), and so does text with other content before it.
        /// "\r\nCONNECT" with no trailing CR LF fails.
        /// </summary>
        private static bool IsConnectCommand(string response)
        {
            int indexOfMismatchSpeed = response.LastIndexOf("\r\n");
            int indexOfConnect = response.IndexOf("\r\nCONNECT");

            return indexOfMismatchSpeed >= 0 &&
                   indexOfConnect >= 0 &&
                   indexOfMismatchSpeed > indexOfConnect;
        }

        public static bool IsHayesModemResponse(IDataPacket packet)
        {
            // None and Data are the only results that mean the bytes are not a modem reply.
            return !m_UnvalidHayesModemResponses.Contains(ParseResponse(packet));
        }

        public static bool IsHayesModemResponse(byte[] relayData)
        {
            return !m_UnvalidHayesModemResponses.Contains(ParseResponse(relayData.ToAnsiString()));
        }
        #endregion

        #region Fields and Constants
        private static readonly List<ModemResponse> m_UnvalidHayesModemResponses =
            new List<ModemResponse> {ModemResponse.None, ModemResponse.Data};
        #endregion
    }
}
