/*
 * Builds a Create-level operator-right filter. The parameterless constructor sets the rights
 * level. The params constructor chains to it, then maps each WebAPI right to its domain name and
 * appends it to the data types being checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    class CreateAuthorization : OperatorRightAuthorizationFilter
    {
        public CreateAuthorization()
        {
            RightsLevel = "Create";
        }


        public CreateAuthorization(params WebAPIOperatorRight[] types) : this()
        {
            DataTypes.AddRange(types.Select(type => WebAPIOperatorRightMapper.MapToDomain(type).ToString()));
        }
    }
}
