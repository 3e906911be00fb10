/*
 * Declares two event surfaces for notifying WebAPI clients. INotificationProvider raises setup,
 * endpoint-collection, log, status, area and disarm events. INotificationService exposes a
 * near-identical set plus a settable Provider and an argument-free Init. Each event delivers its
 * payload as the Action argument, for example a WebAPIUniLockObjectType or a batch of long ids.
 * The id batch is named AlarmDisarmEvent on the provider but LogDisarmEvent on the service, so
 * code wiring one to the other must match them by type rather than by name.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using System;
using System.Collections.Generic;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement
{
    public interface INotificationProvider
    {
        // push notification across clients
        event Action<WebAPIUniLockObjectType> EndpointCollectionEvent;
        event Action<SetupEventDto> SetupUpdatedEvent;
        event Action<dbLogEntry>       LogEvent;
        event Action<WebAPIStatus>     WebAPIStatusEvent;
        event Action<AreaMonitoringPersonChanged> AreaPersonChangedEvent;
        event Action<AreaViewChanged>  AreaChangedEvent;
        event Action<IEnumerable<long>>     AlarmDisarmEvent;
    }


    public interface INotificationService
    {
        // Pull notification across clients
        event Action<SetupEventDto>            SetupUpdatedEvent;
        event Action<WebAPIUniLockObjectType>  EndpointCollectionEvent;
        event Action<IEnumerable<long>>        LogDisarmEvent;
        event Action<dbLogEntry>               LogEvent;
        event Action<WebAPIStatus>             WebAPIStatusEvent;
        event Action<AreaMonitoringPersonChanged> AreaPersonChangedEvent;
        event Action<AreaViewChanged>          AreaChangedEvent;


        INotificationProvider Provider { get; set; }
        void Init();
    }

}
