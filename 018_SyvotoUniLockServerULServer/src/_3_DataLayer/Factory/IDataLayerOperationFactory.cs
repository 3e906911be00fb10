/*
 * Supplies operation-side data access: the data repository, the picture accessor, and the log and
 * UniLock data contexts. The two contexts are typed as concrete classes rather than interfaces.
 */
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Picture;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory
{
  public interface IDataLayerOperationFactory
  {
    IDataRepository GetDataManipulator();
    IPictureAccessor GetPictureAccessor();
    LogDbContext GetLogDbContext();
    UniLockDataContext GetUniLockDataContext();
  }
}
