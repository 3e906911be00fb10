/*
 * Uploads and installs firmware on a protocol-2 unit. A subclass supplies the protocol object,
 * which builds the update packets and the install packet, and this class sends them through the
 * communication handler. After each update packet it pauses 10 ms and sends a check-unit request,
 * and any non-operational result stops the upload. The quick upload and the wait for a valid image
 * stop by reading LastReceivedFirmwareFromDevice on the live data. This class never writes that
 * status, so it has to be refreshed while check-unit requests run.
 */
using System;
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler
{
    public abstract class FirmwareUpdateHandlerProtocolV2 : FirmwareUpdateHandlerBase
    {
        private const int PacketDelayFirmware = 10; // delay Firmware delay between packets (in ms)
        /// <summary>
        /// Pause in milliseconds after each check-unit request while WaitForImageCheckValid polls
        /// for a valid image.
        /// </summary>
        private const int WaitForVaildImageDelay = 50;

        protected FirmwareUpdateHandlerProtocolV2(IProtocol2FirmwareUnit liveData, IPollerDriverFactory factory, ICommunicationHandler communicationHandler)
            : base(liveData, factory, communicationHandler)
        {
        }

        protected abstract IProtocolFirmware GetProtocol();

        /// <summary>
        /// Sends a batch of packets, its size derived by the protocol from the live data, and stops
        /// at the first failure; a count of zero or less sends nothing and returns true. The device
        /// status is not consulted here.
        /// </summary>
        public override bool UploadFirmware()
        {
            var success = true;
            var count = GetProtocol().GetNumberOfUpdateStringsPerUpload(m_LiveData);
            for (int i = 0; i < count; i++)
            {
                if (!SendNextPacket())
                {
                    success = false;
                    break;
                }
            }
            return success;
        }

        /// <summary>
        /// Succeeds only if the final device status is CodeImageIsValid; with no live data it
        /// returns false without sending.
        /// </summary>
        public override bool UploadFirmwareQuickly()
        {
            var success = false;

            if (m_LiveData != null)
            {
                m_LiveData.QuickUploadInProgress = true;
                var success1 = true;
                // A do-while, so one packet goes out even when the status already reads complete
                // or valid.
                do
                {
                    if (!SendNextPacket())
                    {
                        success1 = false;
                        break;
                    }
                } while (IsTransferInProgress());
                m_LiveData.QuickUploadInProgress = false; //Must before CheckUnit() , for result length
                if (success1) // Completed transfer
                {
                    // Example: the last packet leaves TransferComplete; the wait then polls until
                    // CodeImageIsValid (result true) or 30 seconds pass unchanged (result false).
                    if (IsTransferDone())
                    {
                        // Check and wait until transfer is done and image is valid
                        WaitForImageCheckValid();
                    }
                    if (IsFirmwareImageValid())
                    {
                        success = true;
                    }
                }
                else
                {
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Failed transfering Firmware to " + m_LiveData.Name);
                }
            }
            return success;
        }

        /// <summary>
        /// Succeeds only when the install packet is sent with an Operational result; a null packet
        /// or a traced exception gives false.
        /// </summary>
        public override bool InstallFirmware()
        {
            bool success = false;
            try
            {
                IDataPacketTransmit packet = GetProtocol().GetInstallFirmwarePacket(m_LiveData);
                
                if (packet != null)
                {
                    success = m_CommunicationHandler.HandleTransmit(packet) == CommunicationStatus.Operational;
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception: {e}");
            }
            return success;
        }

        private bool SendNextPacket()
        {
            return SendNextPacket_exe();
        }

        /// <summary>
        /// When the protocol has no next update string this returns false, so a quick upload that
        /// runs out of strings before the device reports completion ends as a failure.
        /// </summary>
        private bool SendNextPacket_exe()
        {
            if(GetProtocol().GetNextIncrementalUpdateString(m_LiveData,out IDataPacketTransmit packet)) {
                if(!SendFirmwarePacket(packet))
                {
                    return false;
                }
                if (!CheckUnit())
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The 10 ms pause follows only an Operational send; any other status is traced as a
        /// warning and returned as false.
        /// </summary>
        private bool SendFirmwarePacket(IDataPacketTransmit packet)
        {
            var res = m_CommunicationHandler.HandleTransmit(packet);
            if (res == CommunicationStatus.Operational)
            {
                Thread.Sleep(PacketDelayFirmware);
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo($"SendNextPacket HandleTransmit result = {res}");
                return false;
            }
            return true;
        }

        private bool CheckUnit()
        {
            if (m_CommunicationHandler.SendCheckUnit() != CommunicationStatus.Operational)
            {
                return false;
            }
            return true;
        }

        private bool IsFirmwareImageValid()
        {
            return (m_LiveData.LastReceivedFirmwareFromDevice.StatusNumber == SoftwareUpdateNumber.CodeImageIsValid);
        }

        private bool IsTransferDone() // check if transfer is completed
        {
            return m_LiveData.LastReceivedFirmwareFromDevice.StatusNumber == SoftwareUpdateNumber.TransferComplete;
        }

        /// <summary>
        /// Any status other than the two end states, whatever it is, keeps the quick upload sending
        /// packets.
        /// </summary>
        private bool IsTransferInProgress() // check if transfer still in progress
        {
            // Image state is not CodeImageIsValid and is not transfer done -> transfer is in progress
            return m_LiveData.LastReceivedFirmwareFromDevice.StatusNumber != SoftwareUpdateNumber.CodeImageIsValid && m_LiveData.LastReceivedFirmwareFromDevice.StatusNumber != SoftwareUpdateNumber.TransferComplete;
        }

        /// <summary>
        ///     This method sends check unit to wait for transfer completed ,REFE-2634
        /// </summary>
        private void WaitForImageCheckValid()
        {
            DebugInfo.AddMethodInfo();
            var res = CommunicationStatus.Operational;
            var startTime = DateTime.Now;
            // Ends on CodeImageIsValid, on a non-Operational check-unit result, or after 30
            // seconds; the time is tested before each request, so one last request may start just
            // under the limit.
            while (res == CommunicationStatus.Operational && m_LiveData.LastReceivedFirmwareFromDevice.StatusNumber != SoftwareUpdateNumber.CodeImageIsValid)
            {
                if (DateTime.Now > startTime.AddSeconds(30))
                {
                    break;
                }
                res = m_CommunicationHandler.SendCheckUnit();
                Thread.Sleep(WaitForVaildImageDelay);
            }
        }
    }
}
