/*
 * Checks that saving one video camera through the SQL repository gives it the first camera OID and
 * sends, in order, the max-OID query, the camera row insert, the delete of its old control point
 * links and the insert of its new link. RecordingSqlProvider collects every SQL text into the list
 * passed to it, and it is given DBNull.Value as its second argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using UniLock.Tests.Server;
using Xunit;

namespace UniLock.Tests.DataLayer
{
    public class VideoCameraSaveTests
    {
        /// <summary>
        /// A camera of a video server with one control point, as VideoServerManipulator.Save stores each camera in use
        /// (DataRepositoryMssql.SaveVideoCamera): its row in the camera table, then its control point links replaced.
        /// </summary>
        [Fact]
        public void ACamerasSaveWritesItsRowAndItsControlPointLinks()
        {
            var sql = new List<string>();
            var repository = new DataRepositoryMssql(new RecordingSqlProvider(sql, DBNull.Value));
            long controlPoint = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 4;
            var camera = new dbVideoCamera { ManufacturerID = "00:11:22:33:44:55", OriginalName = "cam", UnilockName = "Port" };
            // The linked control point is the KPunkt base OID plus 4, named "Port".
            camera.VideoControlpoints.Elements[controlPoint] = "Port";

            Assert.True(repository.SaveVideoCamera(UniLockOID.GetBaseOID(UniLockObjectType.VideoServer) + 1, camera).IsOk);

            // An OID of the camera base plus one is what the save must assign when the max-OID
            // query yields DBNull.
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.VideoCamera) + 1;
            Assert.Equal(oid, camera.OID);
            // "INSERT INTO " is 12 characters, so each INSERT is cut after the space that ends its
            // table name; column lists and values are not compared, while other statements must
            // match in full.
            Assert.Equal(new[]
            {
                $"SELECT MAX(OID) FROM VideoCamera WHERE OID > {UniLockOID.GetBaseOID(UniLockObjectType.VideoCamera)}", "INSERT INTO VideoCamera ",
                $"DELETE FROM VideoCameraControlpointLinks WHERE VideoCameraOID = {oid}", "INSERT INTO VideoCameraControlpointLinks ",
            }, sql.Select(s => s.StartsWith("INSERT") ? s.Substring(0, s.IndexOf(' ', 12) + 1) : s));
        }
    }
}
