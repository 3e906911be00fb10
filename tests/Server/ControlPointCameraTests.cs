using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    public class ControlPointCameraTests
    {
        [Fact]
        public void TheCameraAssociationsAreLoadedByTheControlPoint()
        {
            long controlPoint = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 4;
            long camera = UniLockOID.GetBaseOID(UniLockObjectType.VideoCamera) + 1;
            // The data layer's link load (DataRepositoryMssql.LoadVideoCameraControlpointLinks binds an SqlCommand):
            // its switch selects a control point's cameras for VideoCamera and a camera's control points for ControlPoint.
            var biz = InterfaceFake<IBusinessLayerFactory>.Create((name, args) =>
            {
                if (name == "get_Controlpoints")
                    return new List<LDControlPoint> { new LDControlPoint { OID = controlPoint } };
                if (name == "LoadVideoCameraControlpointLinks")
                {
                    args[1] = (VideoObjectLink)args[2] == VideoObjectLink.VideoCamera && (long)args[0] == controlPoint ? new List<long> { camera } : new List<long>();
                    return UniLockDBResult.OK;
                }
                return null;
            });

            // The editor's log viewer and area camera helper ask this through DataService.LoadControlpointCameraAssociations.
            new VideoCameraManipulator(biz).LoadControlpointAssociations(out var associations);

            Assert.Equal(new[] { camera }, associations[controlPoint]);
        }
    }
}
