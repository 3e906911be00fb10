/*
 * Reports a control point's identity, device type, timing, connection, state and input and output
 * ports to Web API clients in DataContract, XML and JSON form. LastCheckTime and LastPollingTime
 * are normalized to UTC on set. No Validator attribute is attached to the type, and Validate
 * builds no validator.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FluentValidation.Results;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs;

using ValidationResult = FluentValidation.Results.ValidationResult;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    [DataContract(Namespace = "http://locksystem.example/datacontracts/2010/02/03", Name = "OperationControlPoint")]
    [KnownType(typeof (OperationControlPointDto))]
    [XmlRoot(Namespace = "http://locksystem.example/datacontracts/2010/02/03")]
    [XmlType("OperationControlPoint")]
    [JsonObject(Id = "OperationControlPoint")]
    public class OperationControlPointDto : IOperationControlpointDto, IRootDto
    {
        /// <summary>
        /// These backing fields receive values only through ToUniversalTime; an instance built
        /// without setting them reports DateTime.MinValue.
        /// </summary>
        private DateTime m_LastCheckTime;
        private DateTime m_LastPollingTime;

        [DataMember(Order = 0)]
        public Guid Guid { get; set; }

        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public string IdNumber { get; set; }

        [DataMember(Order = 3)]
        public WebAPIDeviceType DeviceType { get; set; }

        [DataMember(Order = 4)]
        public DateTime LastCheckTime
        {
            get { return m_LastCheckTime; }
            // A Local or Unspecified value is shifted by the server's offset before storage, so
            // after any set the getter returns a Utc-kind time.
            set { m_LastCheckTime = value.ToUniversalTime(); }
        }

        [DataMember(Order = 5)]
        public DateTime LastPollingTime
        {
            get { return m_LastPollingTime; }
            set { m_LastPollingTime = value.ToUniversalTime(); }
        }

        [DataMember(Order = 6)]
        public ConnectionStatusDto Connection { get; set; }

        [DataMember(Order = 7)]
        public ControlPointStateDto State { get; set; }

        [DataMember(Order = 8)]
        public OutputPortDto[] Outputs { get; set; }

        [DataMember(Order = 9)]
        public InputPortDto[] Inputs { get; set; }

        public ValidationResult Validate()
        {
            // Returns a FluentValidation result with an empty error list, so IsValid is true for
            // any contents, including a null Name or null port arrays.
            return new ValidationResult();
        }
    }
}
