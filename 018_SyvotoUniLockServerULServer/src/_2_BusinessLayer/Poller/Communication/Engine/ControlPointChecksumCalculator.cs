/*
 * Sums the bytes of three payloads built by ControlUnitSetupDataHandler into 16-bit checksums: the
 * drift data of a control unit, the key list of a control point, and the special-day calendar.
 * Every method runs under one shared lock, so on a given instance only one calculation runs at a
 * time. Each byte is added to a ushort. In the default unchecked context the sum wraps modulo
 * 65536; for example, 300 bytes of 0xFF give 76500, which is stored as 10964.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Logging;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine
{
    /// <summary>
    /// Use to update checksums in state machines. When we transmit objects to CU we must increase the checksum accordingly. Or the the CU disregards the key entry.
    /// </summary>
    public class ControlPointChecksumCalculator
    {
        private readonly ControlUnitSetupDataHandler m_ControlUnitSetupDataHandler;
        /// <summary>
        /// Shared by all three calculations so they never overlap on this instance.
        /// </summary>
        private readonly object m_LockObject;

        /// <summary>
        /// A null handler is rejected here, so the calculation methods can use it without checking.
        /// </summary>
        public ControlPointChecksumCalculator(ControlUnitSetupDataHandler controlUnitSetupDataHandler)
        {
            m_ControlUnitSetupDataHandler = controlUnitSetupDataHandler ?? throw new ArgumentNullException(nameof(controlUnitSetupDataHandler));
            m_LockObject = new object();
        }

        public ushort CalculateChecksumDrift(long controlUnitOID)
        {
            lock (m_LockObject)
            {
                ushort checksum = 0;

                // When the drift bytes cannot be built for this control unit, the method returns 0
                // rather than failing.
                if (!m_ControlUnitSetupDataHandler.CreateDriftString(controlUnitOID, out List<byte> driftBytes, createForChecksum: true))
                {
                    return checksum;
                }

                foreach (byte b in driftBytes)
                {
                    checksum += b; // One by one
                }

                return checksum;
            }
        }

        public ushort CalculateChecksumKeys(LDControlPoint controlPoint)
        {
            lock (m_LockObject)
            {
                ushort checksum = 0;

                // When the key bytes cannot be built, the loop is skipped and the result stays 0.
                if (m_ControlUnitSetupDataHandler.CreateSendKeysString(controlPoint, out List<byte> keyBytes, out ushort checksumBackup))
                {
                    foreach (byte b in keyBytes)
                    {
                        checksum += b; // One by one
                    }
                }

                // The result is always the byte sum computed here, not the checksum value returned
                // by the handler.
                checksumBackup = checksum;

                return checksumBackup;
            }
        }

        public ushort CalculateChecksumSpecialDays()
        {
            lock (m_LockObject)
            {
                ushort checksum = 0;

                // This payload has no success flag, so it is always summed; an empty list gives 0.
                List<byte> bytes = m_ControlUnitSetupDataHandler.CreateSpecialDayCalendarString();
                foreach (byte b in bytes)
                {
                    checksum += b; // One by one
                }

                return checksum;
            }
        }
    }
}
