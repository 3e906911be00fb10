using System;
using System.Collections.Generic;
using System.Web.Http.Controllers;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Microsoft.Owin;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers
{
    /// <summary>
    /// Shared state for one request's data access: the caller, the raw request, the database
    /// manipulator and the resource type served.
    /// </summary>
    public interface IDataAccessor
    { 
        /// <summary>
        /// Authenticated API Client : list of permissions / rights
        /// </summary>
        WebAPIIdentity Client { get; }

        /// <summary>
        /// incoming HTTP request with the headers and the body
        /// </summary>
        IOwinRequest OwinRequest { get; }

        /// <summary>
        /// Settable so the Web API context can be supplied after construction.
        /// </summary>
        HttpActionContext ActionContext { get; set; }

        /// <summary>
        /// a general class responsible for executing manipulation operations on the UniLock Server Database
        /// </summary>
        IULObjectManipulator UlManipulator { get; set; }

        /// <summary>
        /// defines the resource type of this Data Access Implementation
        /// </summary>
        WebAPIUniLockObjectType WebAPIType { get; set; }

        /// <summary>
        /// Settable so helper logic can be replaced per accessor, for example in tests.
        /// </summary>
        IDataAccessUtilityClass Utility { get; set; }
    }

    /// <summary>
    /// Contravariant in T, like IDataController, so an accessor for a base DTO type can serve a
    /// derived one.
    /// </summary>
    public interface IDataCommands<in T> : IDataController<T>, IDataAccessor
    {
        /// <summary>
        /// Turns the command name from the request into the message type that ExecuteCommand
        /// expects.
        /// </summary>
        WebAPIClientToServerMessageType ParseMsgType(string msgType);
        
        /// <summary>
        /// execute an API command
        /// </summary>
        IDataAccessorResult ExecuteCommand(IEnumerable<KeyValuePair<string, string>> query, Guid id,
            WebAPIClientToServerMessageType msg); 
    }

    public interface IDataController<in T> : IDataAccessor
    {
        /// <summary>
        /// The new resource's public GUID comes back through id alongside the result.
        /// </summary>
        IDataAccessorResult Create(T resourceDto, out Guid id);

        IDataAccessorResult Delete(Guid id);
        /// <summary>
        /// totalRecordCount is the count before paging, so clients can page; fullObjects tells the
        /// caller whether whole objects or id/name references were built.
        /// </summary>
        IDataAccessorResult GetAll(IEnumerable<KeyValuePair<string, string>> query, out int totalRecordCount,
            out bool fullObjects, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        IDataAccessorResult GetById(Guid id);
        IDataAccessorResult Update(T resourceDto, Guid id);
    }
}
