/*
 * Exposes operator setup records over HTTP under api/v1/setup/operator. Every action carries an
 * OperatorGroupTypeAuthorizationFilter for the UniLock operator group and hands its work to an
 * inherited resource helper. The injected IDataController<OperatorDto> is passed to the base
 * class.
 */
using System.Threading;
using System.Web.Http;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Operator
{
	[RoutePrefix("api/v1/setup/operator")]
	public class OperatorController : WebAPIControllerBase<OperatorDto>, IWebAPISetupController<OperatorDto>
	{
		public OperatorController(IDataController<OperatorDto> dataAccessor) : base(dataAccessor)
		{
		}
		
		/// <summary>
		/// PATCH replaces the PUT-style override, so partial updates go through the same
		/// UpdateResource path as any update.
		/// </summary>
		[HttpPatch, Route("{id}")]
		[OperatorGroupTypeAuthorizationFilter(OperatorGroupType.UniLock)]
		public override IHttpActionResult Patch([FromBody] OperatorDto resource, string id)
		{
			return UpdateResource(id, resource);
		}

		[HttpDelete, Route("{id}")]
		[OperatorGroupTypeAuthorizationFilter(OperatorGroupType.UniLock)]
		public IHttpActionResult Delete(string id)
		{
			return DeleteResource(id);
		}

		[HttpGet, Route("")]
		[OperatorGroupTypeAuthorizationFilter(OperatorGroupType.UniLock)]
		public IHttpActionResult Get(CancellationToken cancellationToken = new CancellationToken())
		{
			return GetResources(cancellationToken);
		}

		[HttpGet, Route("{id}")]
		[OperatorGroupTypeAuthorizationFilter(OperatorGroupType.UniLock)]
		public IHttpActionResult Get(string id)
		{
			return GetResource(id);
		}
	

		[HttpPost,Route("")]
		[OperatorGroupTypeAuthorizationFilter(OperatorGroupType.UniLock)]
		public IHttpActionResult Post([FromBody] OperatorDto resource)
		{
			return CreateResource(resource);
		}
		
	}
}
