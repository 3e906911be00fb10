/*
 * Holds the delayed-unlock settings nested in AlarmConfigurationDto: a nullable on/off switch and
 * a delay in seconds.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "DelayedUnlock")]
    [KnownType(typeof(DelayedUnlockDto))]
    [XmlType("DelayedUnlock")]
    [JsonObject(Id = "DelayedUnlock")]
    public class DelayedUnlockDto : IDelayedUnlockDto
    {
        [DataMember(Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Backing field that neither accessor transforms; the property reads and writes it
        /// unchanged.
        /// </summary>
        private byte? m_DelaySeconds;

        /// <summary>
        /// The byte? type already confines the value to 0–255 or null, and RangeWrap narrows the
        /// declared bounds to 0 through 15, so for example 20 fits the type but lies outside those
        /// bounds.
        /// </summary>
        [DataMember(Order = 1)]
        [RangeWrap(0, 15)]
        public byte? DelaySeconds
        {
            get
            {
                return m_DelaySeconds;
            }
            set
            {
                m_DelaySeconds = value;
            }
        }
    }
}
