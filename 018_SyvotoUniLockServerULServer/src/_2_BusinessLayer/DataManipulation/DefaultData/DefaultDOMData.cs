/*
 * Fills defaults into an environment setup passed by reference, so a null variable at the caller
 * is replaced with a new instance; an empty person picture path clears the custom path flag, and
 * OK is returned.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.DefaultData
{
    public class DefaultDOMData : IDefaultDOMData
    {
        public DefaultDOMData()
        {
        }

        public UniLockDBResult EnvironmentSetup(ref dbIndstillingsOmgivelse environmentSetup)
        {
            if (environmentSetup == null)
            {
                environmentSetup = new dbIndstillingsOmgivelse();
            }
            if (environmentSetup.PersonPicturePath.Length == 0)
            {
                environmentSetup.CustomPath = false;
            }

            return UniLockDBResult.OK;
        }
    }
}
