/*
 * Holds an ID card's orientation and back-side print settings as a serialisable data contract.
 * Each property setter stores the value in its field and also under the property's own name in the
 * inherited m_ColumnNameObjects map.
 */
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO {
	[KnownType( typeof( IDCardOrientationEnum ) )]
	[DataContract( Namespace = "http://syvoto.example/datacontracts/2010/02/03" )]
	public class dbIDCard : dbBaseTypeDOM {
		private IDCardOrientationEnum m_Orientation;
		private bool                  m_PrintBackReverse;
		private bool                  m_UseBack;

		/// <summary>
		/// The defaults are written straight to the fields, so they never reach
		/// m_ColumnNameObjects; only values assigned through the properties are recorded there.
		/// </summary>
		public dbIDCard() {
			m_Orientation       = IDCardOrientationEnum.Landscape;
			m_PrintBackReverse  = false;
			MaxNavnLength       = 50;
		}

		[DataMember]
		public IDCardOrientationEnum Orientation {
			get { return m_Orientation; }
			set { m_ColumnNameObjects[ "Orientation" ] = m_Orientation = value; }
		}

		[DataMember]
		public bool PrintBackReverse {
			get { return m_PrintBackReverse; }
			set { m_ColumnNameObjects[ "PrintBackReverse" ] = m_PrintBackReverse = value; }
		}

		[DataMember]
		public bool UseBack {
			get { return m_UseBack; }
			set { m_ColumnNameObjects[ "UseBack" ] = m_UseBack = value; }
		}
	}
}
