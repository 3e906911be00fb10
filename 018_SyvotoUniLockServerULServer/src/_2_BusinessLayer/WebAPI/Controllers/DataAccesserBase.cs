using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;
using Syvoto.SharedLibrary.Tracing;
using System.Web.Http.ExceptionHandling;
using System.Data.Entity.Validation;
using System.Net.Http;
using Microsoft.Owin;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using System.Web.Http.Controllers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers
{
    /// <summary>
    /// Provides common functionality to the data accesser controllers
    /// </summary>
    /// <typeparam name="T">Must be assignable to IRootDto to avoid exceptions in the derived classes dealing with DtoEnums.IWebAPIUniLockObjectTypeEnum</typeparam>
    public abstract class DataAccesserBase<T> : IDataAccesser<T> where T : IRootDto
    {
        #region IWebAPIDependencies

        /// <summary>
        /// The RequestContext needed to provide some functionality such as setting filters and creating responses
        /// </summary>
        public HttpActionContext ActionContext { get; set; }
        /// <summary>
        /// The identity providing the client nonce to create the AuthorizationTag of dbSessionInfo
        /// </summary>
        public WebAPIIdentity Client { get { return ActionContext.RequestContext.Principal.Identity as WebAPIIdentity; } }
        /// <summary>
        /// Can be used to access the query of the http request among other things
        /// </summary>
        public IOwinRequest OwinRequest { get { return ActionContext.Request.GetOwinContext().Request; } }

        /// <summary>
        /// Object to manipulate general UniLockObjects
        /// </summary>
        public IULObjectManipulator UlManipulator { get; set; }

        /// <summary>
        /// Provides utility functionalities to the DataAccesser
        /// </summary>
        public IDataAccessUtilityClass Utility { get; set; }

        /// <summary>
        /// Indicates the type of the ressource
        /// </summary>
        public WebAPIUniLockObjectType WebAPIType { get; set; }

        #endregion
        /// <summary>
        /// Specifies whether the response of a GetAll command should contain full root dtos or just
        /// summaries. If number of records exceed this number, the response will contain summaries, 
        /// otherwise it will contain full root dtos and all results.
        /// </summary>
        protected int MaxFullObject = 100;

        /// <summary>
        /// Initializes a new instance of the DataAccesserBase class
        /// </summary>
        /// <param name="ulObjectManipulator">Object to manipulate general UniLockObjects</param>
        /// <param name="utility">Provide utility functionalities to the DataAccesser</param>
        /// <param name="type">Indicates the type of the ressource</param>
        protected DataAccesserBase(IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility, WebAPIUniLockObjectType type)
        {
            Utility = utility;
            WebAPIType  = type;
            UlManipulator = ulObjectManipulator;
        }

        #region IDataAccesser

        public abstract IDataAccessorResult Create(T ressourceDto, out Guid id);
        /// <summary>
        /// Implements IDataAccesser 
        /// </summary>
        public virtual IDataAccessorResult Delete(Guid id)
        {
            var res = new DataAccessorResult();
            // The token lookup may yield null or an identifier with oid 0; both are treated as not
            // found.
            var idFromToken = Utility.GetObjectIdentifier(id, WebAPIType);
            var oid = idFromToken?.Oid ?? 0L;
            if (oid == 0) // No object is identified with oid
            {
                res.Errors.Add(new ErrorItem(ErrorCodes.NotFound));
                return res;
            }

            // Deletes through the generic manipulator with the caller's session info, so the
            // delete is tied to the requesting client's authorization tag.
            var deleteRes = UlManipulator.Delete(oid, Utility.GetSessionInfo(Client, OwinRequest), true,true);
            // Any failure, including EntityInUse for a referenced object, is parsed into errors.
            if (!deleteRes.IsOk)
                res.ParseDbResult(deleteRes);
            return res;
        }

        public abstract IDataAccessorResult GetById(Guid id);
        /// <summary>
        /// Implements IDataAccesser 
        /// </summary>
        public virtual IDataAccessorResult GetAll(IEnumerable<KeyValuePair<string, string>> query, out int totalRecordCount, out bool fullObjects)
        {
            var res = new DataAccessorResult();
            var queryList = query.ToList();
            var idCollection = Utility.GetObjectIdentifierList(WebAPIType);
            // The total is the length of the whole resource list, not of the filtered result, so
            // it can exceed the number of dtos returned.
            totalRecordCount = Utility.GetRessourceListLength(WebAPIType);
            fullObjects = Utility.IsFullObject(queryList);

            if (fullObjects)
            {
                // Full objects are capped at MaxFullObject; with 250 matches and the default of
                // 100, only the first 100 are loaded and returned.
                var RessourceGuidsList = Utility.ApplyFilter(idCollection, queryList).Take(MaxFullObject); //Only return max. 'maxFullObject' dtos since we dont have pagination in this case
                // Each full dto costs a GetById call, and a GetById that fails leaves RootDto
                // unset, so the list may then hold a null entry.
                res.RootDtos.AddRange(RessourceGuidsList.Select(x => GetById(x.Key).RootDto));
            }
            else
            {
                // Summaries are not capped; every filtered identifier is returned with its key and
                // value.
                res.RootDtos.AddRange(Utility.ApplyFilter(idCollection, queryList).Select(x => new SummaryDto(x.Key, x.Value)).ToList());
            }
            return res;
        }

        public abstract IDataAccessorResult Update(T ressourceDto, Guid id);
        #endregion
    }
}
