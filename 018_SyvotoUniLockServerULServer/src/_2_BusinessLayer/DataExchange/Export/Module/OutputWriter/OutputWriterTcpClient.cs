/*
 * Base class for output writers that send bytes to a ReceiverTcpClient and read the reply. Each
 * send opens a new connection, writes the whole message, reads the reply and closes the
 * connection. The string and List<byte> overloads convert their data and call the byte[] overload.
 * The same timeout bounds both the connect and each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.TCP;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter
{
    public abstract class OutputWriterTcpClient : OutputWriter
    {
        protected enum HostType
        {
            Primary,
            Backup
        };

        private readonly TimeSpan m_Timeout;

        protected OutputWriterTcpClient(IReceiver receiver, TimeSpan timeout) : base(receiver)
        {
            m_Timeout = timeout;
        }

        /// <summary>
        /// Encodes the text, sends it, and decodes the bytes received as the reply.
        /// </summary>
        protected bool WriteOutput(out string input, string output, HostType hostType, Encoding encoding)
        {
            input = null;
            if (!WriteOutput(out var inputBuffer, encoding.GetBytes(output), hostType))
            {
                return false;
            }
            input = encoding.GetString(inputBuffer, 0, inputBuffer.Length);
            return true;
        }

        /// <summary>
        /// Copies the list to an array for sending and returns the reply as a new list.
        /// </summary>
        protected bool WriteOutput(out List<byte> input, List<byte> output, HostType hostType)
        {
            input = null;
            if (!WriteOutput(out var inputBuffer, output.ToArray(), hostType))
            {
                return false;
            }
            input = inputBuffer.ToList();
            return true;
        }

        /// <summary>
        /// Returns false when Receiver is not a ReceiverTcpClient or the connect does not complete
        /// within m_Timeout. A connect that fails with an error throws from Wait instead of
        /// returning false.
        /// </summary>
        protected bool WriteOutput(out byte[] input, byte[] output, HostType hostType)
        {
            input = null;
            if (Receiver is ReceiverTcpClient receiver)
            {
                using (var client = new TcpClient())
                {
                    if (client.ConnectAsync(GetHostName(receiver, hostType), (int)receiver.PortNumber).Wait(m_Timeout))
                    {
                        using (var stream = client.GetStream())
                        {
                            // A Read that receives nothing within the timeout throws an
                            // IOException, and that exception leaves this method.
                            stream.ReadTimeout = (int)m_Timeout.TotalMilliseconds;
                            stream.Write(output, 0, output.Length);
                            // Reads into a buffer of ReceiveBufferSize bytes and keeps reading
                            // while more data is already available; only received bytes are kept.
                            var buffer = new byte[client.ReceiveBufferSize];
                            var received = new List<byte>();
                            var count = stream.Read(buffer, 0, buffer.Length);
                            while (count > 0)
                            {
                                received.AddRange(buffer.Take(count));
                                if (!stream.DataAvailable)
                                {
                                    break;
                                }
                                count = stream.Read(buffer, 0, buffer.Length);
                            }
                            // If the peer closes without sending, the first Read returns 0, so
                            // input is an empty array and the method still returns true.
                            input = received.ToArray();
                        }
                        return true;
                    }
                }
            }
            // Reached only when no connection was made; input is still null here, so the result is
            // false.
            return input != null;
        }

        private string GetHostName(ReceiverTcpClient receiver, HostType hostType)
        {
            // A null receiver yields an empty host name; the caller above never passes null
            // because of its type pattern.
            if (receiver == null)
            {
                return string.Empty;
            }

            return hostType == HostType.Primary ? receiver.PrimaryHostName : receiver.BackupHostName;
        }
    }
}
