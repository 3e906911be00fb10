/*
 * Gives client and service code a shared set of header names. On the service side it also offers
 * helpers that read the current WCF OperationContext: the caller's remote IP address and port, and
 * the value of an address header sent by the client. Outside a service operation these helpers
 * give null or -1 instead of a value.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.SharedLibrary.ServiceModel
{
    /// <summary>
    /// WCF common client & service utilities.
    /// </summary>
    public class WcfUtils
    {
        /// <summary>
        /// Header namespace constant of the WCF client.
        /// </summary>
        public static string AddressHeader_UniLockClient { get { return "UniLockClient"; } }

        /// <summary>
        /// These serve as the namespaces of headers that all share the name
        /// AddressHeader_UniLockClient; ServiceEndpoint writes them, and GetHeaderData matches on
        /// name and namespace together.
        /// </summary>
        public static string NameSpace_IsInstallPc { get { return "IsInstallPc"; } }

        public static string NameSpace_ComputerName { get { return "ComputerName"; } }

        public static string NameSpace_WindowsUsername { get { return "WindowsUsername"; } }

        public static string NameSpace_SessionGuid{ get { return "SessionGuid"; } }

        public static bool TryGetRemoteEndpointAddress(out string IPAddress)
        {
            IPAddress = null;

            bool result = false;
            
            try
            {
                // Returns true once the lookup finishes even when no remote property is present,
                // leaving IPAddress null, so callers must check the value as well as the result.
                RemoteEndpointMessageProperty remoteProps = GetRemoteProps();

                if (remoteProps != null)
                {
                    IPAddress = remoteProps.Address; 
                }

                result = true;
            }
            catch { }

            return result;
        }

        public static bool TryGetRemoteEndpointPort(out int PortNumber)
        {
            // -1 marks an unknown port; as with the address, true can come back with this value
            // still in place.
            PortNumber = -1;

            bool result = false;

            try
            {
                RemoteEndpointMessageProperty remoteProps = GetRemoteProps();

                if (remoteProps != null)
                {
                    PortNumber = remoteProps.Port;
                }

                result = true;

            }
            catch { }

            return result;
        }

        public static string GetHeaderData(string addressHeader, string headerNamespace)
        {
            string headerData = null;

            if (OperationContext.Current != null)
            {
                //
                // Find index in headers
                //

                for (int headerIndex = 0; headerIndex < OperationContext.Current.IncomingMessageHeaders.Count; headerIndex++)
                {
                    MessageHeaderInfo header = OperationContext.Current.IncomingMessageHeaders[headerIndex];
                    // Only headers flagged as reference parameters match. The loop does not stop
                    // at a match, so with duplicates the last one wins; null means no matching
                    // header or no operation context.
                    if (
                        header.IsReferenceParameter &&
                        header.Name == addressHeader && header.Namespace == headerNamespace
                        )
                    {
                        headerData = OperationContext.Current.IncomingMessageHeaders.GetReaderAtHeader(headerIndex).ReadElementContentAsString();

                    } // if header
                } // for header

            } // if OperationContext.Current

            return headerData;
        }

        private static RemoteEndpointMessageProperty GetRemoteProps()
        {
            RemoteEndpointMessageProperty result = null;

            try
            {
                if (OperationContext.Current != null)
                {
                    MessageProperties properties = OperationContext.Current.IncomingMessageProperties;

                    if (properties != null)
                    {
                        // The as-cast turns a value of another type into null; an exception while
                        // reading is traced and null is returned.
                        result = properties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception: {0}", false, 2, ex.Message));
            }

            return result;
        }
    }
}
