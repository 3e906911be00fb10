/*
 * Exposes the business-layer factory, the business-layer manager and the data repository as
 * read-only properties, so one container can hand all three to the code that needs them.
 */
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Description;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;

namespace Syvoto.UniLock.Server.ULServer._0_ServerController
{
    public interface IServerComponentsContainer
    {
        IBusinessLayerFactory BizLayerFactory { get; }
        IBusinessLayerManager BizManager { get; }
        IDataRepository DataRepository { get; }
    }
}
