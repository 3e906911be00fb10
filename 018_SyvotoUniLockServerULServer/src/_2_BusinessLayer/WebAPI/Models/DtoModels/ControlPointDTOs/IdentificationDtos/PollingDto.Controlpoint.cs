/*
 * Represents polling settings of a control point: an on/off switch, a gateway reference and a hex
 * ID number. The ID is kept as an int in m_IdNumber and exposed as a four-digit hex string. The
 * setter parses incoming text, and when matching or parsing fails it stores the raw text and sets
 * a flag so the getter returns that text unchanged.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.IdentificationDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "Polling")]
    [KnownType(typeof(PollingDto))]
    [XmlType("Polling")]
    [JsonObject(Id = "Polling")]
    public class PollingDto : IPollingDto
    {
        [DataMember(Order = 0)]
        public bool? Enabled { get; set; }

        [DataMember(Order = 1)]
        public ObjectReferenceDto Gateway { get; set; }

        private int m_IdNumber;

        private string m_IdNumberString;

        /// <summary>
        /// Set true by the setter on rejected input; the getter reads it to choose between the raw
        /// string and the formatted number.
        /// </summary>
        private bool m_ParseidNumberFailed;

        [DataMember(Order = 2)]
        [RegularExpressionWrap(@"^[0-9A-Fa-f]{4}$")]
        public string IdNumber
        {
            // Formats with "X4", uppercase hex padded to four digits. For example, 0x00FF is read back as
            // "00FF" and 0x1A2F as "1A2F".
            get
            {
                string idNumberAsHexString;
                // After a failed set, the raw text is returned so the RegularExpressionWrap
                // pattern sees what the client sent; formatting m_IdNumber instead would show a
                // rejected value such as "XYZ" as a valid-looking hex string.
                if (!m_ParseidNumberFailed)
                {
                    // X4 pads but never truncates: 70000 gives "11170", which the four-digit
                    // pattern does not match.
                    idNumberAsHexString = m_IdNumber.ToString("X4");
                }
                else
                {
                    idNumberAsHexString = m_IdNumberString;
                }

                return idNumberAsHexString;
            }
            set
            {
                // The || short-circuits, so TryParse runs only when ControlPointIdNumberPattern
                // matches; "1A2F" then parses as hex to m_IdNumber = 6703. A pattern miss leaves
                // m_IdNumber at its old value, while a failed TryParse writes 0 to it.
                if ((!WebAPIUtilities.ControlPointIdNumberPattern.IsMatch(value)) ||
                    (!int.TryParse(value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture,
                    out m_IdNumber)))
                {
                    m_IdNumberString = value;
                    m_ParseidNumberFailed = true;
                }
            }
        }

        public PollingDto()
        {
        }

        /// <summary>
        /// Sets the number directly rather than through the setter, so the failure flag stays false
        /// and IdNumber reads back as the X4 form of idNumber.
        /// </summary>
        public PollingDto(int idNumber, bool enabled, ObjectReferenceDto location)
        {
            m_IdNumber = idNumber;
            Enabled = enabled;
            Gateway = location;
        }

        public int getIdNumberAsHex ()
        {
            return m_IdNumber;
        }
    }
}
