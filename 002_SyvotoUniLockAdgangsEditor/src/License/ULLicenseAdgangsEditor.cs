/*
 * Fetches this program's license rights, configuration information and file information from a
 * shared service client and hands them back through out parameters; CreateClient registers a new
 * instance with the base license class.
 */
namespace Syvoto.UniLock.AdgangsEditor.License
{
    public class ULLicenseAdgangsEditor : Common.CommonClassLib.ULLicense
    {
        public static void CreateClient()
        {
            Common.CommonClassLib.ULLicense.CreateClient(new ULLicenseAdgangsEditor());
        }
        /// <summary>
        /// Internal, so code outside this assembly obtains an instance only through CreateClient.
        /// </summary>
        internal ULLicenseAdgangsEditor()
        {
        }

        protected override void GetLicenseRights(ref Common.Types.DataContracts.DAO.dbLicense licenseInfo,
                                          ref Common.Types.DataContracts.Structs.CfgSoftware cfgSoftware,
            out  System.Collections.Generic.List<Common.Types.DataContracts.License.ProgramRight> rights,
            out Common.Types.DataContracts.License.CfgInformation cfgInfo,
            out Common.Types.DataContracts.License.CfgFileInfo fileInfo)
        {
            // These empty defaults are what callers get if the service call throws before
            // assigning the outputs.
            rights = new System.Collections.Generic.List<Common.Types.DataContracts.License.ProgramRight>();
            cfgInfo = new Common.Types.DataContracts.License.CfgInformation();
            fileInfo = new Common.Types.DataContracts.License.CfgFileInfo();
            try
            {
                Common.CommonClassLib.ServiceClients.ULServiceClient.UniqueInstance.Data.GetLicenseRights(ref licenseInfo, ref cfgSoftware, out rights, out cfgInfo, out fileInfo);

            }
            catch (System.Exception ex)
            {

                // The exception is logged and swallowed, so failures reach the caller only as
                // empty or partial results.
                SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError("ULLicenseAE::GetLicenseRights  Exception  {0}", ex.ToString());
            }
        }
    }
}
