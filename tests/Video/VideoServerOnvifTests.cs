/*
 * Serves one faked ONVIF device service on a free local port and lets a camera read its time
 * through VideoServerOnvif. The test checks that a GetSystemDateAndTime request was sent, that the
 * device's UTC time comes back as local time in the shared format, and that the PC time string is
 * kept as given.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.DalvaZo.Onvif;
using Xunit;

namespace UniLock.Tests.Video
{
    public class VideoServerOnvifTests
    {
        [Fact]
        public void CameraTimeIsReadFromTheDeviceClockAndShownInLocalTime()
        {
            // Binding port 0 lets the system pick a free port. The listener is stopped at once so
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string request = null;
            using (var device = new HttpListener())
            {
                device.Prefixes.Add("http://localhost:" + port + "/onvif/device_service/");
                device.Start();
                // Serves exactly one request on a worker thread and keeps its body for the assert.
                // GetContext blocks until the camera calls.
                Task served = Task.Run(() =>
                {
                    HttpListenerContext context = device.GetContext();
                    request = new StreamReader(context.Request.InputStream).ReadToEnd();
                    // The reply gives 10:20:30 on 2020-01-02 as UTC with DaylightSavings false.
                    byte[] reply = Encoding.UTF8.GetBytes(
                        "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:tt=\"http://www.onvif.org/ver10/schema\"><s:Body>" +
                        "<GetSystemDateAndTimeResponse xmlns=\"http://www.onvif.org/ver10/device/wsdl\"><SystemDateAndTime>" +
                        "<tt:DateTimeType>Manual</tt:DateTimeType><tt:DaylightSavings>false</tt:DaylightSavings><tt:UTCDateTime>" +
                        "<tt:Date><tt:Year>2020</tt:Year><tt:Month>1</tt:Month><tt:Day>2</tt:Day></tt:Date>" +
                        "<tt:Time><tt:Hour>10</tt:Hour><tt:Minute>20</tt:Minute><tt:Second>30</tt:Second></tt:Time>" +
                        "</tt:UTCDateTime></SystemDateAndTime></GetSystemDateAndTimeResponse></s:Body></s:Envelope>");
                    // The SOAP 1.2 content type is set before the body is written.
                    context.Response.ContentType = "application/soap+xml; charset=utf-8";
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                });

                var server = new VideoServerOnvif(new VideoServerLoginOnvif("localhost:" + port, "user", "pass"), "camera");
                var camera = new VideoCameraOnvif("00:11:22:33:44:55", "camera", "Camera 1");
                camera.GetTime(server, "pc time");
                // Waits up to 10 seconds for the served request before the assert reads it.
                served.Wait(10000);

                Assert.Contains("GetSystemDateAndTime", request);
                // The expected text is the same UTC instant converted to the machine's local zone.
                // The check therefore holds in any time zone.
                Assert.Equal(FormatUtils.FormatTime_YMD_HMS(new DateTime(2020, 1, 2, 10, 20, 30, DateTimeKind.Utc).ToLocalTime()), camera.CameraTime);
                Assert.Equal("pc time", camera.PcTime);
            }
        }
    }
}
