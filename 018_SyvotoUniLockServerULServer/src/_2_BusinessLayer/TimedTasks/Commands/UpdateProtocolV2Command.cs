/*
 * Reads an Intel hex firmware file, pulls a software identity block from it and hands both to
 * subscribers of SoftwareUpdate, then reports completion through Finished. A run starts when the
 * ten-minute interval is due, when Invoke is called, or when the client message handler raises
 * CheckNewSoftwareUpdate. Subclasses only choose the hex file name, and the firmware type is fixed
 * by their constructor. The m_ReadingFileInProgress flag is shared by all three entry points, so a
 * run that starts while another is reading does nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.FilesAndFolders;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    /// <summary>
    /// Binds the CV17 firmware type to its hex file; all reading and parsing lives in the base
    /// class.
    /// </summary>
    public class UpdateCV17Command : UpdateProtocolV2Command
    {
        public UpdateCV17Command(IBusinessLayerFactory bizFactory) : base(bizFactory, FirmwareUpdateType.CV17)
        {
        }

        protected override string GetHexFileName()
        {
            // Combined with the ClientFirmwareFiles folder in Execute to form the full path.
            return @"pic136.hex";
        }
    }

    public abstract class UpdateProtocolV2Command : ITimedTaskInvokeable, IDisposable
    {
        /// <summary>
        /// Minutes between timed reads, turned into a TimeSpan for the IntervalKeeper.
        /// </summary>
        private const int UpdateInterval = 10;

        private readonly IIntervalKeeper m_Timing;
        private readonly FirmwareUpdateType m_FirmwareUpdateType;
        private bool m_ReadingFileInProgress;

        /// <summary>
        /// Subscribers get the parsed byte map keyed by address together with the decoded identity,
        /// or null for both when the file could not be read.
        /// </summary>
        public event Action<FirmwareUpdateType, IDictionary<uint, byte>, FullSoftwareType> SoftwareUpdate;
        public event Action<TimedTaskToken, bool> Finished;

        protected abstract string GetHexFileName();

        protected UpdateProtocolV2Command(IBusinessLayerFactory bizFactory, FirmwareUpdateType firmwareUpdateType)
        {
            m_FirmwareUpdateType = firmwareUpdateType;
            Token = TimedTaskToken.UpdateProtocolV2(m_FirmwareUpdateType);
            m_Timing = new IntervalKeeper(TimeSpan.FromMinutes(UpdateInterval));
            // Every poll request from the client message handler runs Execute directly, regardless
            // of whether the interval is due.
            bizFactory.GetClientCommunicationFactory().GetClientToServerMessageHandler().CheckNewSoftwareUpdate += CheckForNewFirmwareRequest;
            m_ReadingFileInProgress = false;
        }

        public TimedTaskToken Token
        {
            get;
            private set;
        }


        public bool IsDueNow()
        {
            return m_Timing.IsDueNow();
        }



        public void Execute()
        {
            var finished = false;
            // Marks this call as the one that set the flag, so the finally block clears the flag
            // and reports only for the owning run.
            var ownsRead = false;

            try
            {
                if (m_ReadingFileInProgress)
                {
                    // A re-entrant call returns early. It leaves the flag and the Finished report
                    // to the run that is already reading.
                    return;
                }

                m_ReadingFileInProgress = true;
                ownsRead = true;

                IFirmwareFileReader firmwareFileReader = new IntelHexFile(Path.Combine(UnilockFolders.GetFolder(FolderType.ClientFirmwareFiles), GetHexFileName()));

                var result = firmwareFileReader.ReadFile();
                // The next due time is set after any read that returns, whatever its result, so a
                // failed read also waits a full interval before the next timed attempt.
                m_Timing.SetNextDueTime();

                if (result.ResultNumber == HexFileResultNumber.NoError)
                {
                    var firmwareData = firmwareFileReader.FirmwareData;
                    FullSoftwareType fullSoftware;

                    // If any byte of the identity block is missing, no event is raised, yet the
                    // run still counts as finished.
                    if (GetSoftwareinfo(firmwareData, 0x1D07FFE4, out fullSoftware))
                    {
                        OnSoftwareUpdate(m_FirmwareUpdateType, firmwareData, fullSoftware);
                    }
                }
                else
                {
                    // A read error is reported to subscribers as null data and null software
                    // rather than being dropped.
                    OnSoftwareUpdate(m_FirmwareUpdateType, null, null);
                }

                finished = true;
            }
            finally
            {
                // If ReadFile or a subscriber throws, finished stays false, so Finished reports
                // false while the exception still propagates.
                if (ownsRead)
                {
                    m_ReadingFileInProgress = false;
                    NotifyFinished(Token, finished);
                }
            }
        }



        public void Dispose()
        {
            // Do nothing for now ...
        }



        public ITimedTaskInvokeResult Invoke(TimedTaskInvokeSetup setup)
        {
            // The setup is not checked, and true is returned even when Execute left early because
            // another read was in progress.
            Execute();

            return new TimedTaskInvokeResult(true);
        }



        private void OnSoftwareUpdate(FirmwareUpdateType firmwareUpdateType, IDictionary<uint, byte> hexData, FullSoftwareType software)
        {
            if (SoftwareUpdate != null)
            {
                SoftwareUpdate(firmwareUpdateType, hexData, software);
            }
        }


        /// <summary>
        /// Called whenever the poller initiates a new system poll. This event allows 
        /// us to kick the firmware into action when needed.
        /// </summary>
        private void CheckForNewFirmwareRequest()
        {
            Execute();
        }


        /// <summary>
        /// Reads the version and date of the firmware from the hex file.
        /// </summary>
        /// <param name="hexData">binary data of the intel hex file.</param>
        /// <param name="startAddress">Internal address</param>
        /// <param name="fullSoftware">software information.</param>
        /// <returns>true if the information could be loaded, false if not.</returns>
        private bool GetSoftwareinfo(IDictionary<uint, byte> hexData, uint startAddress, out FullSoftwareType fullSoftware)
        {
            // The identity fields are ten consecutive bytes: three characters, two number bytes,
            // major, minor, then decade, year, month and day of the revision.
            const int addressIncrement = 1;
            bool result = true;

            // The out value starts as an empty object, so every early return false leaves it empty
            // rather than partly filled.
            fullSoftware = new FullSoftwareType();

            var softwareType = new FullSoftwareType();
            if (hexData != null)
            {
                // Get Software Type ...
                byte data;

                for (int count = 0; count < 3; count++)
                {
                    if (hexData.TryGetValue(startAddress, out data))
                    {
                        // Each byte is appended as one character, so three bytes give a
                        // three-character type string.
                        softwareType.SoftwareType = string.Format("{0}{1}", softwareType.SoftwareType, Convert.ToChar(data));
                    }
                    else
                    {
                        // Any missing address ends the parse at once; later fields are never read.
                        return false;
                    }

                    startAddress += addressIncrement;
                }

                // Get Software Number ...
                if (hexData.TryGetValue(startAddress, out data))
                {
                    // The first number byte gives the hundreds: if the two bytes convert to 12 and
                    // 34, the result is 12 * 100 + 34 = 1234.
                    softwareType.SoftwareNumber = (ushort) (data.BCDToDec() * 100);
                }
                else
                {
                    return false;
                }

                startAddress += addressIncrement;

                if (hexData.TryGetValue(startAddress, out data))
                {
                    softwareType.SoftwareNumber += data.BCDToDec();
                }
                else
                {
                    return false;
                }

                startAddress += addressIncrement;

                // Get Major Version ...
                if (hexData.TryGetValue(startAddress, out data))
                {
                    softwareType.MajorVersion = data.BCDToDec();
                }
                else
                {
                    return false;
                }

                startAddress += addressIncrement;

                // GetMinor Version ...
                if (hexData.TryGetValue(startAddress, out data))
                {
                    softwareType.MinorVersion = data.BCDToDec();
                }
                else
                {
                    return false;
                }

                startAddress += addressIncrement;

                // Get Revision ...
                if (hexData.TryGetValue(startAddress, out data))
                {
                    softwareType.Revision.Decade = data.BCDToDec();
                }
                else
                {
                    return false;
                }

                startAddress += addressIncrement;

                // Get Revision ...
                if (hexData.TryGetValue(startAddress, out data))
                {
                    softwareType.Revision.Year = data.BCDToDec();
                }
                else
                {
                    return false;
                }

                startAddress += addressIncrement;

                // Get Revision ...
                if (hexData.TryGetValue(startAddress, out data))
                {
                    softwareType.Revision.Month = data.BCDToDec();
                }
                else
                {
                    return false;
                }

                startAddress += addressIncrement;

                // Get Revision ...
                if (hexData.TryGetValue(startAddress, out data))
                {
                    softwareType.Revision.Day = data.BCDToDec();
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // With no data, the empty softwareType is still assigned to the out value below,
                // alongside the false result.
                result = false;
            }

            fullSoftware = softwareType;

            return result;
        }
        private void NotifyFinished(TimedTaskToken token, bool result)
        {
            // With no subscribers, the completion report is skipped.
            if (Finished != null)
            {
                Finished(token, result);
            }
        }
    }
}
