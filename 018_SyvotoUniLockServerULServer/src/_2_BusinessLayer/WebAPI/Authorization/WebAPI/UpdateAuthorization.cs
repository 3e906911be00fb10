using System;
using System.Linq;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI
{
    /// <summary>
    /// Custom filter attribute used for update authorization
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    internal class UpdateAuthorization : OperatorRightAuthorizationFilter
    {
        /// <summary>
        /// Will do authorization for DataTypes added
        /// </summary>
        public UpdateAuthorization()
        {
            // The rights level is fixed here; the parameterized constructor chains to this one so
            // it always carries "Update".
            RightsLevel = "Update";
        }

        /// <summary>
        ///Will do authorization for provided DataTypes
        /// </summary>
        /// <param name="types">Needed authorization for types</param>
        public UpdateAuthorization(params WebAPIOperatorRight[] types) : this()
		{
            // Each Web API right is mapped to its domain type and stored by name for comparison
            // against the caller's rights.
            DataTypes.AddRange(types.Select(type => WebAPIOperatorRightMapper.MapToDomain(type).ToString()));
        }

    }
    
}
