/*
 * Sets up default environment data, passing the setup object by ref so it can be replaced.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.DefaultData
{
    public interface IDefaultDOMData
    {
        UniLockDBResult EnvironmentSetup(ref dbIndstillingsOmgivelse environmentSetup);
    }
}
