/*
 * Holds a person record for data-contract serialization: an id, a name, a master-data field number
 * and text, and creation and change timestamps. Both constructors reset the values through Init.
 * Updated picks the later timestamp, and IsValid checks it.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	public class dbLitePerson
	{
		// Default constructor
		public dbLitePerson()
		{
			Init();
		}

		// Copy Constructor
		protected dbLitePerson( dbLitePerson orig )
		{
			// Init runs first, so a null orig leaves every property at its default.
			Init();
			if( orig != null ) {
				Oid = orig.Oid;
				Name = orig.Name;
				FieldNumber = orig.FieldNumber;
				FieldText = orig.FieldText;                
				Oprettet = orig.Oprettet;
				Aendret = orig.Aendret;
			}
		}

		private void Init()
		{
			Oid = 0;
			Name = string.Empty;
			FieldNumber = MasterDataFieldNumber.None;
			FieldText = string.Empty;            
			Oprettet = DateTime.MinValue;
			Aendret = DateTime.MinValue;
		}

		[DataMember]
		public long Oid { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public MasterDataFieldNumber FieldNumber { get; set; }

		[DataMember]
		public string FieldText { get; set; }

		[DataMember]
		public DateTime Oprettet { get; set; }

		[DataMember]
		public DateTime Aendret { get; set; }

		public DateTime Updated {
			// The later of the two wins, and equal values return Oprettet.
			get { return DateTime.Compare( Oprettet, Aendret ) < 0 ? Aendret : Oprettet; }
		}

        public bool IsValid()
        {
            if (Oid == 0)
                return false;
            if (string.IsNullOrEmpty(Name))
                return false;
            // Because Updated is the later timestamp, this fails only when both are still
            // MinValue.
            if (Updated == DateTime.MinValue)
                return false;

            return true;
        }
	}
}
