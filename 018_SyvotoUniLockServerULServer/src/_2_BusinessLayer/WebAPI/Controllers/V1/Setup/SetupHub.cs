/*
 * Lets SignalR clients subscribe their connection to change notifications for kinds of setup data,
 * and unsubscribe it again, with each kind keyed by a fixed numeric id. Every hub method passes
 * the connection Context and an id to the injected ISetupHubInstance. The same object is also
 * given to the HubAbstraction base, so subscription state is held there and not in the hub object,
 * which SignalR creates per call. Subscribe methods are gated by a per-type operator right, or by
 * the Administrator group for operators, while unsubscribe methods rely only on the class-wide
 * authorization. All methods handle errors the same way: a HubException passes through, and
 * anything else is logged and rewrapped as a HubException.
 */
using System;

using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using NLog;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup
{
	/// <summary>
	/// The constant feeds the attribute, so server code can refer to the hub by the same string
	/// clients use. AuthorizationSignalR covers every method below, including those with no
	/// attribute of their own.
	/// </summary>
	[HubName(SetupHubName)]
	[AuthorizationSignalR]
	public class SetupHub : HubAbstraction
	{
		public const string SetupHubName = "SetupHub";
        /// <summary>
        /// Holds the same object passed to the base, so these methods can call the subscription API
        /// through the interface type.
        /// </summary>
        protected ISetupHubInstance Instance;
		public SetupHub(ISetupHubInstance setupHubInstance) : base(setupHubInstance)
		{
			Instance = setupHubInstance;
		}

        #region Area

        /// <summary>
        /// Subscribes the caller to id 17. UnsubscribeChangesAreas passes the same id, so a change
        /// to one id needs the same change to the other.
        /// </summary>
        [HubMethodName(@"SubscribeChangesAreas")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Area)]
        public void SubscribeChangesAreas()
        {
            try
            {
                Instance.SubscribeToId(Context, 17L);
            }
            catch (HubException)
            {
                // A HubException is rethrown as is, so its message and error data reach the client
                // unchanged and it is not logged or wrapped twice.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is logged here first, because the client only receives the
                // rewrapped message and data below and not the stack trace.
                _logger.Error<Exception>(ex);
                // The exception's Data dictionary becomes the HubException error data. ASP.NET
                // SignalR sends HubException details to the client but hides those of other
                // exception types unless detailed errors are turned on.
                throw new HubException(ex.Message, ex.Data);
            }
        }


        #endregion

        #region ControlPoint

        /// <summary>
        /// Uses id 1, gated by the ControlPoint right. UnsubscribeChangesControlPoints passes the
        /// same id.
        /// </summary>
        [HubMethodName(@"SubscribeChangesControlPoints")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.ControlPoint)]
        public void SubscribeChangesControlPoints()
        {
            try
            {
                Instance.SubscribeToId(Context, 1L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }


        #endregion

        #region DASGroup

        /// <summary>
        /// Uses id 16, gated by the DASGroup right. It is paired with UnsubscribeChangesDASGroups
        /// on the same id.
        /// </summary>
        [HubMethodName(@"SubscribeChangesDASGroups")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.DASGroup)]
        public void SubscribeChangesDASGroups()
        {
            try
            {
                Instance.SubscribeToId(Context, 16L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }


        #endregion

        #region Gateway

        /// <summary>
        /// Uses id 13, gated by the Gateway right. It is paired with UnsubscribeChangesGateways.
        /// </summary>
        [HubMethodName(@"SubscribeChangesGateways")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Gateway)]
        public void SubscribeChangesGateways()
        {
            try
            {
                Instance.SubscribeToId(Context, 13L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }


        #endregion

       

        #region TimeTable

        /// <summary>
        /// Uses id 7, gated by the TimeTable right, which is the same right that guards the REST
        /// TimeTable endpoints.
        /// </summary>
        [HubMethodName(@"SubscribeChangesTimeTables")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.TimeTable)]
        public void SubscribeChangesTimeTables()
        {
            try
            {
                Instance.SubscribeToId(Context, 7L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }

        #endregion

        #region SecurityLevelTimeTable

        /// <summary>
        /// Uses id 14 and a SecurityLevelTimeTable right that is separate from the TimeTable right,
        /// so an operator can hold one without the other.
        /// </summary>
        [HubMethodName(@"SubscribeChangesSecurityLevelTimeTables")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.SecurityLevelTimeTable)]
        public void SubscribeChangesSecurityLevelTimeTables()
        {
            try
            {
                Instance.SubscribeToId(Context, 14L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }

        #endregion

        #region SharedExceptionPeriod

        /// <summary>
        /// Uses id 10. The right is named SharedException rather than SharedExceptionPeriod, so
        /// look for that name when granting access.
        /// </summary>
        [HubMethodName(@"SubscribeChangesSharedExceptionPeriods")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.SharedException)]
        public void SubscribeChangesSharedExceptionPeriods()
        {
            try
            {
                Instance.SubscribeToId(Context, 10L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }


        #endregion


        #region Person

        /// <summary>
        /// Uses id 11, gated by the Person right. It is paired with UnsubscribeChangesPersons.
        /// </summary>
        [HubMethodName(@"SubscribeChangesPersons")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Person)]
        public void SubscribeChangesPersons()
        {
            try
            {
                Instance.SubscribeToId(Context, 11L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }


        #endregion

        #region PersonGroup

        /// <summary>
        /// Uses id 12, gated by the PersonGroup right. It is paired with
        /// UnsubscribeChangesPersonGroups.
        /// </summary>
        [HubMethodName(@"SubscribeChangesPersonGroups")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.PersonGroup)]
        public void SubscribeChangesPersonGroups()
        {
            try
            {
                Instance.SubscribeToId(Context, 12L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }


        #endregion

        #region Operator

        /// <summary>
        /// Unlike the other subscribe methods, this one is gated by membership of the Administrator
        /// operator group rather than by an operator right. It uses id 15.
        /// </summary>
        [HubMethodName(@"SubscribeChangesOperators")]
        [OperatorGroupTypeAuthorizationSignalR(OperatorGroupType.Administrator)]
        public void SubscribeChangesOperators()
        {
            try
            {
                Instance.SubscribeToId(Context, 15L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }


        #endregion



        #region Unsubscribe

        /// <summary>
        /// Unsubscribe methods carry no type or group attribute, so any caller who passes the
        /// class-level check can call them. Each passes the same id as its subscribe counterpart,
        /// here 15.
        /// </summary>
        [HubMethodName(@"UnsubscribeChangesOperators")]
        public void UnsubscribeChangesOperators()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, 15L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }

        /// <summary>
        /// Id 17 matches SubscribeChangesAreas.
        /// </summary>
        [HubMethodName(@"UnsubscribeChangesAreas")]
        public void UnsubscribeChangesAreas()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, 17L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }

        /// <summary>
        /// Id 1 matches SubscribeChangesControlPoints.
        /// </summary>
        [HubMethodName(@"UnsubscribeChangesControlPoints")]
        public void UnsubscribeChangesControlPoints()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, 1L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }

        /// <summary>
        /// Id 16 matches SubscribeChangesDASGroups.
        /// </summary>
        [HubMethodName(@"UnsubscribeChangesDASGroups")]
        public void UnsubscribeChangesDASGroups()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, 16L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }

        /// <summary>
        /// Id 13 matches SubscribeChangesGateways.
        /// </summary>
        [HubMethodName(@"UnsubscribeChangesGateways")]
        public void UnsubscribeChangesGateways()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, 13L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }

        /// <summary>
        /// Id 11 matches SubscribeChangesPersons.
        /// </summary>
        [HubMethodName(@"UnsubscribeChangesPersons")]
        public void UnsubscribeChangesPersons()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, 11L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }

        /// <summary>
        /// Id 12 matches SubscribeChangesPersonGroups.
        /// </summary>
        [HubMethodName(@"UnsubscribeChangesPersonGroups")]
        public void UnsubscribeChangesPersonGroups()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, 12L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }

        /// <summary>
        /// Id 7 matches SubscribeChangesTimeTables.
        /// </summary>
        [HubMethodName(@"UnsubscribeChangesTimeTables")]
        public void UnsubscribeChangesTimeTables()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, 7L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }

        /// <summary>
        /// Id 14 matches SubscribeChangesSecurityLevelTimeTables.
        /// </summary>
        [HubMethodName(@"UnsubscribeChangesSecurityLevelTimeTables")]
        public void UnsubscribeChangesSecurityLevelTimeTables()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, 14L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }

        /// <summary>
        /// Id 10 matches SubscribeChangesSharedExceptionPeriods.
        /// </summary>
        [HubMethodName(@"UnsubscribeChangesSharedExceptionPeriods")]
        public void UnsubscribeChangesSharedExceptionPeriods()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, 10L);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }

        /// <summary>
        /// Passes only the Context, with no id, and leaves it to the instance to decide which of
        /// the caller's subscriptions to remove.
        /// </summary>
        [HubMethodName(@"Unsubscribe")]
        public void Unsubscribe()
        {
            try
            {
                Instance.Unsubscribe(Context);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error<Exception>(ex);
                throw new HubException(ex.Message, ex.Data);
            }
        }
        #endregion

        /// <summary>
        /// Static, so every per-call hub object shares one NLog logger, which is named after this
        /// class.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
    }
}
