/*
 * Builds SOAP client channels for a device's web services over HTTP. The non-generic helper turns
 * a bare IP address into an http URL and appends the device service path. The generic class then
 * creates a WCF ChannelFactory for contract T at that address and returns a channel. Two bindings
 * are offered: plain SOAP 1.2 with no addressing headers, and one that adds a username token to
 * the security header for devices that need a login. The overloads without a timeout argument
 * reuse a binding built on first use with a 20 second send timeout, kept in static fields for each
 * closed type T.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text;
using Syvoto.UniLock.Common.Types.UsernameToken;

namespace Syvoto.UniLock.DalvaZo.Onvif
{
    public class InvalidServerCredentials : Exception
    {
        public InvalidServerCredentials() : base("Invalid server credentials") { }
    }

    public class InvalidUserCredentials : Exception
    {
        public InvalidUserCredentials() : base("Invalid user credentials") { }
    }

    public static class HandlerOnvif 
    {
        public const int CHANNEL_TIMEOUT = 2;   // in seconds

        public static string GetDeviceServiceAddress(string httpAddress)
        {
            return string.Format("{0}{1}", httpAddress, "/onvif/device_service");
        }

        public static string GetHttpAddress(string ipAddress)
        {
            if (!ipAddress.StartsWith("http://"))              
                return string.Format("{0}{1}", "http://", ipAddress);

            return ipAddress;
        }
    }

    public class HandlerOnvif<T> 
    {   
        /// <summary>
        /// Send timeout applied only to the two cached bindings; static fields of a generic class
        /// are separate for each T, so each contract type builds its own pair.
        /// </summary>
        static TimeSpan m_SendTimeout = TimeSpan.FromSeconds(20);
        static CustomBinding m_BindingWithoutCredentials = null;
        static CustomBinding m_BindingWithCredentials = null;
        
        private static CustomBinding CreateBindingWithoutCredentials()
        {
            // Expect100Continue is a process-wide ServicePointManager setting, so turning it off
            // here affects every later HTTP request, not only this binding; request bodies are
            // then sent at once without waiting for a 100 Continue reply.
            System.Net.ServicePointManager.Expect100Continue = false;

            HttpTransportBindingElement httpHttps = new HttpTransportBindingElement();
            // SOAP 1.2 envelopes with AddressingVersion.None, so no WS-Addressing headers are
            // added to messages.
            TextMessageEncodingBindingElement textElement = new TextMessageEncodingBindingElement()
            {
                MessageVersion = MessageVersion.CreateVersion(EnvelopeVersion.Soap12, AddressingVersion.None)
            };

            // Encoding element before transport, since a WCF custom binding needs the transport
            // element last.
            return new CustomBinding(textElement, httpHttps);
        }

        /// <summary>
        /// Builds a new binding on every call, so the caller's timeout, given in seconds and used
        /// as the send timeout, never changes the cached binding used by the other overload.
        /// </summary>
        public static T GetChannelWithoutCredentials(string serviceAddress, int channelTimeout)
        {
            CustomBinding binding = CreateBindingWithoutCredentials();
            EndpointAddress ep;

            SetBindingTimeouts(binding, null, TimeSpan.FromSeconds(channelTimeout), null, null);
            ep = new EndpointAddress(serviceAddress);

            ChannelFactory<T> factory = new ChannelFactory<T>(binding, ep);

            return factory.CreateChannel();            
        }

        public static T GetChannelWithoutCredentials(string serviceAddress)
        {
            // Built on first use and reused for all later calls with this T; the timeout is set
            // only once, at creation.
            if (m_BindingWithoutCredentials == null)
            {
                m_BindingWithoutCredentials = CreateBindingWithoutCredentials();
                SetBindingTimeouts(m_BindingWithoutCredentials, null, m_SendTimeout, null, null);
            }

            EndpointAddress ep = new EndpointAddress(serviceAddress);
            ChannelFactory<T> factory = new ChannelFactory<T>(m_BindingWithoutCredentials, ep);

            return factory.CreateChannel();

        }

        private static CustomBinding CreateBindingWithCredentials()
        {
            // This method is called when username/password pair is used to get onvif device service.
            System.Net.ServicePointManager.Expect100Continue = false;

            HttpTransportBindingElement httpHttps = new HttpTransportBindingElement();

            // Adds a username token to the SOAP security header; AllowInsecureTransport lets it
            // travel over plain http instead of requiring https, and IncludeTimestamp false leaves
            // the timestamp element out.
            TransportSecurityBindingElement transportSecurity = new TransportSecurityBindingElement();
            transportSecurity.EndpointSupportingTokenParameters.SignedEncrypted.Add(new UsernameTokenParameters());
            transportSecurity.AllowInsecureTransport = true;
            transportSecurity.IncludeTimestamp = false;
                       
            TextMessageEncodingBindingElement textMessage = 
                new TextMessageEncodingBindingElement(MessageVersion.Soap12, Encoding.UTF8);

            // Security element first, then encoding, then transport, the order a WCF custom
            // binding expects.
            return new CustomBinding(transportSecurity, textMessage, httpHttps);

            
        }

        /// <summary>
        /// Reuses the cached credentials binding and attaches the username and password through an
        /// endpoint behavior on each new factory, so different logins can share one binding.
        /// </summary>
        public static T GetChannelWithCredentials(string serviceAddress, string username, string password, TimeSpan cameraTimeOffset)
        {
            if (m_BindingWithCredentials == null)
            {
                m_BindingWithCredentials = CreateBindingWithCredentials();
                SetBindingTimeouts(m_BindingWithCredentials, null, m_SendTimeout, null, null);
            }

            EndpointAddress ep = new EndpointAddress(serviceAddress);
            UsernameInfo info = new UsernameInfo(username, password);
            UsernameClientCredentials credentials = new UsernameClientCredentials(info);
            ChannelFactory<T> factory = new ChannelFactory<T>(m_BindingWithCredentials, ep);

            // The default ClientCredentials behavior is removed so that the
            // UsernameClientCredentials built from info supplies the token for this factory.
            factory.Endpoint.Behaviors.Remove(typeof(ClientCredentials));
            factory.Endpoint.Behaviors.Add(credentials);
            info.Offset = cameraTimeOffset; // the offset must be provided by caller

            return factory.CreateChannel();
        }

        /// <summary>
        /// A null argument leaves that timeout on the binding unchanged; the callers here pass only
        /// a send timeout.
        /// </summary>
        private static void SetBindingTimeouts(CustomBinding binding,
                                   TimeSpan? openTimeout,
                                   TimeSpan? sendTimeout,
                                   TimeSpan? receiveTimeout,
                                   TimeSpan? closeTimeout)
        {
            if (openTimeout.HasValue)
                binding.OpenTimeout = openTimeout.Value;
            if (sendTimeout.HasValue)
                binding.SendTimeout = sendTimeout.Value;
            if (receiveTimeout.HasValue)
                binding.ReceiveTimeout = receiveTimeout.Value;
            if (closeTimeout.HasValue)
                binding.CloseTimeout = closeTimeout.Value;

            return;
        }

    }
}
