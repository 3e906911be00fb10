using System.Collections.Generic;
using System.Web.Http.Controllers;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using IOwinRequest = Microsoft.Owin.IOwinRequest;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers
{
    /// <summary>
    /// Generic accessor for a single REST resource type T. T is the DTO that Create and Update
    /// receive.
    /// </summary>
    public interface IDataAccesser<T>
    {
        /// <summary>
        /// Read-only, so the caller identity cannot be replaced through this interface.
        /// </summary>
        WebAPIIdentity Client
        {
            get;
        }

        IOwinRequest OwinRequest
        {
            get;
        }

        /// <summary>
        /// Settable, unlike Client and OwinRequest.
        /// </summary>
        HttpActionContext ActionContext
        {
            get; set;
        }

        IULObjectManipulator UlManipulator
        {
            get; set;
        }

        IDataAccessUtilityClass Utility
        {
            get; set;
        }

        WebAPIUniLockObjectType WebAPIType
        {
            get; set;
        }

        /* ********************************************
         * Create ressource from ressource which don't have guid.
         * Must validate for conflicts in incomming model.
         * Temp save creates model and id.
         * ********************************************** */
        IDataAccessorResult Create(T ressourceDto, out System.Guid id);

        /* ********************************************
         * Delete given ressource.
         * ********************************************** */
        IDataAccessorResult Delete(System.Guid id);

        /* ********************************************
         * GetAll serves multiple purpuses.
         * First, it returns an array of models based upon the given type.
         * Second, it also accepts a queryString parameter which can refine the result to match.
         * ********************************************** */
        IDataAccessorResult GetAll(IEnumerable<KeyValuePair<string, string>> query, out int totalRecordCount, out bool fullObjects);

        /* ********************************************
        * GetById returns the ressource.
        * ********************************************** */
        IDataAccessorResult GetById(System.Guid id);

        /* ********************************************
        * Updates model with given guid.
        * Must validate for conflicts in incomming model.
        * Temp save creates model and id.
        * ********************************************** */
        IDataAccessorResult Update(T ressourceDto, System.Guid id);
    }
}
