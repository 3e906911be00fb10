using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Person
{
	/// <summary>
	/// The LiveData representation of a <c>dbPerson</c>. It is used to convey lists of persons - or a single person - between the parts.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public class LDPerson : LDBaseTypeDateInfo, ICloneable
	{
		/// <summary>
		/// The standard constructor for an LDPerson. Sets fields to default values.
		/// </summary>
		public LDPerson()
		{
			Init();
		}

		/// <summary>
		/// Instantiates an LDPerson class and initializes the fields to the values found in the database object.
		/// </summary>
		/// <param name="person">The person record.</param>
		/// <param name="keyList">A list of keys assigned to the person.</param>
		/// <param name="personStamData">Personal master data.</param>
		/// <param name="validityPeriods">A list of validity periods. Each defines an interval in which a person have a specific type of access.</param>
		/// <param name="personGroupMemberships">The groups that the person belongs to.</param>
		/// <param name="directAccessRights">The direct access rights of the person.</param>
		public LDPerson(dbPerson person, IEnumerable<dbNoegle> keyList, LDPersonMasterData personStamData, List<dbGyldighedsPeriode> validityPeriods, IEnumerable<PersonGroupMembership> personGroupMemberships, IEnumerable<dbPersonDirectAccessRight> directAccessRights)
			: base(person)
		{
			Init();

			if (person != null)
			{
				Guid = person.Guid;

				GyldighedsStyring = person.GyldighedsStyring;
				Note = person.Note;
				ProgramCreator = person.ProgramCreator;
				OperatorCreator = person.OperatorCreator;
				IdCardOid = person.Kortdesign_OID;
				PINCodeLong = person.PINKode;
				// A PIN of 0 is never treated as active, whatever the stored flag says.
				PinCodeActive = person.PINKodeAktiv && (PINCodeLong != 0);

				if (keyList != null)
				{
					// ToList is used only when the source is not already a list. The setter copies
					// and sorts again in any case.
					var keyListClone = keyList as IList<dbNoegle> ?? keyList.ToList();
					KeyList = keyListClone; // Intentionally, use setter
				}



				StamData = personStamData;

				ValidityPeriods = validityPeriods;


				// Only take unique groups here
				if (personGroupMemberships != null)
				{
					// Only the first membership per GroupOid is kept. Later duplicates are
					// ignored, not merged.
					PersonGroupMemberships.Clear();
					foreach (var pgm in personGroupMemberships)
					{
						if (!PersonGroupMemberships.ContainsKey(pgm.GroupOid))
						{
							PersonGroupMemberships[pgm.GroupOid] = pgm;
						}
					}
				}


				if (directAccessRights != null)
				{
					DirectAccessRights = directAccessRights.ToList();
				}
				else
				{
					// DirectAccessRights is left null by Init, so it is set here. An instance made
					// with a null person keeps it null.
					DirectAccessRights = new List<dbPersonDirectAccessRight>();
				}
			}
		}

		/// <summary>
		/// Instantiates an LDPerson class and initializes the fields to the values found in the database objects.
		/// </summary>
		/// <param name="person">The person record.</param>
		/// <param name="keyList">A list of keys assigned to the person.</param>
		/// <param name="personStamData">Personal master data records.</param>
		/// <param name="validityPeriods">A list of validity periods. Each defines an interval in which a person have a specific type of access.</param>
		/// <param name="personGroupMembership">The groups that the person belongs to.</param>
		/// <param name="directAccessRights">The direct access rights of the person.</param>
		public LDPerson(dbPerson person, IEnumerable<dbNoegle> keyList, IEnumerable<dbStamdata> personStamData, List<dbGyldighedsPeriode> validityPeriods, IEnumerable<PersonGroupMembership> personGroupMembership, IEnumerable<dbPersonDirectAccessRight> directAccessRights)
			: this(person, keyList, new LDPersonMasterData(personStamData), validityPeriods, personGroupMembership, directAccessRights)
		{
		}

		protected LDPerson(LDPerson orig)
			: base(orig)
		{
			Init();

			if (orig != null)
			{
				GyldighedsStyring = orig.GyldighedsStyring;
				Guid = orig.Guid;
				Note = orig.Note;
				ProgramCreator = orig.ProgramCreator;
				OperatorCreator = orig.OperatorCreator;
				IdCardOid = orig.IdCardOid;

				if (orig.ValidityPeriods != null)
				{
					ValidityPeriods = new List<dbGyldighedsPeriode>(orig.ValidityPeriods);
				}

				// The key copy is re-sorted by the KeyList setter, so the clone does not share the
				// original's list.
				KeyList = new List<dbNoegle>(orig.KeyList);

				PinCodeActive = orig.PinCodeActive;
				PINCodeLong = orig.PINCodeLong;

				if (orig.StamData != null)
				{
					// The master data is copied through its dictionary form so the clone does not
					// share it. The memberships and direct rights below are shallow copies of
					// their collections; the entries themselves are shared.
					StamData = new LDPersonMasterData(orig.StamData);
				}

				if (orig.PersonGroupMemberships != null)
				{
					PersonGroupMemberships = new Dictionary<long, PersonGroupMembership>(orig.PersonGroupMemberships);
				}

				if (orig.DirectAccessRights != null)
				{
					DirectAccessRights = new List<dbPersonDirectAccessRight>(orig.DirectAccessRights);
				}
			}
		}

		/// <summary>
		/// Runs first in every constructor so each collection starts non-null and empty before the
		/// caller's data is applied.
		/// </summary>
		private void Init()
		{
			GyldighedsStyring = ValidityValues.AlwaysValid;
			PinCodeActive = false;
			PINCodeLong = 0;
			StamData = new LDPersonMasterData();
			PersonGroupMemberships = new Dictionary<long, PersonGroupMembership>();
			KeyList = new List<dbNoegle>();
		}

		/// <summary>
		/// First active key Code
		/// </summary>
		/// <value>
		/// The first active key code.
		/// </value>
		public long FirstActiveKeyCode
		{
			get
			{
				var keyCode = 0L;
				// The null check is only here. The other FirstActiveKey* properties assume KeyList
				// is set, which Init and the setter ensure.
				var activeKeyInfo = KeyList?.FirstOrDefault(k => k.Aktiv == true);
				if (activeKeyInfo != null)
				{
					keyCode = activeKeyInfo.NoegleKode;
				}
				return keyCode;
			}
		}

		/// <summary>
		/// First active key text
		/// </summary>
		/// <value>
		/// The first active key text.
		/// </value>
		public string FirstActiveKeyText
		{
			get
			{
				var keyText = string.Empty;
				var firstActiveKey = KeyList.FirstOrDefault(k => k.Aktiv == true);
				if (firstActiveKey != null)
				{
					keyText = firstActiveKey.NoegleTekst;
				}
				return keyText;
			}
		}

		/// <summary>
		/// First active key type
		/// </summary>
		/// <value>
		/// The first active key type.
		/// </value>
		public byte FirstActiveKeyType
		{
			get
			{
				byte type = 0;
                var key = KeyList.FirstOrDefault(k => k.Aktiv == true);
                if (key != null)
                {
	                type = (byte) key.NoegleType;
                }
				return type;
			}
		}

		/// <summary>
		/// First active key data
		/// </summary>
		/// <value>
		/// The first active key data.
		/// </value>
		public string FirstActiveKeyData
		{
			get
			{
				string keyData = string.Empty;
				var firstActiveKey = KeyList.FirstOrDefault(k => k.Aktiv == true);
				if (firstActiveKey != null)
				{
					keyData = firstActiveKey.NoegleData;
				}
				return keyData;
			}
		}

		#region Pin-code management

		/// <summary>
		/// Gets a value indicating whether this pin code is active.
		/// </summary>
		/// <value>
		/// <c>true</c> if pin code is active; otherwise, <c>false</c>.
		/// </value>
		[DataMember]
		public bool PinCodeActive
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the pin code.
		/// </summary>
		/// <value>The pin code.</value>
		[DataMember]
		public int PINCodeLong
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the pin kode object field.
		/// </summary>
		/// <value>The pin kode.</value>
		public ushort PINkode
		{
			get
			{
				// The cast keeps only the low 16 bits, so 70000 reads as 4464.
				return (ushort)PINCodeLong;
			}
			set
			{
				PINCodeLong = value;
			}
		}

		/// <summary>
		/// Gets the effective pin code value.
		/// </summary>
		/// <value>The pin code.</value>
		public ushort EffectivePinCodeValue
		{
			get
			{
				// A PIN that is not active gives 0 here, and that is the value written into key
				// records.
				var pinCode = PinCodeActive ? PINkode : 0;
				return (ushort)pinCode;
			}
		}

		#endregion Pin-code management

		/// <summary>
		/// Gets the key active.
		/// </summary>
		/// <value><c>true</c> if key active; otherwise, <c>false</c>.</value>
		public bool KeyActive
		{
			get
			{
				// A person whose first active key has code 0 counts as having no active key.
				return (FirstActiveKeyCode != 0);
			}
		}

		#region Validity management

		/// <summary>
		/// Gets a value indicating whether access rights should be based on time intervals in which a person can have different access rights.
		/// </summary>
		/// <value>Value indicating whether access rights should be based on time intervals in which a person can have different access rights.</value>
		[DataMember]
		public ValidityValues GyldighedsStyring { get; set; }

		/// <summary>
		/// Gets a list containing the personal masterdata.
		/// </summary>
		/// <value>The personal masterdata list.</value>
		[DataMember]
		public LDPersonMasterData StamData { get; set; }

		/// <summary>
		/// The groups that this person belongs to. Containing name and OID.
		/// </summary>
		[DataMember]
		public Dictionary<long, PersonGroupMembership> PersonGroupMemberships { get; set; }

		public IReadOnlyDictionary<long, string> GetPersonGroupMembershipNames()
		{
			return PersonGroupMemberships.ToDictionary(pgm => pgm.Key, pgm => pgm.Value.GroupName);
		}

		/// <summary>
		/// The direct access rights of this person.
		/// </summary>
		[DataMember]
		public IEnumerable<dbPersonDirectAccessRight> DirectAccessRights { get; set; }

		[DataMember]
		public string Note { get; set; }
		private IEnumerable<dbNoegle> m_KeyList;

		[DataMember]
		public IEnumerable<dbNoegle> KeyList
		{
			get { return m_KeyList; }
			set
			{
				// Every assignment copies the keys and sorts them by NoegleNummer, so KeyList is
				// always in number order. A null value throws here.
				var tmp = value.ToList();
				tmp.Sort(KeyComparer);
				m_KeyList = tmp;
			}
		}

		[DataMember]
		public List<dbGyldighedsPeriode> ValidityPeriods { get; set; }

		[DataMember]
		public ProgramCreator ProgramCreator { get; set; }

		[DataMember]
		public long OperatorCreator { get; set; }

		[DataMember]
		public long IdCardOid { get; set; }

		[DataMember]
		public Guid Guid { get; set; }

		#endregion Validity management

		public override string ToString()
		{
			return $"{base.ToString()} (KeyActive={KeyActive})";
		}

		public object Clone()
		{
			// The Guid, Note, ValidityPeriods, ProgramCreator, OperatorCreator and IdCardOid are
			// copied by the copy constructor; ValidityPeriods is a shallow copy of the list.
			var clone = new LDPerson(this);
			return clone;
		}

		public dbPerson GetdbPerson()
		{
			return new dbPerson(this);
		}


		#region KeyDataCalculations

		public ushort ChecksumForAllActiveKeys(byte timeTableNumber, bool controlPointPinCodeActive)
		{
			// The sum is computed over the same bytes that AddKeyDataForAllActiveKeys produces, so
			// both must take the same arguments. Addition wraps modulo 65536; bytes 0x01, 0x12,
			// 0x34, 0x56, 0x85 sum to 0x0122.
			ushort checkSum = 0;
			List<byte> keyData = new List<byte>();
			ushort numberOfKeys;
			AddKeyDataForAllActiveKeys(timeTableNumber, controlPointPinCodeActive, out numberOfKeys, keyData);

			foreach (byte keyDataByte in keyData)
			{
				checkSum = (ushort)(checkSum + keyDataByte);
			}

			return checkSum;
		}

		/// <summary>
		/// Adds the user data based on the time table.
		/// </summary>
		/// <param name="timeTableNumber">The time table number.</param>
		/// <param name="controlPointPinCodeActive">If set to <c>true</c> the pin-code is included</param>
		/// <param name="numberOfKeys">The number of keys.</param>
		/// <param name="keyData">The key data.</param>
		public void AddKeyDataForAllActiveKeys(byte timeTableNumber, bool controlPointPinCodeActive, out ushort numberOfKeys, List<byte> keyData)
		{
			// numberOfKeys counts records, not bytes. keyData is appended to, not cleared, so a
			// caller passing a filled list gets the new records after its contents.
			numberOfKeys = 0;

			foreach (var key in KeyList)
			{
				// Keys with code 0 are skipped even when active. KeyActive and FirstActiveKeyCode
				// instead look at the first active key whatever its code, so they can report no
				// key while a later active key is still sent.
				if (key.Aktiv && (key.NoegleKode != 0))
				{
					numberOfKeys++;
					AddKeyDataForKeyCode(key.NoegleKode, timeTableNumber, controlPointPinCodeActive, keyData);
				}
			}
		}

		public void AddKeyDataForKeyCode(long keyCode, byte timeTableNumber, bool controlPointPinCodeActive, List<byte> keyData)
		{
			// 31-24	Key type
			// 23-16	Key data #1
			// 15-8		Key data #2
			// 7-0		Key data #3
			var keyType = (byte)((keyCode & 0xff000000L) >> 24);

			if (keyType == 0)
			{
				keyType = 1;
			}

			// Keytype
			keyData.Add(keyType);

			// Key1
			keyData.Add((byte)((keyCode & 0x00ff0000L) >> 16));

			// Key2
			keyData.Add((byte)((keyCode & 0x0000ff00L) >> 8));

			// Key3
			keyData.Add((byte)(keyCode & 0x000000ffL));

			// The high bit is always set on the time table byte, so table 5 is sent as 0x85. A
			// table number above 127 loses nothing but already has that bit set.
			keyData.Add((byte)(timeTableNumber | 0x80));

			// Each key record is 5 bytes without the PIN and 7 bytes with it. The PIN goes high
			// byte first, and it is 0 when the person's PIN is not active.
			if (controlPointPinCodeActive)
			{
				// Send pin code
				keyData.Add((byte)((EffectivePinCodeValue & 0xff00) >> 8));
				keyData.Add((byte)(EffectivePinCodeValue & 0x00ff));
			}
		}

		private int KeyComparer(dbNoegle key1, dbNoegle key2)
		{
			if (ReferenceEquals(key1, key2))
				return 0;

			if (key1 != null && key2 != null)
			{
				// Subtracting the numbers can overflow for values far apart and give the wrong
				// sign.
				return key1.NoegleNummer - key2.NoegleNummer;
			}

			return -1;
		}

		#endregion KeyDataCalculations
	}
}
