/*
 * Deletes and lists objects of one API type by turning public Guids into numeric object ids
 * through Utility and passing work to UlManipulator. DataAccessorBase holds the shared
 * dependencies and the request's ActionContext, and Client and OwinRequest are read from that
 * context on each access. ActionContext must therefore be set before Delete runs. GetAll sorts,
 * filters and counts identifiers, then either loads each full object through GetById or wraps each
 * entry in a SummaryDto.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Web.Http;
using System.Web.Http.Controllers;
using Newtonsoft.Json;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Unity.Interception.Utilities;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers
{
    public abstract partial class DataControllerBase<T> : DataAccessorBase, IDataController<T>
    {
        protected DataControllerBase(IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility, WebAPIUniLockObjectType type, IDomObjectManipulator domObjectManipulator) : base(ulObjectManipulator, utility, type)
        { }

        public virtual IDataAccessorResult Delete(Guid id)
        {
            var result = new DataAccessorResult();

            // Retrieve objets ID unique SQL ID)
            var objectId = Utility.GetObjectIdentifier(id, WebAPIType)?.Oid ?? 0;
            // An id of 0 means either the lookup returned null or it found no object. Both cases
            // return a NotFound error without calling the manipulator.
            if (objectId == 0)
            {
                result.Errors.Add(new ErrorItem(ErrorCodes.NotFound, id));
                return result;
            }

            // Call Manipulator to delete object completely, deep
            var manipulationResult = UlManipulator.Delete(objectId, Utility.GetSessionInfo(Client, OwinRequest), true, true);
            // Only a non-OK result is parsed into errors, so a successful delete returns a result
            // with no errors and no DTOs.
            if (manipulationResult.Result != UniLockDBResultEnums.OMD_OK)
            {
                // Convert result to result
                result.ParseDbResult(manipulationResult);
            }

            return result;
        }

        public virtual IDataAccessorResult GetAll(IEnumerable<KeyValuePair<string, string>> query, out int totalRecordCount, out bool fullObjects, CancellationToken cancellationToken = default)
        {
            var result = new DataAccessorResult();

            // Use utility to get filtered idList (dictionary)
            var queryList = query.ToList();
            // Null names sort as empty strings, so unnamed objects come first. The comparison
            // ignores case, so "alpha" and "Alpha" sit next to each other.
            var idList = Utility.GetObjectIdentifierList(WebAPIType)?.OrderBy(x => x.Name ?? string.Empty, StringComparer.OrdinalIgnoreCase);
            var filteredList = Utility.ApplyFilter(idList, queryList);
            // The total is taken for the whole type, not from filteredList, so it can be larger
            // than the number of items returned.
            totalRecordCount = Utility.GetResourceListLength(WebAPIType);
            fullObjects = Utility.IsFullObject(queryList);
            if (fullObjects)
            {
                // Full objects are capped at MaxFullObject. For example, 250 matching ids give 100
                // full DTOs, while the summary branch below has no cap.
                foreach (var id in filteredList.Take(MaxFullObject))
                {
                    // The token is checked before each load, so a cancel throws
                    // OperationCanceledException and the items already loaded are lost.
                    cancellationToken.ThrowIfCancellationRequested();

                    result.RootDtos.Add(GetById(id.Key).RootDto);
                }
            }
            else
            {
                // Map objects to Summary
                result.RootDtos.AddRange(filteredList.Select(x => new SummaryDto(x.Key, x.Value)).ToList());
            }

            // Return objects

            return result;
        }
    }

    public abstract class DataAccessorBase : IDataAccessor
    {
        /// <summary>
        /// Defaults to 100. It is a protected field, so derived controllers can change the cap.
        /// </summary>
        protected int MaxFullObject = 100;

        protected DataAccessorBase(IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility, WebAPIUniLockObjectType type)
        {
            Utility = utility;
            WebAPIType = type;
            UlManipulator = ulObjectManipulator;
        }

        public HttpActionContext ActionContext { get; set; }
        /// <summary>
        /// Yields null when the principal's identity is not a WebAPIIdentity. Like OwinRequest, it
        /// dereferences ActionContext with no null check.
        /// </summary>
        public WebAPIIdentity Client => ActionContext.RequestContext.Principal.Identity as WebAPIIdentity;
        public Microsoft.Owin.IOwinRequest OwinRequest => ActionContext.Request.GetOwinContext().Request;
        public IULObjectManipulator UlManipulator
        {
            get;
            set;
        }
        public IDataAccessUtilityClass Utility { get; set; }

        public WebAPIUniLockObjectType WebAPIType { get; set; }
    }

}
