/*
 * Carries one operation area as a summary plus the persons in it with their state. Guid and Name
 * are not serialized themselves: they read and write straight through the nested Area summary, and
 * Validate also hands off to that summary. Area must therefore be set before any of these three
 * members is used, or a NullReferenceException is thrown. PersonsInArea is not checked by Validate
 * at all.
 */
using FluentValidation.Results;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationAreaDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    /// <summary>
    /// OperationAreaDto implementacja.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03", Name = "OperationArea")]
    [KnownType(typeof(OperationAreaDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("OperationArea")]
    [JsonObject(Id = "OperationArea", ItemRequired = Required.Default)]
    public class OperationAreaDto : IOperationAreaDto
    {
        #region Members

        /// <summary>
        /// Basic summary of the area.
        /// </summary>
        [DataMember(Order = 0)]
        public OperationAreaSummaryDto Area { get; set; }

        /// <summary>
        /// List of persons and their state in the area.
        /// </summary>
        [DataMember(Order = 1)]
        public PersonAreaRelationDto[] PersonsInArea { get; set; }

        /// <summary>
        /// Hidden from DataContract, JSON and XML output so the identifier is sent only once,
        /// inside Area; setting it changes the Area object itself.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        public Guid Guid { get => Area.Guid; set => Area.Guid = value; }
        /// <summary>
        /// The same pass-through for the name: reads and writes go to Area.Name.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        public string Name { get => Area.Name; set => Area.Name = value; }
        #endregion
        #region Methods

        /// <summary>
        /// Validate this instance.
        /// </summary>
        /// <returns>ValidationResult.</returns>
        public ValidationResult Validate() => Area.Validate();
        #endregion
    }
}
