/*
 * Runtime view of a control point on top of IRootDto: connection status, state, device type, last
 * check and polling times, input and output port arrays, and an id number. IdNumber is a string
 * here, whereas IPollingDto holds it as int?.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
    public interface IOperationControlpointDto : IRootDto
    {
        ConnectionStatusDto Connection { get; set; }
        ControlPointStateDto State { get; set; }
        WebAPIDeviceType DeviceType { get; set; }
        DateTime LastCheckTime { get; set; }
        DateTime LastPollingTime { get; set; }
        InputPortDto[] Inputs { get; set; }
        OutputPortDto[] Outputs { get; set; }
        string IdNumber { get; set; }
    }
}
