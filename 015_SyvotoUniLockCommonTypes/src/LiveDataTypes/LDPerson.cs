using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
	/// <summary>
	/// Represents the basic person class for the client.
	/// </summary>
	[DataContract (Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public class LDPerson : LDBaseTypeDateInfo, ICloneable
	{
		public LDPerson ()
		{
			Init ();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Syvoto.UniLock.Common.Types.LiveDataTypes.LDPerson"/> class.
		/// </summary>
		/// <param name="person">The core person info</param>
		/// <param name="keyList">The key list for the person.</param>
		/// <param name="personStamData">The person's stam-data</param>
		/// <param name="keyValid">Whether the person's key is valid</param>
		/// <param name="validityPeriods">person validity, if any</param>
		/// <param name="groupAccessRights">The persons group access rights</param>
		/// <param name="groupAccessRightsValidityPeriods">The group access rights validity periods (if any)</param>
		/// <param name="directAccessRights">The persons direct access rights</param>
		public LDPerson (dbPerson person, IEnumerable<dbNoegle> keyList, LDPersonMasterData personStamData, bool keyValid, List<dbGyldighedsPeriode> validityPeriods, 
			IEnumerable<dbPersonGruppe> groupAccessRights, List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods,
			IEnumerable<dbPersonDirectAccessRight> directAccessRights) : 
		base (person)
		{
			Init ();

			// With a null person only the defaults from Init apply; DirectAccessRights and
			// GroupAccessRightsValidityPeriods then stay null.
			if (person != null) 
			{
				this.Guid = person.Guid;
				this.GyldighedsStyring = person.GyldighedsStyring;
				Note = person.Note;
				this.ProgramCreator = person.ProgramCreator;
				this.OperatorCreator = person.OperatorCreator;
				this.IdCardOid = person.Kortdesign_OID;
				this.PINCodeLong = person.PINKode;
				// A stored PIN of zero means no PIN was assigned, so the PIN is treated as
				// inactive even when the database flag is set.
				this.PinCodeActive = person.PINKodeAktiv && this.PINCodeLong != 0;

				if (keyList != null)
				{
					// A list passed in is used as is; any other sequence is materialised once
					// before the KeyList setter copies and sorts it.
					var keyListList = keyList as IList<dbNoegle> ?? keyList.ToList();
					KeyList = keyListList;
				}

				this.KeyValid = keyValid;
				this.StamData = personStamData;
				this.ValidityPeriods = validityPeriods;

				if (groupAccessRights != null) 
				{
					// Init already created an empty dictionary; clearing keeps the group set
					// limited to the rights passed in.
					this.PersonGroups.Clear ();

					foreach (var group in groupAccessRights) 
					{
						// The first name seen for a group OID wins; later duplicates are ignored.
						if (!PersonGroups.ContainsKey (group.OID))
						{
							PersonGroups [group.OID] = group.Navn;
						}
					}
				}

				if (directAccessRights != null)
				{
					this.DirectAccessRights = new List<dbPersonDirectAccessRight>(directAccessRights);
				}
				else
				{
					this.DirectAccessRights = new List<dbPersonDirectAccessRight>();
				}
				// Both collections are always non-null after this constructor when person is
				// non-null, so later code can enumerate them without checks.
				this.GroupAccessRightsValidityPeriods = (groupAccessRightsValidityPeriods != null) ? new List<dbGroupAccessRightValidityPeriods>(groupAccessRightsValidityPeriods) : new List<dbGroupAccessRightValidityPeriods>();
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Syvoto.UniLock.Common.Types.LiveDataTypes.LDPerson"/> class.
		/// </summary>
		/// <param name="person">The core person info</param>
		/// <param name="keyList">The key list for the person.</param>
		/// <param name="personStamData">The person's stam-data</param>
		/// <param name="keyValid">Whether the person's key is valid</param>
		/// <param name="validityPeriods">person validity, if any</param>
		/// <param name="groupAccessRights">The persons group access rights</param>
		/// <param name="groupAccessRightsValidityPeriods">The group access rights validity periods (if any)</param>
		/// <param name="directAccessRights">The persons direct access rights</param>
		public LDPerson(dbPerson person, IEnumerable<dbNoegle> keyList, IEnumerable<dbStamdata> personStamData, bool keyValid, List<dbGyldighedsPeriode> validityPeriods,
			IEnumerable<dbPersonGruppe> groupAccessRights, List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods,
			IEnumerable<dbPersonDirectAccessRight> directAccessRights)
			: this (person, keyList, new LDPersonMasterData (personStamData), keyValid, validityPeriods, groupAccessRights, groupAccessRightsValidityPeriods, directAccessRights)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:LDPerson"/> class as a copy of the original instance.
		/// </summary>
		/// <param name="orig">The original instance</param>
		protected LDPerson (LDPerson orig) : base(orig)
		{
			// Init supplies defaults for anything orig does not carry, such as a null StamData or
			// PersonGroups.
			Init ();

			if (orig != null) 
			{
				this.GyldighedsStyring = orig.GyldighedsStyring;
				// The key list is copied to a new list, and the setter sorts it again, so changes
				// to orig's keys list do not affect the copy; the key objects themselves are
				// shared.
				this.KeyList = new List<dbNoegle>(orig.KeyList);
				this.PinCodeActive = orig.PinCodeActive;
				this.PINCodeLong = orig.PINCodeLong;
				this.KeyValid = orig.KeyValid;
				this.Guid = orig.Guid;
				this.Note = orig.Note;
				this.ProgramCreator = orig.ProgramCreator;
				this.OperatorCreator = orig.OperatorCreator;
				this.IdCardOid = orig.IdCardOid;
				this.ValidityPeriods = (orig.ValidityPeriods != null) ? new List<dbGyldighedsPeriode>(orig.ValidityPeriods) : null;

				if (orig.GroupAccessRightsValidityPeriods != null)
				{
					// Collections are copied as new lists, but their elements are the same
					// instances as in orig.
					this.GroupAccessRightsValidityPeriods = new List<dbGroupAccessRightValidityPeriods>(orig.GroupAccessRightsValidityPeriods);
				}

				if (orig.StamData != null)
				{
					this.StamData = new LDPersonMasterData (orig.StamData);
				}

				if (orig.PersonGroups != null)
				{
					PersonGroups = new Dictionary<long, string> (orig.PersonGroups);
				}

				if (orig.DirectAccessRights != null)
				{
					DirectAccessRights = new List<dbPersonDirectAccessRight>(orig.DirectAccessRights);
				}
			}
		}

		private void Init ()
		{
			// Set defaults.
			GyldighedsStyring 	= ValidityValues.AlwaysValid;

			PinCodeActive 						= false;
			PINCodeLong 						= 0; 
			KeyValid 							= true;

			StamData = new LDPersonMasterData ();
			PersonGroups						= new Dictionary<long, string> ();
			KeyList 							= new List<dbNoegle> ();
		}


		public long FirstActiveKeyCode 
		{
			get
			{
				long keyCode = 0L;
				// KeyList is only null if serialization skipped the setter; the null check guards
				// just this getter.
				var firstKey = KeyList?.FirstOrDefault(k=>k.Aktiv);

				if (firstKey!=null)
				{
					keyCode = firstKey.NoegleKode;
				}

				return keyCode;
			}
		}

		public string FirstActiveKeyText
		{
			get
			{
				string keyText = string.Empty;
				var firstKey = KeyList.FirstOrDefault (k => k.Aktiv);

				if (firstKey != null)
				{
					keyText= firstKey.NoegleTekst;
				}

				return keyText;
			}
		}

		public byte FirstActiveKeyType
		{
			get
			{
				byte keyType= 0;
				var firstKey = KeyList.FirstOrDefault (k => k.Aktiv);

				if (firstKey != null)
				{
					keyType= firstKey.NoegleType;
				}

				return keyType;
			}
		}

		public string FirstActiveKeyData
		{
			get
			{
				string keyData= string.Empty;
				var firstKey = KeyList.FirstOrDefault (k => k.Aktiv);

				if (firstKey != null)
				{
					keyData= firstKey.NoegleData;
				}

				return keyData;
			}
		}


		/// <summary>
		/// If true, PINkode (if any) must be typed at the door.
		/// </summary>
		[DataMember]
		public bool PinCodeActive 
		{
			get;
			set;
		}

		/// <summary>
		/// Value of PIN code. Zero if no PIN code has been assigned to person.
		/// </summary>
		[DataMember]
		public int PINCodeLong 
		{
			get;
			set;
		}

		/// <summary>
		/// PIN code as a 16-bit value, regardless of PinCodeActive.
		/// </summary>
		public UInt16 PINkode
		{
			// Truncates to 16 bits, e.g. 70000 becomes 4464.
			get { return (UInt16)PINCodeLong; }
			set{ PINCodeLong = value; }
		}

		/// <summary>
		/// Returns zero if PinCodeActive is false, regardless of PIN code in database.
		/// </summary>
		public UInt16 EffectivePinCodeValue
		{
			// Zero here means no PIN has to be entered at the door.
			get {return (UInt16)(PinCodeActive ? PINkode : 0);}
		}


		public bool KeyActive
		{
			// A key code of zero counts as no active key, including when no active key exists.
			get { return FirstActiveKeyCode!=0L; }
		}

		/// <summary>
		/// Should only be false if key is known to be registered as inactive
		/// </summary>
		[DataMember]
		public bool KeyValid
		{
			get;
			set;
		}

		[DataMember]
		public ValidityValues GyldighedsStyring
		{
			get;
			set;
		}

		[DataMember]
		public LDPersonMasterData StamData 
		{
			get;
			set;
		}

		[DataMember]
		public Dictionary<long, string> PersonGroups
		{
			get;
			private set;
		}

		[DataMember]
		public List<dbGroupAccessRightValidityPeriods> GroupAccessRightsValidityPeriods
		{
			get;
			private set;
		}

		[DataMember]
		public IEnumerable<dbPersonDirectAccessRight> DirectAccessRights
		{
			get;
			set;
		}

		[DataMember]
		public string Note
		{
			get;
			set;
		}

		private IEnumerable<dbNoegle> m_KeyList;

		[DataMember]
		public IEnumerable<dbNoegle> KeyList 
		{
			get
			{
				return m_KeyList;
			}
			set
			{
				// Every assignment goes through here: the list is copied and sorted by key number,
				// so the caller's sequence is never reordered and the FirstActiveKey getters pick
				// the lowest-numbered active key. A null value throws here.
				var keyList = value.ToList ();
				// must be sorted by key number for the FirstActiveKey getters to be consistent
				keyList.Sort (KeyComparer);

				m_KeyList = keyList;
			}
		}

		[DataMember]
		public List<dbGyldighedsPeriode> ValidityPeriods 
		{ 
			get; 
			set;
		}

		[DataMember]
		public ProgramCreator ProgramCreator
		{
			get;
			set;
		}

		[DataMember]
		public long OperatorCreator
		{
			get;
			set;
		}

		[DataMember]
		public long IdCardOid 
		{ 
			get; 
			set; 
		}

		[DataMember]
		public Guid Guid { get; set; }

		public override string ToString ()
		{
			return string.Format ("{0} (KeyActive={1}, KeyValid={2})", base.ToString (), KeyActive, KeyValid); }

		/// <summary>
		/// Produces a deep copy of this object instance.
		/// </summary>
		/// <returns>The deep copy.</returns>
		public object Clone ()
		{
			return new LDPerson (this);
		}

		public IEnumerable<dbPersonGruppe> GetPersonGroupList ()
		{
			var groupList = new List<dbPersonGruppe> ();

			foreach (var group in PersonGroups) 
			{
				var newGroup = new dbPersonGruppe ();

				newGroup.OID = group.Key;
				newGroup.Navn = group.Value;

				groupList.Add (newGroup);
			}

			return groupList;
		}

		/// <summary>
		/// Generate a list of dbGroupAccessRightValidityPeriods, one per person group, taking account of the priority values.
		/// Periods missing from GroupAccessRightsValidityPeriods are created, periods for groups the person no longer has are left out,
		/// and all are renumbered according to the current priorities.
		/// </summary>
		public List<dbGroupAccessRightValidityPeriods> GetGroupAccessRightsValidityPeriods ()
		{
			var newGroupAccessRightValidityPeriods = new List<dbGroupAccessRightValidityPeriods>();
			var priority = 1;

			foreach (var personGroup in PersonGroups) 
			{
				// Reuses the stored period for this group when there is one, so its exceptions are
				// kept; only groups in PersonGroups produce output, and periods for other groups
				// are dropped.
				var newGroupPeriod = GroupAccessRightsValidityPeriods?.FirstOrDefault (v => v.PersonGroup_OID == personGroup.Key);

				if (newGroupPeriod == null)
				{
					// A group with no stored period gets a fresh one bound to this person's OID.
					newGroupPeriod = dbGroupAccessRightValidityPeriods.New (OID, personGroup.Key);
				}
				else
				{
					// A reused period is changed in place, so GroupAccessRightsValidityPeriods
					// sees the new owner and priority as well.
					newGroupPeriod.Person_OID = this.OID;
				}
			
				// Priorities follow the enumeration order of PersonGroups and start at 1, e.g.
				// three groups get 1, 2 and 3.
				newGroupPeriod.Priority = priority++;

				if (newGroupPeriod.ExceptionContainer != null)
				{
					// Exceptions are renumbered from 1 within each group and carry their owner's
					// priority, so group 2 with two exceptions gives (2,1) and (2,2).
					var exNumber = (UInt32)1;

					foreach (var ex in newGroupPeriod.ExceptionContainer.Elements)
					{
						ex.OwnerPriority = newGroupPeriod.Priority;
						ex.Priority = exNumber++;
					}
				}

				newGroupAccessRightValidityPeriods.Add (newGroupPeriod);
			}

			return newGroupAccessRightValidityPeriods;
		}

		public dbPerson GetdbPerson ()
		{
			return new dbPerson (this);
		}

		int KeyComparer (dbNoegle key1, dbNoegle key2)
		{
			var ret = 0;

			// Same reference, or both null, compares equal.
			if (key1 == key2) 
			{
				return 0;
			}

			if (key1 != null && key2 != null)
			{
				// Difference of key numbers gives ascending order, e.g. keys 7 and 3 yield 4, so 3
				// sorts first.
				ret = key1.NoegleNummer - key2.NoegleNummer;
			}
			else
			{
				// When exactly one key is null, the result is -1 whichever argument it is.
				return -1;
			}

			return ret;
		}
	}
}
