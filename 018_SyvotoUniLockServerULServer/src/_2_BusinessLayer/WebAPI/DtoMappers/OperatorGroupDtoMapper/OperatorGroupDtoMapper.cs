/*
 * Operator-group Web API mapper that adds no members of its own; it only hands the data access
 * utility to the WebApiMapper base.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorGroupDtoMapper{
    public class OperatorGroupDtoMapper: WebApiMapper, IOperatorGroupDtoMapper
    {
        public OperatorGroupDtoMapper(IDataAccessUtilityClass dataUtility) : base(dataUtility)
        {
        }

    }
}
