/*
 * Checks several CV17 GSM status bytes against two outputs: the Danish status text of the GSM
 * detail and the Web API status mapped from the same decoded value. Statuses 2 and 3 share a text
 * and a state. Status 100 gives the same text and state as 0.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Xunit;

namespace UniLock.Tests.Poller
{
    public class GsmStatusTests
    {
        /// <summary>
        /// A CV17's GSM status record (CV17KLV) gives the status text the editor's GSM detail shows
        /// (GSMModuleNetworkStatistics) and a Web API status.
        /// </summary>
        [Theory]
        [InlineData(0, "Initialisering af GSM modul", WebAPIGSMModuleStatus.Initializing)]
        [InlineData(1, "Forbinder til GSM-nettet", WebAPIGSMModuleStatus.Connecting_GSMNet)]
        [InlineData(2, "Forbundet til GSM-nettet", WebAPIGSMModuleStatus.Connected_GSMNet)]
        [InlineData(3, "Forbundet til GSM-nettet", WebAPIGSMModuleStatus.Connected_GSMNet)]
        [InlineData(254, "Dataopkald forbundet til lokalitet", WebAPIGSMModuleStatus.Connected_Gateway)]
        [InlineData(100, "Initialisering af GSM modul", WebAPIGSMModuleStatus.Initializing)]
        public void ACv17sGsmStatusIsShown(byte status, string text, WebAPIGSMModuleStatus webApi)
        {
            var klv = new CV17KLV();
            // An 11-byte record whose third byte is the status under test and whose other data
            // bytes are zero.
            klv.HandleData(new List<byte> { 0x20, 9, status, 0, 0, 0, 0, 0, 0, 0, 0 }, 0);
            // The response comes back in its general form and is cast to the CV17 response to
            // reach the GSM module status.
            var read = ((ResponseStatusCV17)klv.GetStatusResponse()).GsmStatus.ModulStatus;

            Assert.Equal(text, new GSMModuleNetworkStatistics { GsmModuleStatus = read }.Status);
            Assert.Equal(webApi, WebAPIGSMModuleStatusMapper.MapToDto(read));
        }
    }
}
