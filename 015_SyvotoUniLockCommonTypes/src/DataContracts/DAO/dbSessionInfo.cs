/*
 * Records who runs a session: the operator, the operator's group, the computer name and the client
 * type, flattened into plain serialisable members. The constructor checks both objects and then
 * copies their id, guid, name and type through SetOperator and SetOperatorGroup, which can also be
 * called later to switch either one.
 */
using System;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO {
	[DataContract( Namespace = "http://syvoto.example/datacontracts/2010/02/03" )]
	public class dbSessionInfo {

		public dbSessionInfo( DomOperator Operator, DomOperatorGroup operatorGroup, string computerName = null, SoftwareNumber clientType = SoftwareNumber.AdgangsEditor ) {
			// Both checks run before anything is copied, because SetOperator and SetOperatorGroup
			// read from their arguments without testing for null.
			if( Operator == null ) {
				throw new ArgumentNullException( "Operator" );
			}

			if( operatorGroup == null ) {
				throw new ArgumentNullException( "operatorGroup" );
			}

			// A null computerName falls back to the name of the machine that builds the object.
			ComputerName = computerName ?? Environment.MachineName;
			ClientType = clientType;
			SetOperator( Operator );
			SetOperatorGroup( operatorGroup );
		}

		[DataMember]
		public string ComputerName { get; protected set; }

		[DataMember]
		public SoftwareNumber ClientType { get; set; }

		[DataMember]
		public long OperatorOID { get; protected set; }

		[DataMember]
		public Guid OperatorGuid { get; protected set; }

		[DataMember]
		public string OperatorName { get; set; }

		[DataMember]
		public OperatorType OperatorType { get; protected set; }

		[DataMember]
		public long OperatorGroupOID { get; protected set; }

		[DataMember]
		public Guid OperatorGroupGuid { get; protected set; }

		[DataMember]
		public string OperatorGroupName { get; set; }

		[DataMember]
		public OperatorGroupType OperatorGroupType { get; protected set; }

		public void SetOperator( DomOperator op ) {
			OperatorOID     = op.OID;
			OperatorGuid    = op.Guid;
			OperatorName    = op.ObjectName;
			OperatorType    = op.OperatorType;
		}

		public void SetOperatorGroup( DomOperatorGroup operatorGroup ) {
			OperatorGroupOID    = operatorGroup.OID;
			OperatorGroupGuid   = operatorGroup.Guid;
			OperatorGroupName   = operatorGroup.ObjectName;
			OperatorGroupType   = operatorGroup.GroupType;
		}
	}
}
