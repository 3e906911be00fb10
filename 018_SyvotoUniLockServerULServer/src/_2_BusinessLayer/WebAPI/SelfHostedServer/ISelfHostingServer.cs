/*
 * Contract of the self-hosted Web API server: Start, Stop and Restart control it, UpdateStatus
 * records a status, and StatusChanged delivers a WebAPIStatus to subscribers. WebAPISetup is
 * get-only.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer {

	public interface ISelfHostingServer {

        event Action<WebAPIStatus> StatusChanged;

        WebAPIStatusInformation StatusInformation { get; set; }

        WebApiSetup WebAPISetup { get; }

        void Start();

        void Stop();

        void Restart();

        /// <summary>
        /// The reason and details default to null, so a caller may pass only the status.
        /// </summary>
        void UpdateStatus(WebAPIStatus status, WebAPIStatusReason? reason = null, string details = null);
    }
}
