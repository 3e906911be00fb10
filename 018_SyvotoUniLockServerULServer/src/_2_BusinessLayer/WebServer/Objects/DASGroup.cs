/*
 * Serializes a DAS group under the contract name "GroupDas"; all of its state and construction
 * logic live in DASBase, which the full constructor receives every argument for unchanged.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [DataContract(Name = "GroupDas", Namespace = "")]
    public class DASGroup : DASBase
    {
        public DASGroup(IPollerFactory pollerFactory, dbDASGroup dasGroup, dbKPunkt masterControlPoint, dbAlarmSetup masterAlarmSetup, List<ControlPointAndAlarmSetup> controlPointsInGroup, LDAreaSummary areaSummary, bool pollingActiveOfAllTimePolledLocalitys)
            : base(pollerFactory, dasGroup, masterControlPoint, masterAlarmSetup, controlPointsInGroup, areaSummary, pollingActiveOfAllTimePolledLocalitys)
        {
        }
        public DASGroup()
        {
        }
    }
}
