/*
 * Supplies operator group listings for the setup API as summaries. Operator group identifiers from
 * Utility are sorted by name, filtered by the request query and returned as key and value pairs
 * instead of full objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using NLog;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorGroupDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DataAccessors
{
    public class OperatorGroupDataAccessor : DataControllerBase<OperatorGroupDto>
    {
        #region Constructors
        public OperatorGroupDataAccessor(IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility, IOperatorGroupManipulator operatorGroupManipulator, IOperatorGroupDtoMapper mapper, IDomObjectManipulator domObjectManipulator) : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.OperatorGroup, domObjectManipulator)
        {
            OperatorGroupManipulator = operatorGroupManipulator;
            Mapper = mapper;
        }
        #endregion

        #region Properties
        public IOperatorGroupManipulator OperatorGroupManipulator { get; }
        public IOperatorGroupDtoMapper Mapper { get; set; }
        #endregion

        #region Override
        public override IDataAccessorResult GetAll(IEnumerable<KeyValuePair<string, string>> query, out int totalRecordCount, out bool fullObjects, System.Threading.CancellationToken cancellationToken = default)
        {
            DataAccessorResult result = new DataAccessorResult();

            var queryList = query.ToList();
            // Sorted by name ignoring case, with a null name treated as empty so it comes first;
            // for example "beta", null, "Alpha" become null, "Alpha", "beta".
            var allResources = Utility.GetObjectIdentifierList(this.WebAPIType)?.OrderBy(x => x.Name ?? string.Empty, StringComparer.OrdinalIgnoreCase);
            // The total is taken from the full list, not the filtered one, so it can be larger
            // than the number of rows returned.
            totalRecordCount = Utility.GetResourceListLength(this.WebAPIType);

            // Each filtered entry becomes a SummaryDto of key and value, which is why fullObjects
            // is reported as false to the caller.
            result.RootDtos.AddRange(Utility.ApplyFilter(allResources, queryList).Select(x => new SummaryDto(x.Key, x.Value)).ToList());
            fullObjects = false;

            return result;
        }

        #endregion
    }
}
