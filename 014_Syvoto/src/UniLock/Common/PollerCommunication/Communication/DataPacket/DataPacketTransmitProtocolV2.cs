/*
 * Builds outgoing protocol V2 packets for one command. The bytes are a header, a command-specific
 * body and, for encryptable packets, an 8-byte checksum. Factory methods pick a command and call a
 * constructor. Each constructor runs the same order: draw a change key and fix the time code
 * (Init), choose the expected reply (SetExpectedResponse_exe), then build the body into Data
 * (FillData). ToEnumerable later writes sync bytes, address, command and length in front of the
 * body and appends the checksum, which is computed lazily and cached in m_Checksum. EncryptedData
 * lets a caller read the part after the unencrypted prefix plus its checksum, and write back
 * replacements for both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Time;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// One transmit packet. Its body, receiver, retry settings and keys live in TransmitData, and
    /// most public properties read or write through to it.
    /// </summary>
    public class DataPacketTransmitProtocolV2 : DataPacketProtocolV2, IDataPacketTransmitProtocolV2
    {
        #region Factory Methods
			/// <summary>
			/// Restart request. The body holds only the change key and time code, and the packet
			/// uses address mode 1.
			/// </summary>
			public static DataPacketTransmitProtocolV2 CreateRestartUnit(IEncryptionFactory encryptionFactory, 
			                                                     ISecurityV2Data securityData, DateTime? currentTime)
			{
			    return new DataPacketTransmitProtocolV2(ProtocolV2Command.RestartUnit, encryptionFactory, securityData, currentTime);
			}

			/// <summary>
			/// Unknown has no case in AddBody, so the body stays empty, and Ack is expected by
			/// default.
			/// </summary>
			public static DataPacketTransmitProtocolV2 CreateUnknown(IEncryptionFactory encryptionFactory, DateTime? currentTime)
			{
				DataPacketTransmitProtocolV2 protocol = new(ProtocolV2Command.Unknown, encryptionFactory, null, currentTime);
				return protocol;
			}
	
			/// <summary>
			/// Sent with body mode byte 2 and the SecurityInfoRequest command code, and answered
			/// with Securityinfo.
			/// </summary>
			public static DataPacketTransmitProtocolV2 CreateSecurityInfoRequest(IEncryptionFactory encryptionFactory, DateTime? currentTime = null)
			{
				DataPacketTransmitProtocolV2 protocol = new(ProtocolV2Command.SecurityInfoRequest, encryptionFactory, null, currentTime);
				return protocol;
			}

			/// <summary>
			/// Goes out under the SecurityInfoRequest command code (see GetCommandAsUShort), so
			/// only the body mode byte 1 tells it apart from a security info request.
			/// </summary>
			public static DataPacketTransmitProtocolV2 CreateStatusRequest(IEncryptionFactory encryptionFactory, DateTime? currentTime = null)
			{
				DataPacketTransmitProtocolV2 protocol = new(ProtocolV2Command.StatusRequest, encryptionFactory, null, currentTime);
				return protocol;
			}

			/// <summary>
			/// currentTime becomes the new device time written by AddSetTimeData. timeCode, if
			/// given, replaces currentTime in the time code field.
			/// </summary>
			public static DataPacketTransmitProtocolV2 CreateSetDateTime(IEncryptionFactory encryptionFactory,
			                                                     ISecurityV2Data securityData, DateTime? currentTime, DateTime? timeCode)
			{
			    return new DataPacketTransmitProtocolV2(ProtocolV2Command.SetDateTime, encryptionFactory, securityData, currentTime, timeCode);
			}

			/// <summary>
			/// replyCommand is the command being acknowledged, written big-endian as the whole
			/// body.
			/// </summary>
			public static DataPacketTransmitProtocolV2 CreateAck(IEncryptionFactory encryptionFactory, DateTime? currentTime, ProtocolV2Command replyCommand)
			{
				DataPacketTransmitProtocolV2 protocol = new DataPacketTransmitProtocolV2(ProtocolV2Command.Ack, encryptionFactory, null, currentTime, null, replyCommand);
				return protocol;
			}

			/// <summary>
			/// The body is the reply command followed by one error code byte.
			/// </summary>
			public static DataPacketTransmitProtocolV2 CreateNack(IEncryptionFactory encryptionFactory, 
			                                              DateTime? currentTime, DateTime? timeCode, ProtocolV2Command replyCommand, 
			                                              NackErrorCodesV2 errorCode)
			{
				DataPacketTransmitProtocolV2 protocol = new DataPacketTransmitProtocolV2(ProtocolV2Command.Nack, encryptionFactory, securityData: null, currentTime,
																						 timeCode, replyCommand, errorCode);
				return protocol;
			}
	
			/// <summary>
			/// userData goes in as the pre-encrypted part and is appended after the change key and
			/// time code.
			/// </summary>
			public static IDataPacketTransmit CreateInstallSoftwarePacket(IEnumerable<byte> userData, IEncryptionFactory encryptionFactory)
			{
				DataPacketTransmitProtocolV2 packet = new(ProtocolV2Command.SoftwareInstall, encryptionFactory, null, userData);
				return packet;
			}

			/// <summary>
			/// data is placed unencrypted at the start of the body. ExpectedResponse is None, and
			/// the initializer turns off the delay on no response on the TransmitData made by the
			/// constructor.
			/// </summary>
			public static IDataPacketTransmit CreateSoftwareUpdate(IEncryptionFactory encryptionFactory, IEnumerable<byte> data)
			{
				DataPacketTransmitProtocolV2 packet = new(ProtocolV2Command.SoftwareUpdate, encryptionFactory, data, null)
				{
				    TransmitData =
				    {
				        RequiresDelayOnNoResponse = false
				    }
				};
				return packet;
			}
			
        /// <summary>
        /// securityV2Data.AccessCode must be set, because the body appends its AccessKey and ID.
        /// </summary>
        public static IDataPacketTransmitProtocolV2 CreateSetAccessKey(IEncryptionFactory encryptionFactory, 
			                                                     ISecurityV2Data securityV2Data, DateTime currentTime,
			                                                     DateTime? timeCode)
			{
			    DataPacketTransmitProtocolV2 packet = new(ProtocolV2Command.SetAccessKey, encryptionFactory, securityV2Data, currentTime, timeCode);
			    return packet;
			}

			/// <summary>
			/// securityV2Data.EncryptionKey must be set, because the body appends its encryption
			/// key, checksum key and ID.
			/// </summary>
			public static IDataPacketTransmitProtocolV2 CreateSetEncryptionKey(IEncryptionFactory encryptionFactory, 
			                                                                   ISecurityV2Data securityV2Data, 
			                                                                   DateTime currentTime, DateTime? timeCode)
			{
			    DataPacketTransmitProtocolV2 packet = new(ProtocolV2Command.SetEncryptionString, encryptionFactory, securityV2Data, currentTime, timeCode);
			    return packet;
			}
        #endregion
        #region Construction
        /// <summary>
        /// Read only when building SetEncryptionString and SetAccessKey bodies. The data
        /// constructor leaves it null.
        /// </summary>
        private readonly ISecurityV2Data m_SecurityData;
        /// <summary>
        /// Written as the body of Ack and Nack. It is never null after the main constructor.
        /// </summary>
        private readonly ProtocolV2Command m_ReplyCommand;
        /// <summary>
        /// Supplies the new time and daylight saving state for SetDateTime, and the default time
        /// code.
        /// </summary>
        private DateTime m_CurrentTime;
        /// <summary>
        /// Written twice in a mode 1 address, as receiver and as sender net ID.
        /// </summary>
        private ushort m_NetID;
		/// <summary>
		/// Counted in GetUnencryptedDataLength, so it shifts where the encrypted part of Data
		/// begins.
		/// </summary>
		private readonly IEnumerable<byte> m_UnencryptedData;
		private readonly IEnumerable<byte> m_EncryptedUserData;
	    /// <summary>
	    /// Null until first needed. Then the TimeController property creates a default one.
	    /// </summary>
	    private ITimeController m_TimeController;


        /// <summary>
        /// ProtocolV2Command is a reference type here, so the defaults for command-like arguments
        /// arrive as null.
        /// </summary>
        public DataPacketTransmitProtocolV2(ProtocolV2Command command,
                                            IEncryptionFactory encryptionFactory,
                                            ISecurityV2Data securityData = default,
                                            DateTime? now = default,
                                            DateTime? timeCode = default,
                                            ProtocolV2Command replyCommand = default,
                                            NackErrorCodesV2 errorCode = NackErrorCodesV2.Undefined,
                                            ITimeController timeController = default)
            : this(encryptionFactory)
        {
	        Command = command;
            m_TimeController = timeController;
            // Must be set before Init, because SetChangeKey reads the generator. Without one,
            // ChangeKeyBytes stays null and AddChangeKey has nothing to append.
            ChangeKeyGenerator = encryptionFactory.GetChangeKeyGenerator();

            m_SecurityData = securityData;
            // A null reply command becomes None, so Ack and Nack bodies always have a value to
            // cast and write.
            if (replyCommand == null)
            {
                replyCommand = ProtocolV2Command.None;
            }

            m_ReplyCommand = replyCommand;
            ErrorCode = errorCode;

	        // Init runs before FillData because the body copies ChangeKeyBytes and TimeCode.
	        // FillData runs last so that Data reflects every field set above.
	        Init(now, timeCode);
            SetExpectedResponse_exe();
            FillData();
        }

		/// <summary>
		/// Used for software packets. The two byte sequences are held by reference and copied into
		/// Data by FillData. This constructor leaves security data and reply command unset.
		/// </summary>
		public DataPacketTransmitProtocolV2(ProtocolV2Command command,
                                             IEncryptionFactory encryptionFactory,
                                             IEnumerable<byte> unencryptedData,
											 IEnumerable<byte> encryptedData,
                                             DateTime? now = default)
			: this(encryptionFactory)
        {
			m_UnencryptedData = unencryptedData;
			m_EncryptedUserData = encryptedData;
			Command = command;
			ChangeKeyGenerator = encryptionFactory.GetChangeKeyGenerator();
			Init(now);
			SetExpectedResponse_exe();
			FillData();
		}
	    
		/// <summary>
		/// Base constructor for the others. TransmitData is created first because EncryptionKeys
		/// and Data are stored on it.
		/// </summary>
		public DataPacketTransmitProtocolV2(IEncryptionFactory encryptionFactory)
        {
            TransmitData = new DataPacketTransmitCVxxV2();
            // An empty checksum list marks the checksum as not yet computed (see GetChecksum).
            m_Checksum = new List<byte>();
	        
		    // The keys current at construction are kept, so later key changes in the factory do
		    // not alter this packet's checksum.
		    EncryptionKeys = encryptionFactory.GetCurrentEncryptionKeys();
            EncryptionFactory = encryptionFactory;
        }

		/// <summary>
		/// Used by Clone. The body bytes come from source.Data, not from rebuilding the body, so
		/// the unencrypted data is copied only so that length offsets stay the same.
		/// </summary>
		private DataPacketTransmitProtocolV2(DataPacketTransmitProtocolV2 source)
			: this(source.EncryptionFactory)
		{
			m_UnencryptedData = source.m_UnencryptedData;
			CopyProperties(source);
		}
        #endregion
		#region Variables Accessors
	    public IEncryptionFactory EncryptionFactory { get; private set; }

			public ProtocolV2Command ExpectedResponse { get; set; }

			public byte[] TimeCode { get; private set; }
	
			/// <summary>
			/// The net ID is part of the checksummed header, so setting it empties the cached
			/// checksum and the next GetChecksum recomputes it.
			/// </summary>
			public ushort NetID
			{
			    get => m_NetID;
			    set
			    {
			        m_NetID = value;
			        m_Checksum.Clear();
			    }
			}
	
			public List<byte> ChangeKeyBytes { get; private set; }
	
			/// <summary>
			/// Exact match only. Subclasses can widen this.
			/// </summary>
			public virtual bool IsExpectedResponse(ProtocolV2Command response)
			{
				return ExpectedResponse == response;
			}

	        /// <summary>
	        /// Get returns the body bytes after the unencrypted prefix plus the 8-byte checksum.
	        /// Set expects the same layout back, with its last 8 bytes taken as the new checksum.
	        /// </summary>
	        public List<byte> EncryptedData
	        {
		        get => GetEncryptedData();
	            set => SetEncryptedData(value);
	        }
	        
	        public NackErrorCodesV2 ErrorCode { get; private set; }

	        /// <summary>
	        /// The change key read back from Data, not from ChangeKeyBytes.
	        /// </summary>
	        public List<byte> ChangeKey => GetChangeKeyFromData();

	        public IChangeKeyGenerator ChangeKeyGenerator { get; set; }

	        public DataPacketTransmitCVxxV2 TransmitData { get; set; }
		#endregion
		#region Private methods
	    /// <summary>
	    /// Created lazily so callers that always pass a time never need a default controller.
	    /// </summary>
	    private ITimeController TimeController
	    {
		    get
		    {
			    if (m_TimeController == null)
			    {
				    m_TimeController = new TimeController();
			    }

			    return m_TimeController;
		    }
	    }

	    /// <summary>
	    /// The last 8 bytes of the input become the checksum and the rest replaces the body tail.
	    /// For 40 bytes, 32 go to the body and 8 to the checksum.
	    /// </summary>
	    private void SetEncryptedData(List<byte> encryptedData)
	    {
		    SetEncryptedBody(GetEncryptedBody(encryptedData));
		    SetEncryptedChecksum(GetEncryptedChecksum(encryptedData));
	    }

	    private void SetEncryptedChecksum(List<byte> encryptedChecksum)
	    {
		    // The cache is overwritten, so GetChecksum returns these bytes rather than hashing
		    // Data again.
		    m_Checksum = encryptedChecksum.ToList();
	    }

	    /// <summary>
	    /// Keeps the first dataPosition bytes of Data (unencrypted data, mode byte, change key) and
	    /// replaces everything after them. The new tail may differ in length.
	    /// </summary>
	    public void SetEncryptedBody(List<byte> encryptedBody)
	    {
		    // Header length is subtracted because GetUnencryptedDataLength counts the header but
		    // Data does not contain it. With a mode byte, an 8-byte change key and no unencrypted
		    // data, dataPosition is 9.
		    int dataPosition = GetUnencryptedDataLength() - GetHeaderLength();
		    int deleteLength = Data.Count - dataPosition;
		    Data.RemoveRange(dataPosition, deleteLength);
		    Data.AddRange(encryptedBody);
	    }

	    /// <summary>
	    /// Needs at least 8 bytes, or GetRange throws.
	    /// </summary>
	    private List<byte> GetEncryptedBody(List<byte> encryptedData)
	    {
		    return encryptedData.GetRange(0, encryptedData.Count - 8);
	    }

	    private List<byte> GetEncryptedChecksum(List<byte> encryptedData)
	    {
		    return encryptedData.GetRange(encryptedData.Count-8,8);
	    }

	    /// <summary>
	    /// Mirrors SetEncryptedBody. Calling GetChecksum here computes and caches the checksum over
	    /// the current Data if none is cached yet.
	    /// </summary>
	    private List<byte> GetEncryptedData()
	    {
		    int dataPosition = GetUnencryptedDataLength() - GetHeaderLength();
		    int getLength = Data.Count - dataPosition;
		    List<byte> data = Data.GetRange(dataPosition, getLength);
		    data.AddRange(GetChecksum());
		    return data;
	    }

	    /// <summary>
	    /// Builds a scratch header only to measure it. That is 8 bytes in address mode 0 and 16 in
	    /// mode 1, whatever Data holds.
	    /// </summary>
	    private int GetHeaderLength()
	    {
		    List<byte> list = new List<byte>();
		    AddHeader(list);
		    return list.Count;
	    }
        #endregion
        #region IDataPacketTraget

        /// <summary>
        /// The wire form is header, then the body appended by TransmitData.AddData, then the
        /// checksum when encryptable. The length field written in the header already counts those 8
        /// checksum bytes.
        /// </summary>
        public virtual IEnumerable<byte> ToEnumerable()
			{
				List<byte> result = new List<byte>();

				AddHeader(result);
				TransmitData.AddData(result);

				if (this.IsEncryptable())
				{
				    AddChecksum(result);
				}

				return result;
			}

			public ushort RetryDelay
	        {
	            get => TransmitData.RetryDelay;
	            set => TransmitData.RetryDelay = value;
	        }

			public byte RetriesBeforeOffline
	        {
	            get => TransmitData.RetriesBeforeOffline;
	            set => TransmitData.RetriesBeforeOffline = value;
	        }

			public IDataPacketTransmit Packet
	        {
	            get => TransmitData.Packet;
	            set => TransmitData.Packet = value;
	        }

			public IEncryptionKeys EncryptionKeys
	        {
	            get => TransmitData.EncryptionKeys;
	            private set => TransmitData.EncryptionKeys = value;
	        }

			/// <summary>
			/// A nested Packet decides by itself when present, replacing this packet's own
			/// ExpectedResponse.
			/// </summary>
			public virtual bool HasExpectedResponse()
			{
				bool result = ExpectedResponse != ProtocolV2Command.None;

				if (Packet != null)
				    result = Packet.HasExpectedResponse();
				return result;
			}

			public bool AcceptNoResponse()
			{
				return !HasExpectedResponse();
			}

			public bool RequiresDelayOnNoResponse => TransmitData.RequiresDelayOnNoResponse;

			#endregion
	        #region IDataPacket
	        /// <summary>
	        /// Counts the header plus every field that sits before the encrypted part. It is
	        /// rebuilt from the fields, not measured in Data, so it stays valid after Data's tail
	        /// is replaced.
	        /// </summary>
	        public override int GetUnencryptedDataLength()
			{
				List<byte> data = new List<byte>();

				AddHeader(data);
				AddUnencryptedData(data);
				AddEncryptionMode(data);
				AddChangeKey(data);
				
				return data.Count;
			}

			/// <summary>
			/// Copies the body into a new list but shares Packet and the change key generator with
			/// the original.
			/// </summary>
			public DataPacketTransmitProtocolV2 Clone()
			{
				return new DataPacketTransmitProtocolV2(this);
			}

			public override List<byte> Data
	        {
	            get => TransmitData.Data;
	            set => TransmitData.Data = value;
	        }

			public ushort ReceiverUnitID
	        {
	            get => TransmitData.ReceiverUnitID;
	            set => TransmitData.ReceiverUnitID = value;
	        }

	        #endregion
			#region Overrides of DataPacketProtocolV2
			/// <summary>
			/// The mode is appended only when the keys are the concrete EncryptionKeysV2 type.
			/// </summary>
			public override string ToString()
			{
				var str = $"{base.ToString()}, ExpectedResponse: '{ExpectedResponse}'";
				if (this.IsEncryptable() &&
				    EncryptionKeys is EncryptionKeysV2 keys)
				{
				    str += $", Encryption mode: '{keys.Mode}' ";
				}

				return str;
			}

			public override bool IsRelayCommand()
			{
				return false;
			}

			#endregion
			#region Init
	        /// <summary>
	        /// Draws a new change key from the generator on every call, including the call made
	        /// while cloning.
	        /// </summary>
	        public void Init(DateTime? now, DateTime? timeCode = null)
			{
				SetChangeKey();
				InitTime(now, timeCode);
			} 

			/// <summary>
			/// An explicit timeCode wins. Otherwise the time code is the packet's current time, so
			/// both fields agree.
			/// </summary>
			private void InitTime(DateTime? now, DateTime? timeCode)
			{
				SetCurrentTime(now);

				if (timeCode.HasValue)
				{
					TimeCode = timeCode.Value.TimeToSecondsSince1970().ToArray();
				    return;
				}
				TimeCode = m_CurrentTime.TimeToSecondsSince1970().ToArray();
			}

	        /// <summary>
	        /// Builds the body into a new list before assigning it, so the old Data stays in place
	        /// until the new body is complete.
	        /// </summary>
	        public void FillData()
			{
				var data = new List<byte>();
				AddBody(data);

			    // Only a packet that is both IDataPacketControlUnit and IDataPacketTransmit
			    // survives the reassignment below. Any other Packet value becomes null, and a
			    // control unit also supplies ReceiverUnitID.
			    IDataPacketControlUnit cuRes = TransmitData.Packet as IDataPacketControlUnit;
			    if (cuRes != null)
			    {
			        TransmitData.ReceiverUnitID = cuRes.ReceiverUnitID;
			    }

				Data = data;
				TransmitData.Packet = cuRes as IDataPacketTransmit;
			}

			/// <summary>
			/// The virtual entry point. Constructors call the private version directly, so an
			/// override does not run during construction.
			/// </summary>
			public virtual void SetExpectedResponse()
			{
				SetExpectedResponse_exe();
			}

			/// <summary>
			/// Ack is the fallback. Listed commands override it, and SoftwareUpdate expects no
			/// reply, which makes AcceptNoResponse true.
			/// </summary>
			private void SetExpectedResponse_exe()
			{
				ExpectedResponse = ProtocolV2Command.Ack;

				switch ((ProtocolV2CommandEnum)Command)
				{
					case ProtocolV2CommandEnum.EchoRequest:
						ExpectedResponse = ProtocolV2Command.EchoResponse;
						break;
					case ProtocolV2CommandEnum.StatusRequest:
						ExpectedResponse = ProtocolV2Command.StatusResponse;
						break;
					case ProtocolV2CommandEnum.SecurityInfoRequest:
						ExpectedResponse = ProtocolV2Command.Securityinfo;
						break;
				    case ProtocolV2CommandEnum.SoftwareUpdate:
				        ExpectedResponse = ProtocolV2Command.None;
				        break;
				    case ProtocolV2CommandEnum.SoftwareInstall:
				        ExpectedResponse = ProtocolV2Command.Ack;
				        break;
				}
			}

			/// <summary>
			/// A missing time comes from the TimeController, which is created on first use if none
			/// was injected.
			/// </summary>
			private void SetCurrentTime(DateTime? now)
			{
				if (!now.HasValue)
				{
				    now = TimeController.GetCurrentTime();
				}
				
				m_CurrentTime = now.Value;
			}

			/// <summary>
			/// The three set commands share the prefix of mode byte, change key and time code, then
			/// differ in payload.
			/// </summary>
			private void FillBodySetDateTime(List<byte> data)
			{
				AddEncryptionMode(data);
				AddChangeKey(data);
				AddTimeCode(data);
				AddSetTimeData(data);
			}
	
			private void FillBodySetEncryptionString(List<byte> data)
			{
				AddEncryptionMode(data);
				AddChangeKey(data);
				AddTimeCode(data);
				AddSetEncryptionString(data);
			}

			private void FillBodySetAccessKey(List<byte> data)
			{
				AddEncryptionMode(data);
				AddChangeKey(data);
				AddTimeCode(data);
				AddSetAccessCode(data);
			}

	        /// <summary>
	        /// Same prefix without a mode byte, followed by the serialized nested Packet if one is
	        /// set.
	        /// </summary>
	        public void FillBodyRelayString(List<byte> data)
	        {
	            AddChangeKey(data);
	            AddTimeCode(data);
	            AddRelayString(data);
	        }

			/// <summary>
			/// Mode 1 here and mode 2 in FillBodySecurityInfo. Both go out under the same command
			/// code.
			/// </summary>
			private void FillBodyStatusRequest(List<byte> data)
			{
				AddStatusRequestMode(data, 1);
			}

			private void FillBodySecurityInfo(List<byte> data)
			{
				AddStatusRequestMode(data, 2);
			}

			/// <summary>
			/// Unencrypted data comes first, so GetUnencryptedDataLength places the encrypted part
			/// after it and the change key.
			/// </summary>
			private void FillBodySoftwareUpdate(List<byte> data)
			{
				AddUnencryptedData(data);
				AddChangeKey(data);
				AddTimeCode(data);
			}

			private void FillBodySoftwareInstall(List<byte> data)
			{
				AddChangeKey(data);
				AddTimeCode(data);
				AddEncryptedUserData(data);
			}

			private void FillBodyRestartUnit(List<byte> data)
			{
				AddChangeKey(data);
				AddTimeCode(data);
			}

			private void FillBodyAck(List<byte> data)
			{
				AddReplyCommand(data);
			}

			private void FillBodyNack(List<byte> data)
			{
				AddReplyCommand(data);
				AddErrorCode(data);
			}

			/// <summary>
			/// Inserting at index 0 in reverse order puts F3 then F5 at the front, even when data
			/// already holds bytes.
			/// </summary>
			private void AddSync(List<byte> data)
			{
				data.Insert(0, 0xF5);
				data.Insert(0, 0xF3);
			}

        public void AddHeader(List<byte> data)
			{
				AddSync(data);
				AddHeaderWithoutSync(data);
			}

			/// <summary>
			/// Also used for the checksum input, which covers the header from address type onward,
			/// not the sync bytes.
			/// </summary>
			private void AddHeaderWithoutSync(List<byte> data)
			{
				AddAddressInfo(data);
			    AddCommand(data);
			    AddLength(data);
			}
			#endregion
			#region AddHeader Methods
			private void AddAddressInfo(List<byte> data)
			{
				AddAddressType(data);
				AddAddressLength(data);
				AddAddress(data);
			}

			/// <summary>
			/// Mode 0 writes no address bytes. Mode 1 writes receiver net ID, receiver unit ID,
			/// sender net ID and the fixed sender unit ID, 8 bytes in total, matching
			/// AddAddressLength.
			/// </summary>
			private void AddAddress(List<byte> data)
			{
				if (UsesAddressMode1())
				{
					AddReceiverAddress(data);
					AddSenderAddress(data);
				}
			}

			private void AddSenderAddress(List<byte> data)
			{
				AddSenderNetID(data);
				AddSenderUnitID(data);
			}

			/// <summary>
			/// The sender unit ID is the fixed pair FF F1.
			/// </summary>
			private static void AddSenderUnitID(List<byte> data)
			{
				data.Add(0xFF);
				data.Add(0xF1);
			}

			private void AddSenderNetID(List<byte> data)
			{
				data.AddRange(NetID.ToBigEndian());
			}

			private void AddReceiverAddress(List<byte> data)
			{
				AddReceiverNetID(data);
				AddReceiverUnitID(data);
			}

			private void AddReceiverUnitID(List<byte> data)
			{
				data.AddRange(TransmitData.ReceiverUnitID.ToBigEndian());
			}

			private void AddReceiverNetID(List<byte> data)
			{
				data.AddRange(NetID.ToBigEndian());
			}

			/// <summary>
			/// Writes 0 or 8 to match the byte count AddAddress produces for each mode.
			/// </summary>
			private void AddAddressLength(List<byte> data)
			{
				if (UsesAddressMode0())
				{
					data.Add(0X00);
				    return;
				}
				data.Add(0X08);
			}

			private void AddAddressType(List<byte> data)
			{
				data.Add((byte)GetAddressType());
			}

			/// <summary>
			/// The enum value is written as the address type byte: 0 for Mode0 and 1 for Mode1.
			/// </summary>
			private UsesAddressMode GetAddressType()
			{
				UsesAddressMode result = UsesAddressMode.Mode0;
				if (UsesAddressMode1())
				    result = UsesAddressMode.Mode1;
				return result;
			}

			private bool UsesAddressMode1()
			{
				return !UsesAddressMode0();
			}

			/// <summary>
			/// The seven listed commands omit the address. Every other command, including Ack, Nack
			/// and RestartUnit, gets the full 8-byte address.
			/// </summary>
			private bool UsesAddressMode0()
			{
				List<ProtocolV2Command> mode0CommandList = new List<ProtocolV2Command>()
				                                           {
				                                               ProtocolV2Command.SetEncryptionString,
                                                               ProtocolV2Command.SetAccessKey,
                                                               ProtocolV2Command.StatusRequest,
                                                               ProtocolV2Command.SecurityInfoRequest,
				                                               ProtocolV2Command.SetDateTime,
				                                               ProtocolV2Command.SoftwareUpdate,
				                                               ProtocolV2Command.SoftwareInstall
				                                           };
				return mode0CommandList.Contains(Command);
			}

			private enum UsesAddressMode
			{
			    Mode0,
			    Mode1
			}

			private void AddCommand(List<byte> data)
			{
				data.AddRange(GetCommandAsUShort().ToBigEndian());
			}

			/// <summary>
			/// StatusRequest shares the SecurityInfoRequest code on the wire, and the two are told
			/// apart by the body mode byte.
			/// </summary>
			private ushort GetCommandAsUShort()
			{
				if (Command == ProtocolV2Command.StatusRequest)
				    return (ushort)ProtocolV2Command.SecurityInfoRequest;
				return (ushort)Command;
			}

			/// <summary>
			/// Uses the current Data count. For an encryptable packet with a 20-byte body, the
			/// field is 28. It must be read after Data is final, or the header and body disagree.
			/// </summary>
			private void AddLength(List<byte> data)
			{
				ushort length;

				if (this.IsEncryptable())
				    length = (ushort)(Data.Count + 8);
				else
				    length = (ushort)Data.Count;

				data.AddRange(length.ToBigEndian());
			}

	        #endregion
	        #region AddBody Methods

	        /// <summary>
	        /// Commands without a case, such as Unknown, leave the body empty.
	        /// </summary>
	        public virtual void AddBody(List<byte> data)
			{
				switch ((ProtocolV2CommandEnum)Command)
				{
					case ProtocolV2CommandEnum.SetEncryptionString:
						FillBodySetEncryptionString(data);
						break;
					case ProtocolV2CommandEnum.SetAccessKey:
						FillBodySetAccessKey(data);
						break;
					case ProtocolV2CommandEnum.SetDateTime:
						FillBodySetDateTime(data);
						break;
					case ProtocolV2CommandEnum.StatusRequest:
						FillBodyStatusRequest(data);
						break;
					case ProtocolV2CommandEnum.SecurityInfoRequest:
						FillBodySecurityInfo(data);
						break;
				    case ProtocolV2CommandEnum.SoftwareUpdate:
				        FillBodySoftwareUpdate(data);
				        break;
					case ProtocolV2CommandEnum.SoftwareInstall:
						FillBodySoftwareInstall(data);
					    break;
				    case ProtocolV2CommandEnum.RestartUnit:
				        FillBodyRestartUnit(data);
				        break;
				    case ProtocolV2CommandEnum.Ack:
				        FillBodyAck(data);
				        break;
				    case ProtocolV2CommandEnum.Nack:
					    FillBodyNack(data);
					    break;
				}
			}

			/// <summary>
			/// The mode byte is written only when the packet uses an encryption mode and the keys
			/// are V2. Otherwise only a trace warning is recorded and the byte is left out.
			/// </summary>
			private void AddEncryptionMode(List<byte> data)
			{
				if (this.UsesEncryptionMode())
				{
					if (EncryptionKeys is IEncryptionKeysV2 encryptionKeys)
						data.Add((byte)encryptionKeys.Mode);
                    else
                        SyvotoTrace.Tracer.TraceWarningWithMethodInfo("EncryptionKeys is null ");
                }
			}

			/// <summary>
			/// Needs ChangeKeyBytes set by SetChangeKey. A null list cannot be appended.
			/// </summary>
			private void AddChangeKey(List<byte> data)
			{
				data.AddRange(ChangeKeyBytes);
			}

			/// <summary>
			/// A stored time code is used only at exactly 4 bytes. Otherwise the wall clock at
			/// build time is written instead.
			/// </summary>
			private void AddTimeCode(List<byte> data)
			{
				if (TimeCode != null && TimeCode.Length == 4)
				    data.AddRange(TimeCode);
				else
				    data.AddRange(DateTime.Now.TimeToSecondsSince1970());
			}

			/// <summary>
			/// Payload order is daylight saving mode byte, new time, then daylight saving start and
			/// end.
			/// </summary>
			private void AddSetTimeData(List<byte> data)
			{
				TimeZoneCalculator timezone = TimeZoneCalculator.CreateLocalTimeZone(m_CurrentTime);

				AddSummerTimeMode(timezone, data);
				AddNewTime(data);
				AddSummertimeStartAndEnd(timezone, data);
			}

            private void AddUnencryptedData(List<byte> data)
            {
	            if (m_UnencryptedData != null)
	            {
		            data.AddRange(m_UnencryptedData);
	            }
            }

            private void AddEncryptedUserData(List<byte> data)
            {
	            if (m_EncryptedUserData != null)
	            {
		            data.AddRange(m_EncryptedUserData);
	            }
            }

            /// <summary>
            /// 0 means the zone has no daylight saving, 1 means daylight saving exists but the
            /// current time is outside it, and 2 means inside it.
            /// </summary>
            private void AddSummerTimeMode(TimeZoneCalculator timezone, List<byte> data)
			{
				if (timezone.SupportsDaylightSavingTime)
				{
					if (m_CurrentTime.IsDaylightSavingTime())
					{
					    data.Add(0x2);
					    return;
					}
				    data.Add(0x1);
				    return;
				}
				data.Add(0x0);
			}

			private void AddNewTime(List<byte> data)
			{
				data.AddRange(m_CurrentTime.TimeToSecondsSince1970());
			}

			/// <summary>
			/// Zones without daylight saving still send both fields, using fixed times one hour
			/// apart, so the payload length does not change.
			/// </summary>
			private void AddSummertimeStartAndEnd(TimeZoneCalculator timeZone, List<byte> data)
			{
				DateTime startingPoint;
				DateTime endingPoint;

				if (timeZone.SupportsDaylightSavingTime)
				{
				    startingPoint = timeZone.DstStartTime;
				    endingPoint = timeZone.DstEndTime;
				}
				else
				{
				    startingPoint = new DateTime(2000, 1, 1, 2, 0, 0);
				    endingPoint = new DateTime(2000, 1, 1, 3, 0, 0);
				}

				data.AddRange(startingPoint.TimeToSecondsSince1970());
				data.AddRange(endingPoint.TimeToSecondsSince1970());
			}

			private void AddRelayString(List<byte> data)
			{
			    if (Packet != null)
			    {
			        data.AddRange(Packet.ToEnumerable());
			    }
			}

			/// <summary>
			/// Two bytes, big-endian, of the acknowledged command.
			/// </summary>
			private void AddReplyCommand(List<byte> data)
			{
				data.AddRange(((ushort)m_ReplyCommand).ToBigEndian());
			}

			private void AddErrorCode(List<byte> data)
			{
				data.Add((byte)ErrorCode);
			}

			private void AddStatusRequestMode(List<byte> data, byte mode)
			{
				data.Add(mode);
			}

			/// <summary>
			/// New encryption key, then checksum key, then key ID, all taken from
			/// m_SecurityData.EncryptionKey.
			/// </summary>
			private void AddSetEncryptionString(List<byte> data)
			{
				AddNewEncryptionKey(data);
				AddNewChecksumKey(data);
				AddNewEncryptionKeyID(data);
			}

			private void AddNewEncryptionKeyID(List<byte> data)
			{
				data.AddRange(m_SecurityData.EncryptionKey.ID);
			}

			private void AddNewChecksumKey(List<byte> data)
			{
				data.AddRange(m_SecurityData.EncryptionKey.KeyForChecksum);
			}

			private void AddNewEncryptionKey(List<byte> data)
			{
				data.AddRange(m_SecurityData.EncryptionKey.KeyForEncryption);
			}

			/// <summary>
			/// New access key followed by its ID.
			/// </summary>
			private void AddSetAccessCode(List<byte> data)
			{
				AddNewAccessKey(data);
				AddNewAccessKeyID(data);
			}

			private void AddNewAccessKey(List<byte> data)
			{
				data.AddRange(m_SecurityData.AccessCode.AccessKey);
			}

			private void AddNewAccessKeyID(List<byte> data)
			{
				data.AddRange(m_SecurityData.AccessCode.ID);
			}
			#endregion
			#region Checksum methods
        public void AddChecksum(List<byte> data)
			{
				data.AddRange(GetChecksum());
			}

			/// <summary>
			/// Computed once and then cached. Only the NetID setter empties the cache, so other
			/// later changes to Data or the header keep the old checksum.
			/// </summary>
			protected List<byte> GetChecksum()
			{
				if (m_Checksum.Count == 0)
				    CalcChecksum();
				return m_Checksum;
			}

			/// <summary>
			/// Appends to m_Checksum, so it relies on GetChecksum calling it only while the list is
			/// empty.
			/// </summary>
			private void CalcChecksum()
			{
				// When every byte of the checksum key is zero, 8 zero bytes are appended instead
				// of a hash.
				if (SkipEncryption())
				    m_Checksum.AddRange(new byte[8]);
				else
				{
					// SipHash keyed with the packet's checksum key over the header without sync
					// plus Data. The hash bytes become the checksum.
					using (var encryptor = new SipHash(EncryptionKeys.KeyForChecksum))
					{
					    List<byte> data = GetDataForChecksum();
					    byte[] hash = encryptor.ComputeHash(data.ToArray());
					    m_Checksum.AddRange(hash);
					}
				}
			}

			private bool SkipEncryption()
			{
				foreach (byte val in EncryptionKeys.KeyForChecksum)
				{
				    if (val != 0)
				        return false;
				}
				return true;
			}

			private List<byte> GetDataForChecksum()
			{
				List<byte> result = new List<byte>();
				AddHeaderWithoutSync(result);
				result.AddRange(Data);
				return result;
			}
			#endregion
			#region Helpers
        /// <summary>
        /// Big-endian bytes of the next generator value. Each call advances the generator.
        /// </summary>
        private void SetChangeKey()
			{
				if (ChangeKeyGenerator is not null)
				{
					ChangeKeyBytes = new List<byte>(ChangeKeyGenerator.NextChangeKeyInstance().ToBigEndian());
				}
			}

			protected List<byte> GetData()
	        {
	            return TransmitData.Data;
	        }

	        protected void SetData(List<byte> value)
	        {
	            TransmitData.Data = value;
	        }

			/// <summary>
			/// Assumes an 8-byte change key at the start of the body, after the mode byte when one
			/// is present.
			/// </summary>
			private List<byte> GetChangeKeyFromData()
			{
				if (!this.IsEncryptable())
				    return new List<byte>();
				if (this.UsesEncryptionMode())
				    return Data.GetRange(1, 8);
				return Data.GetRange(0, 8);
			}
			#endregion
			#region Clone method

			/// <summary>
			/// Init draws a change key and resets the current time to now. The source's change key
			/// and time code then overwrite those values, so the clone sends the same key and time
			/// code as the source.
			/// </summary>
			private void CopyProperties(DataPacketTransmitProtocolV2 source)
			{
			    ChangeKeyGenerator = source.ChangeKeyGenerator;
                m_CurrentTime = source.m_CurrentTime;
				Init(DateTime.Now);
				Command = source.Command;
				ExpectedResponse = source.ExpectedResponse;
				TimeCode = source.TimeCode;
				NetID = source.NetID;
				// Copied after NetID is assigned, because the NetID setter empties the checksum
				// cache.
				m_Checksum = source.m_Checksum.ToList();
				if (source.ChangeKeyBytes != null)
				    ChangeKeyBytes = source.ChangeKeyBytes.ToList();
				ErrorCode = source.ErrorCode;
				// A new list, so later edits to the clone's body do not touch the source.
				TransmitData.Data = source.Data?.ToList();
				ReceiverUnitID = source.ReceiverUnitID;
				Packet = source.Packet;
				RetryDelay = source.RetryDelay;
				RetriesBeforeOffline = source.RetriesBeforeOffline;
				TransmitData.RequiresDelayOnNoResponse = source.RequiresDelayOnNoResponse;
			}
	        #endregion

	    /// <summary>
	    /// Appends the body via TransmitData, the same step ToEnumerable uses between header and
	    /// checksum.
	    /// </summary>
	    public void AddData(List<byte> result)
	    {
		    TransmitData.AddData(result);
	    }
	}
}
