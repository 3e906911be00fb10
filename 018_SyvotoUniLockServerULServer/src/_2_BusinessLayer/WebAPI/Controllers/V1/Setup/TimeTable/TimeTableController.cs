/*
 * Exposes create, read, update and delete endpoints for TimeTableDto under api/v1/setup/timetable.
 * Each action checks the TimeTable operator right for its kind of operation, then hands its work
 * to a WebAPIControllerBase helper that uses the injected IDataController.
 */
using System.Threading;
using System.Web.Http;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.TimeTable
{
	[RoutePrefix("api/v1/setup/timetable")]
	public class TimeTableController : WebAPIControllerBase<TimeTableDto>, IWebAPISetupController<TimeTableDto>
	{
		public TimeTableController(IDataController<TimeTableDto> dataAccessor) : base(dataAccessor)
		{
		}

		/// <summary>
		/// The id comes from the route segment and the DTO from the request body. UpdateResource
		/// takes the id first.
		/// </summary>
		[HttpPatch]
		[Route("{id}")]
		[UpdateAuthorization(WebAPIOperatorRight.TimeTable)]
		public override IHttpActionResult Patch([FromBody] TimeTableDto resource, string id)
		{
			return UpdateResource(id, resource);
		}

		[HttpDelete]
		[Route("{id}")]
		[DeleteAuthorization(WebAPIOperatorRight.TimeTable)]
		public IHttpActionResult Delete(string id)
		{
			return DeleteResource(id);
		}

		/// <summary>
		/// Both Get actions answer GET requests, and the route decides between them: an empty path
		/// lists all time tables, while a path segment reads one by id.
		/// </summary>
		[HttpGet]
		[Route("")]
		[ReadAuthorization(WebAPIOperatorRight.TimeTable)]
		public IHttpActionResult Get(CancellationToken cancellationToken = default(CancellationToken))
		{
			return GetResources(cancellationToken);
		}

		[HttpGet]
		[Route("{id}")]
		[ReadAuthorization(WebAPIOperatorRight.TimeTable)]
		public IHttpActionResult Get(string id)
		{
			return GetResource(id);
		}

		/// <summary>
		/// Creation posts to the bare prefix with no id in the route.
		/// </summary>
		[HttpPost]
		[Route("")]
		[CreateAuthorization(WebAPIOperatorRight.TimeTable)]
		public IHttpActionResult Post([FromBody] TimeTableDto resource)
		{
			return CreateResource(resource);
		}
	}
}
