/*
 * Wraps a loaded operator and its operator group as a claims-capable identity for the Web API's
 * ASP.NET Identity stack. The operator's Guid serves as the user Id and its login name as the user
 * name. WebAPIUserStore builds these identities and adds permission claims to them. HasAdminRights
 * lets callers skip claim checks for administrator groups.
 */
using System;
using System.Security.Principal;
using Microsoft.AspNet.Identity;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication
{
    public sealed class WebAPIIdentity : System.Security.Principal.GenericIdentity, IUser<Guid>
    {
        /// <summary>
        /// The name handed to the base identity is the operator's ObjectName, not its LoginName,
        /// and the base authentication type stays empty.
        /// </summary>
        public WebAPIIdentity(DomOperator operators, DomOperatorGroup operatorGroup)
            : base(operators.ObjectName)
        {
            Operator = operators;
            OperatorGroup = operatorGroup;
        }

        /// <summary>
        /// Copies an identity under a new authentication scheme. The name comes from LoginName, the
        /// same operator and group objects are kept, and every claim of the source is added.
        /// </summary>
        public WebAPIIdentity(WebAPIIdentity identity, string authenticationScheme = "Basic")
            : base(identity.UserName, authenticationScheme)
        {
            Operator = identity.Operator;
            OperatorGroup = identity.OperatorGroup;
            this.AddClaims(identity.Claims);
        }

        public Guid Id
        {
            get
            {
                return Operator.Guid;
            }
        }

        public string UserName
        {
            get
            {
                return Operator.LoginName;
            }

            set
            {
                // Writes through to the shared DomOperator object, so copies holding that operator
                // see the change; the base Name set at construction is not updated.
                Operator.LoginName = value;
            }
        }

        public string FullName
        {
            get
            {
                return Operator.ObjectName;
            }
        }

        public DomOperator Operator { get; }

        public DomOperatorGroup OperatorGroup { get; }

        /// <summary>
        /// An operator of an administrator group may use every resource, whatever its claims.
        /// </summary>
        public bool HasAdminRights
        {
            get
            {
                // A null group yields false.
                return OperatorGroup?.GroupType == Syvoto.UniLock.Common.Types.DataContracts.Enums.OperatorGroupType.Administrator;
            }
        }
    }
}
