#region << Using >>

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts;

#endregion

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.GatewayDtoMapper
{
    /// <summary>
    /// Mapper for Creating the IPGateway Dtos and keeping the actual GatewayController slim
    /// </summary>
    public interface IGatewayDtoMapper : IWebApiMapper
    {
        #region< Full Dto >
        /// <summary>
        /// Maps the incoming IPGateway information coming from DB to a nice dto, containing all info
        /// </summary>
        /// <param name="gateway">Gateway from which information are extracted</param>
        /// <param name="gatewayConnector">GatewayConnector from which information are extracted</param>
        /// <param name="modemSetup">ModemSetup from which information are extracted</param>
        /// <param name="v2">DomainEncryptionAccessCode needed for the v2 key</param>
        GatewayDto MapToDto(Gateway gateway, GatewayConnector gatewayConnector, ModemSetup modemSetup, DomainEncryptionAccessCode v2);


        /// <summary>
        /// Combines dto information coming from setup (for updating and creating) with existing gateway information
        /// </summary>
        /// <remarks>
        /// Removes modemSetup if Connection is not: GPRS / CSDS / CSDM / CSDSSMS
        /// Removes domainEncryptionAccessCode if ConnectionType setting is not: IP
        /// </remarks>
        /// <param name="resourceDto">MapToDomain from which information are extracted</param>
        /// <param name="locality">Gateway from which information are extracted</param>
        /// <param name="connection">GatewayConnector from which information are extracted</param>
        /// <param name="setting">Modemsetup retrieved from Database</param>
        /// <param name="newObject">New GPRS gateway creation status</param>
        /// <param name="v2">DomainEncryptionAcessCode retrieved from database</param>
        /// <exception cref="NotFoundException">The type of gateway could not be determined</exception>
        void MapToDomain(GatewayDto resourceDto, ref Gateway locality, ref GatewayConnector connection, ref ModemSetup setting, ref DomainEncryptionAccessCode v2, bool newObject = false);
        #endregion

        #region< Single Part Dtos>

        /// <summary>
        /// Maps the Gateway information in a Gateway Dto
        /// </summary>
        /// <param name="resourceDto">Object from which information is extracted to create a Gateway Object</param>
        /// <param name="locality">Gateway object used for extracting information</param>
        /// <param name="newObject">true if the gateway is new and not a modified version of an existing gateway</param>
        /// <returns>Return a Gateway Object</returns>
        Gateway MapToGateway(GatewayDto resourceDto, Gateway locality, bool newObject);

        /// <summary>
        /// Maps the Gateway connector settings in a Gateway connector Object
        /// </summary>
        /// <param name="resourceDto">Object from which information is extracted to create a GatewayConnector Object</param>
        /// <param name="connection">GatewayConnector from which CoordinatorID & SMSNetPhoneNo could be extracted</param>
        /// <returns>A GatewayConnector Object corresponding to the information given</returns>
        GatewayConnector MapToGatewayConnector(GatewayDto resourceDto, GatewayConnector connection);

        /// <summary>
        /// Maps the Modem Information to a DbModemSetup Object
        /// </summary>
        /// <param name="resourceDto">Object from which information is extracted to create a ModemSetup Object</param>
        /// <param name="setting">ModemSetup Object from which certain information could be extracted</param>
        /// <returns>A ModemSetup Object corresponding to the information given</returns>
        ModemSetup MapToModemSetup(GatewayDto resourceDto, ModemSetup setting);

        /// <summary>
        /// Maps the DomainEncryptionAccessCode to a DomainEncryptionAccessCode Object
        /// </summary>
        /// <param name="resourceDto">The resourceDto where information is extracted from</param>
        /// <param name="v2">The DomainEncryptionAccesCode Object where information is extracted from</param>
        /// <returns>A DomainEncryptionAccessCode setup Object corresponding to the information given</returns>
        DomainEncryptionAccessCode MapToDomainEncryptionAccessCode(GatewayIPSetupDto resourceDto, DomainEncryptionAccessCode v2);

        /// <summary>
        /// Maps the gateway information into a GatewayPollingDto
        /// </summary>
        /// <param name="gateway">Gateway object used for extracting information</param>
        /// <param name="gatewayConnector">Gateway connector object used for extracting information</param>
        /// <returns>A GatewayConnector Object corresponding to the information given</returns>
        GatewayPollingDto MapToPollingDto(Gateway gateway, GatewayConnector gatewayConnector);

        /// <summary>
        /// Mapping the device Setup Information of interest for setup purposes into a GatewayDevicedto
        /// </summary>
        /// <param name="gateway">Gateway object used for extracting information </param>
        /// <param name="modemSetup">ModemSetup object used for extracting information</param>
        /// <param name="gatewayConnector">GatewayConnector object used for extracting information</param>
        /// <param name="v2"> DomainEncryptionAccessCode object used for extracting information</param>
        /// <param name="gatewayType">GatewayType of the gateway</param>
        /// <returns></returns>
        GatewayDeviceDto MapToDeviceDto(Gateway gateway, ModemSetup modemSetup, GatewayConnector gatewayConnector, DomainEncryptionAccessCode v2, WebAPIGatewayType? gatewayType);
        /// <summary>
        /// Maps the CommunicationInformation of the Gateway to a Gateway COMSetup Dto
        /// </summary>
        /// <param name="connection">GatewayConnector object used for extracting information </param>
        GatewayCOMSetupDto MapToCOMSetupDto(GatewayConnector connection);

        /// <summary>
        /// Maps the CommunicationInformation of the Gateway to a Gateway USBSetup Dto
        /// </summary>
        /// <param name="connection">The  GatewayConnector where information is extracted from</param>
        GatewayUSBSetupDto MapToUSBSetupDto(GatewayConnector connection);


        /// <summary>
        /// Method to fill the Dto with the Network Information fo the remote modem
        /// </summary>
        /// <param name="locality">Gateway Object where the network infomration is extracted from</param>
        GatewayRemoteModemDto MapToRemoteModemDto(Gateway locality);

        /// <summary>
        /// Creates a GatewayIPSetupDto from the Gateway, the GatewayConnector, the ModemSetup and the DomainEncryptionAccessCode 
        /// </summary>
        /// <param name="gateway">the Gateway where the values will be extracted from</param>
        /// <param name="modemSetup"> the ModemSetup where the values will be extracted from</param>
        /// <param name="gatewayConnector">the GatewayConnector where the values will be extracted from</param>
        /// <param name="domainEncryptionAccessCode"> the code to get the V2 key</param>
        /// <returns></returns>
        GatewayIPSetupDto MapToIPSetupDto(Gateway gateway, GatewayConnector gatewayConnector, ModemSetup modemSetup, DomainEncryptionAccessCode domainEncryptionAccessCode);
        #endregion
    }
}
