/*
 * Round-trips a stored ONVIF server with one camera through the video surveillance factory and
 * back to a stored record. The test checks the object types built and that the server fields and
 * the camera's manufacturer ID survive unchanged.
 */
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.DalvaZo.Onvif;
using Syvoto.UniLock.UniLockVideo;
using Xunit;

namespace UniLock.Tests.Video
{
    public class VideoSurveillanceFactoryTests
    {
        [Fact]
        public void StoredOnvifServerComesBackWithItsCameraAndStoresAsBefore()
        {
            // The server and its camera share OID 7, and the camera's VideoServerOID points back
            // at the server.
            var stored = new dbVideoServer
            {
                OID = 7, ObjectName = "Gate", ServerAddress = "camera.invalid", Username = "user", Password = "pass",
                VideoManufacturer = VideoManufacturer.Onvif,
                CamerasInUse = new[] { new dbVideoCamera { OID = 7, VideoServerOID = 7, ManufacturerID = "00:11:22:33:44:55", OriginalName = "cam", UnilockName = "Gate", VideoManufacturer = VideoManufacturer.Onvif } }
            };

            // The factory must pick the ONVIF server and camera types from
            // VideoManufacturer.Onvif.
            var server = VideoSurveillanceFactory.GetVideoServerFromdbServer(stored);

            Assert.IsType<VideoServerOnvif>(server);
            var camera = Assert.IsType<VideoCameraOnvif>(server.CamerasInUse.Single());
            Assert.Equal(7, camera.OID);
            Assert.Equal(7, camera.ServerOID);

            var again = dbVideoServer.CreateVideoServer(server);
            // 7L because OID is compared as a long. Equal on arrays compares element by element,
            // so a change to any one field fails the test.
            Assert.Equal(new object[] { 7L, "Gate", "camera.invalid", "user", "pass", VideoManufacturer.Onvif },
                         new object[] { again.OID, again.ObjectName, again.ServerAddress, again.Username, again.Password, again.VideoManufacturer });
            Assert.Equal("00:11:22:33:44:55", again.CamerasInUse.Single().ManufacturerID);
        }
    }
}
