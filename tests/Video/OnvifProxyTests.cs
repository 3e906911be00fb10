/*
 * Tests the ONVIF client proxies against their wire format. One test serves a single request from
 * an HTTP listener on a free loopback port, sends GetStreamUri through MediaClient, and checks
 * both the SOAP request received and the stream URI read from the canned reply. The other builds
 * the SetSystemDateAndTime message offline and inspects its XML for the manual and time-server
 * cases.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading.Tasks;
using Syvoto.VideoSurveillance.Onvif.Media;
using DeviceIO = Syvoto.VideoSurveillance.Onvif.DeviceIO;
using Xunit;

namespace UniLock.Tests.Video
{
    public class OnvifProxyTests
    {
        [Fact]
        public void MediaClientSendsGetStreamUriAndReadsMediaUri()
        {
            int port;
            // Port 0 lets the system pick a free port; the probe is stopped at once so that
            // HttpListener can take that port.
            var probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // HttpListener prefixes must end in a slash, and the client posts to the same address.
            string address = "http://localhost:" + port + "/onvif/media_service/";
            string requestBody = null;
            using (var camera = new HttpListener())
            {
                camera.Prefixes.Add(address);
                camera.Start();
                // Serves exactly one request on a worker thread: GetContext blocks until the
                // client's call arrives, and requestBody is read only after served has been waited
                // on.
                Task served = Task.Run(() =>
                {
                    HttpListenerContext context = camera.GetContext();
                    requestBody = new StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(
                        "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\"><s:Body>" +
                        "<GetStreamUriResponse xmlns=\"http://www.onvif.org/ver10/media/wsdl\"><MediaUri>" +
                        "<Uri xmlns=\"http://www.onvif.org/ver10/schema\">rtsp://camera.invalid/stream1</Uri>" +
                        "</MediaUri></GetStreamUriResponse></s:Body></s:Envelope>");
                    // WCF's SOAP 1.2 text encoder checks the content type of the reply, so it must
                    // be application/soap+xml.
                    context.Response.ContentType = "application/soap+xml; charset=utf-8";
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                });

                // MessageVersion.Soap12 carries no WS-Addressing headers, and plain HTTP transport
                // matches the listener's http prefix.
                var binding = new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap12, Encoding.UTF8), new HttpTransportBindingElement());
                var client = new MediaClient(binding, new EndpointAddress(address));
                var setup = new StreamSetup { Stream = StreamType.RTPUnicast, Transport = new Transport { Protocol = TransportProtocol.RTSP } };

                GetStreamUriResponse response = client.GetStreamUri(new GetStreamUriRequest(setup, "profile_1"));
                // The call has already returned; the wait makes sure the worker has stored
                // requestBody and closed the response before it is read.
                served.Wait(10000);

                Assert.Contains("<GetStreamUri xmlns=\"http://www.onvif.org/ver10/media/wsdl\">", requestBody);
                Assert.Contains("<ProfileToken>profile_1</ProfileToken>", requestBody);
                // StreamType.RTPUnicast goes out under its schema name RTP-Unicast, not the enum
                // member name.
                Assert.Contains("RTP-Unicast", requestBody);
                Assert.Equal("rtsp://camera.invalid/stream1", response.MediaUri.Uri);
            }
        }

        /// <summary>
        /// The device's set date and time message carries the UTC time as the ONVIF date and time parts
        /// (Date: Year/Month/Day, Time: Hour/Minute/Second), and leaves it out when the camera takes its
        /// time from a time server.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SetSystemDateAndTimeSendsTheOnvifDateAndTimeParts(bool manual)
        {
            var utc = manual
                ? new DeviceIO.DateTime { Date = new DeviceIO.Date { Year = 2024, Month = 5, Day = 17 }, Time = new DeviceIO.Time { Hour = 11, Minute = 0, Second = 5 } }
                : null;
            var request = new DeviceIO.SetSystemDateAndTimeRequest(manual ? DeviceIO.SetDateTimeType.Manual : DeviceIO.SetDateTimeType.NTP, false,
                new DeviceIO.TimeZone { TZ = "CET-1CEST,M3.5.0,M10.5.0/3" }, utc);

            // Builds the message without any network call; XmlSerializerFormat makes it serialize
            // the way the XmlSerializer-based proxy does.
            var converter = System.ServiceModel.Description.TypedMessageConverter.Create(typeof(DeviceIO.SetSystemDateAndTimeRequest),
                "http://www.onvif.org/ver10/device/wsdl/SetSystemDateAndTime", new XmlSerializerFormatAttribute());
            var body = System.Xml.Linq.XDocument.Parse(converter.ToMessage(request, MessageVersion.Soap12).ToString());
            System.Xml.Linq.XNamespace tds = "http://www.onvif.org/ver10/device/wsdl", tt = "http://www.onvif.org/ver10/schema";
            // SingleOrDefault gives null when no UTCDateTime element was written and throws if
            // there are several.
            var sent = body.Descendants(tds + "UTCDateTime").SingleOrDefault();

            if (manual)
            {
                // The parts go out in schema order without zero padding, so month 5 is written as
                // 5 and minute 0 as 0.
                Assert.Equal("2024-5-17", string.Join("-", sent.Element(tt + "Date").Elements().Select(e => e.Value)));
                Assert.Equal("11:0:5", string.Join(":", sent.Element(tt + "Time").Elements().Select(e => e.Value)));
            }
            else
            {
                Assert.Null(sent);
            }
        }
    }
}
