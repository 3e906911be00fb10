/*
 * Parses Intel HEX text into a map from absolute byte address to byte value. ReadFile checks the
 * path, then reads the file line by line. For each record it checks the leading ':' and the
 * checksum, then acts on the record type. Type 04 sets the upper 16 address bits, type 00 stores
 * data bytes and type 01 ends the read. Errors and warnings go into the returned
 * FirmwareFileResult. The parsed map is exposed through FirmwareData and passed to FileDataRead
 * once the read loop ends. GetRealAddress is a separate static helper that maps word-based
 * addresses to byte addresses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Syvoto.SharedLibrary.Conversion;


namespace Syvoto.UniLock.Common.Types.FilesAndFolders
{
    /// <summary>
    /// This class represents an Intel Hex file
    /// </summary>
    public class IntelHexFile : IFirmwareFileReader
    {
        /// <summary>
        /// Hex files record types
        /// </summary>
        private const byte HexFileData = 0x00;
        /// <summary>
        /// End-of-file record type; reading stops once it is seen.
        /// </summary>
        private const byte HexFileEof = 0x01;
        /// <summary>
        /// Extended linear address record type; its data gives the upper 16 bits for the data
        /// records that follow.
        /// </summary>
        private const byte HexFileExtendedLinearAddress = 0x04;

        /// <summary>
        /// Key is the full 32-bit byte address, value is the byte stored there. ReadFile replaces
        /// the whole map once its path checks pass.
        /// </summary>
        private IDictionary<uint, byte> m_HexData;

        /// <summary>
        /// Constructor
        /// Initializes a default instance
        /// </summary>
        public IntelHexFile()
        {
            Init();
        }

        /// <summary>
        /// Constructor, takes a filename as parameter, and uses that when reading the file at the time of calling ReadFile()
        /// </summary>
        public IntelHexFile(string filename) : this()
        {
            // Only stores the path; nothing is read until ReadFile is called.
            PathAndFile = filename;
        }

        /// <summary>
        /// Uses the given dictionary as FirmwareData directly. PathAndFile stays null here, so
        /// ReadFile on this instance returns FilenameNull.
        /// </summary>
        public IntelHexFile(IDictionary<uint, byte> hexData)
        {
            m_HexData = hexData;
        }

        /// <summary>
        /// Raised after the read loop with the same dictionary instance that FirmwareData returns,
        /// including when an error stopped the loop early.
        /// </summary>
        public event Action<IDictionary<uint, byte>> FileDataRead;

        /// <summary>
        /// Reads the file, which was passed in the constructor, and reads the data into the <see cref="FirmwareData"/> property if successful
        /// </summary>
        /// <returns>A new <see cref="FirmwareFileResult"/> instance</returns>
        public FirmwareFileResult ReadFile()
        {
            var result = new FirmwareFileResult();

            StreamReader sr = null;

            string temp;
            // Returns before any file access, so FirmwareData keeps its previous contents.
            if (string.IsNullOrEmpty(PathAndFile))
            {
                temp = "PathAndFile cannot be null or empty. It must point to a valid HEX file";
                result.ResultNumber = HexFileResultNumber.FilenameNull;
                result.ResultString = temp;
                return result;
            }

            if (!File.Exists(PathAndFile))
            {
                result.ResultNumber = HexFileResultNumber.FileOpenError;
                result.ResultString = string.Format("Filen '{0}' blev ikke fundet", PathAndFile);
                return result;
            }
            try
            {
                var hexFileReadCompleted = false;
                sr = new StreamReader(PathAndFile);

                string str;
                var extendedAddress = 0U;
                var error = false;
                var fileInfo = new FileInfo(PathAndFile);
                // A fresh map is built here, so data from an earlier ReadFile call is dropped.
                m_HexData = new Dictionary<uint, byte>();
                // The loop ends at the end of the stream, or once an EOF record has been handled.
                while ((str = sr.ReadLine()) != null && !hexFileReadCompleted)
                {
                    str = str.Trim();
                    if (str.Length > 0)
                    {
                        if (str[0] != ':')
                        {
                            temp = "ERROR: no leading ':' in row";
                            result.ResultNumber = HexFileResultNumber.HexFileError;
                            result.ResultString = temp;
                            error = true;
                            break;
                        }
                        // After the ':' is removed, the fields are length (2 hex chars), address
                        // (4), type (2), data (2 per byte) and checksum (2).
                        str = str.Substring(1, str.Length - 1);
                        // Now read line no 0
                        var dataLength = (int)ConvertUtil.HexStrToDec(str.Substring(0, 2));
                        var dataAddress = ConvertUtil.HexStrToDec(str.Substring(2, 4));
                        var recordType = ConvertUtil.HexStrToDec(str.Substring(6, 2));
                        // If a record is shorter than its length field says, Substring throws here
                        // or on the next line, and the catch below reports it as FileOpenError.
                        var data = str.Substring(8, (dataLength * 2));
                        var checksum = ConvertUtil.HexStrToDec(str.Substring((dataLength * 2) + 8, 2));
                        var checksumCalculated = 0U;
                        // The checksum covers dataLength + 4 bytes: length, two address bytes,
                        // type and the data. For example, ":0300300002337A1E" sums to 0xE2; its
                        // two's complement low byte is 0x1E, which matches.
                        for (var index = 0; index < (dataLength + 4); index++)
                        {
                            checksumCalculated += ConvertUtil.HexStrToDec(str.Substring(index * 2, 2));
                        }
                        // In uint, ~x + 1 is the two's complement; only the low byte is compared.
                        checksumCalculated = ~checksumCalculated + 1;
                        if ((checksumCalculated & 0xff) != checksum)
                        {
                            temp = "ERROR: checksum mismatch in row";
                            result.ResultNumber = HexFileResultNumber.ChecksumError;
                            result.ResultString = temp;
                            error = true;
                        }
                        // A record with a bad checksum is left out of the map.
                        if (error)
                        {
                            break;
                        }

                        switch (recordType)
                        {
                            case HexFileExtendedLinearAddress:
                                // This value stays in force for every later data record until the
                                // next type 04 record.
                                extendedAddress = ConvertUtil.HexStrToDec(data);
                                break;

                            case HexFileEof:
                                hexFileReadCompleted = true;
                                break;

                            case HexFileData:
                                // For example, an extended address of 0x0001 with a record offset
                                // of 0x2000 gives 0x00012000.
                                var address = (extendedAddress << 16) + dataAddress;
                                // A byte counter is enough because the length field has two hex
                                // digits, so it is at most 255.
                                for (byte index = 0; index < dataLength; index++)
                                {
                                    var dataAddr = address + index;
                                    var dataVal = (byte)ConvertUtil.HexStrToDec(data.Substring(index * 2, 2));
                                    // A repeated address is reported and the later byte overwrites
                                    // the earlier one. Because the error flag stays set, the loop
                                    // stops at the next record's checksum step.
                                    if (m_HexData.ContainsKey(dataAddr))
                                    {
                                        temp = "Memory address already used";
                                        result.ResultNumber = HexFileResultNumber.HexFileError;
                                        result.ResultString = temp;
                                        error = true;
                                    }
                                    m_HexData[dataAddr] = dataVal;
                                }
                                break;

                            default:
                                // Any type other than 00, 01 and 04 is only recorded as a warning
                                // and parsing goes on. A later error can overwrite this result.
                                temp = "WARNING: Unknown Record Type";
                                result.ResultNumber = HexFileResultNumber.UnknownRecordType;
                                result.ResultString = temp;
                                break;
                        }
                    }
                }
                if (this.FileDataRead != null)
                {
                    this.FileDataRead(this.m_HexData);
                }

            }
            catch 
            {
                // Any exception thrown while reading or parsing is reported as FileOpenError,
                // which replaces any result set earlier.
                result.ResultNumber = HexFileResultNumber.FileOpenError;
                result.ResultString = string.Format("Filen '{0}' kunne ikke åbnes", PathAndFile);
            }
            finally
            {
                // Errors while closing are swallowed so they cannot replace the result already
                // set.
                try
                {
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch
                {
                    // ignored
                }
            }
            // On success no fields are set, so the result is the default new instance.
            return result;
        }

        /// <summary>
        /// The uniLOCK device has baseAddress every other byte, also know as x16
        /// </summary>
        /// <param name="bytesPerAddress">normally 2 on uniLOCK3</param>
        public static uint GetRealAddress(uint baseAddress, uint offsetAddress, byte bytesPerAddress = 2)
        {
            uint trueMemAddr = 0;
            // Any value other than 2 returns 0.
            if (bytesPerAddress != 2)
                return trueMemAddr;
            var multipliedBaseAddr = baseAddress * bytesPerAddress;

            // The base is doubled and the offset is mapped by parity. With base 0x100, offset 4
            // gives 0x200 + 8 = 0x208, and offset 5 gives 0x200 + 4 * 2 + 1 = 0x209.
            if ((offsetAddress % 2) == 0)
                trueMemAddr = multipliedBaseAddr + offsetAddress * bytesPerAddress;
            else
                trueMemAddr = multipliedBaseAddr + (offsetAddress - 1) * bytesPerAddress + 1;
            return trueMemAddr;
        }

        public IDictionary<uint, byte> FirmwareData
        {
            // Returns the live dictionary, not a copy.
            get { return m_HexData; }
            private set { m_HexData = value; }
        }

        /// <summary>
        /// Set only by the filename constructor.
        /// </summary>
        private string PathAndFile { get; set; }

        private void Init()
        {
            // Runs from the parameterless and filename constructors, so FirmwareData is never null
            // before a read.
            m_HexData = new Dictionary<uint, byte>();
        }
    }
}
