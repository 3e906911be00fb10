/*
 * Declares the HTTP actions a setup resource controller answers: list all (cancellable), get one,
 * create, full or partial update, and delete, with ids taken as strings.
 */
using System.Threading;
using System.Web.Http;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers
{
    public interface IWebAPISetupController<in T>
    {
        IHttpActionResult Delete(string id);
        IHttpActionResult Get(CancellationToken cancellationToken = default(CancellationToken));
        IHttpActionResult Get(string id);
        IHttpActionResult Patch([FromBody] T resource, string id);
        IHttpActionResult Put([FromBody] T resource, string id);
        IHttpActionResult Post([FromBody]T resource);
    }
}
