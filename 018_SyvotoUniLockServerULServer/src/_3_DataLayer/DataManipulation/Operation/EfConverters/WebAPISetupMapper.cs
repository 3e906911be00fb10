/*
 * Converts the web API settings record between entity and domain form. Reading turns null
 * certificate strings into empty strings. It also marks the demo round end time as UTC without
 * shifting it. Writing copies every value as it stands.
 */
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;


namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
	internal class WebAPISetupMapper : IWebAPISetupMapper
	{
		#region Implementation of IEfMapper<WebApiSetup,efWebAPISetup>

        public WebApiSetup MapToDomainObject(efWebAPISetup entityObject)
		{
		    if (null == entityObject)
		        return null;

		    // Null certificate name and thumbprint become empty strings. Writing copies them back
		    // unchanged, so a round trip never restores a null.
		    var ws =  new WebApiSetup
		    {
		        Guid = entityObject.Guid,
                StartServer = entityObject.StartServer,
                Port = entityObject.Port,
                CertificateName = entityObject.CertificateName ?? string.Empty,
                CertificateThumbprint = entityObject.CertificateThumbprint ?? string.Empty,
                LogRequests = entityObject.LogRequest,
                LogRollingPeriod = entityObject.LogRollingPeriod,
                ManualShutdown = entityObject.ManualShutdown,
                DemoRoundsSpent = entityObject.DemoRoundsSpent,
            };

		    //Note: convert DateTime.Kind from Unspecified to Utc.
		    if (entityObject.DemoRoundEndsUTC.HasValue)
		        ws.DemoRoundEnds = new System.DateTime(entityObject.DemoRoundEndsUTC.Value.Ticks, System.DateTimeKind.Utc);
		    else
		        ws.DemoRoundEnds = entityObject.DemoRoundEndsUTC;

		    // DemoRoundEnds keeps the stored ticks and is only relabelled with DateTimeKind.Utc,
		    // so no time zone offset is applied. A null value stays null.
		    return ws;
		}

	    /// <summary>
	    /// The entity comes first in this parameter list, the reverse of the other mappers'
	    /// MapToEntityObject methods. Nothing is written if either argument is null.
	    /// </summary>
	    public void MapToEntityObject(efWebAPISetup entityObject, WebApiSetup domainObject)
	    {
	        if(null==entityObject || null==domainObject)
	            return;

	        entityObject.Guid = domainObject.Guid;
	        entityObject.StartServer = domainObject.StartServer;
	        entityObject.Port = domainObject.Port;
	        entityObject.CertificateName = domainObject.CertificateName;
	        entityObject.CertificateThumbprint = domainObject.CertificateThumbprint;
	        entityObject.LogRequest = domainObject.LogRequests;
	        entityObject.LogRollingPeriod = domainObject.LogRollingPeriod;
            entityObject.ManualShutdown = domainObject.ManualShutdown;
	        entityObject.DemoRoundsSpent = domainObject.DemoRoundsSpent;
	        // The domain value is assigned as is, so its DateTimeKind is not converted before
	        // storing.
	        entityObject.DemoRoundEndsUTC = domainObject.DemoRoundEnds;
	    }
		#endregion
	}
}
