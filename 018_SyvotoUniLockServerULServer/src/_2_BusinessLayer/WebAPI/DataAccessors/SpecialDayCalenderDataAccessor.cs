/*
 * Lists special day calendars for the setup API in the same way as operator groups: identifiers
 * from Utility are ordered by name, filtered by the query and returned as summaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DataAccessors
{
    public class SpecialDayCalenderDataAccessor : DataControllerBase<SpecialDayCalenderDto>
    {
        #region Constructors
        public SpecialDayCalenderDataAccessor(IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility, IDomObjectManipulator domObjectManipulator) : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.SpecialDayCalender, domObjectManipulator)
        {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns summaries only, so fullObjects is false, and totalRecordCount counts every
        /// calendar, not just those left after the query filter.
        /// </summary>
        public override IDataAccessorResult GetAll(IEnumerable<KeyValuePair<string, string>> query, out int totalRecordCount, out bool fullObjects, System.Threading.CancellationToken cancellationToken = default)
        {
            DataAccessorResult result = new DataAccessorResult();

            var queryList = query.ToList();
            // Names are compared ordinally ignoring case, and a null name counts as an empty
            // string, so such entries sort ahead of named ones.
            var allResources = Utility.GetObjectIdentifierList(this.WebAPIType)?.OrderBy(x => x.Name ?? string.Empty, StringComparer.OrdinalIgnoreCase);
            totalRecordCount = Utility.GetResourceListLength(this.WebAPIType);

            // The query, read once into queryList above, is passed to ApplyFilter together with
            // the sorted identifiers.
            result.RootDtos.AddRange(Utility.ApplyFilter(allResources, queryList).Select(x => new SummaryDto(x.Key, x.Value)).ToList());
            fullObjects = false;

            return result;
        }
        #endregion
    }
}
