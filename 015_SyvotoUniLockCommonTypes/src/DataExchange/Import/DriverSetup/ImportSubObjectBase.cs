/*
 * Abstract data-contract base for import sub-objects that carries a serialized OID. Both
 * constructors and the Init override set the OID through Init_Exe, and Init resets it to 0.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
  [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
  public abstract class ImportSubObjectBase : SerializableObject, IUniLockObject
  {

    protected ImportSubObjectBase() : this(0)
    {
    }

    protected ImportSubObjectBase(long oid)
    {
      Init_Exe(oid);
    }


    [DataMember]
    public long OID { set; get; }

    #region IUniLockObject
    protected override void Init()
    {
      Init_Exe(0);
    }

    /// <summary>
    /// Single place where OID is assigned, so the constructors and Init cannot drift apart; Init
    /// passes 0, matching the parameterless constructor's default.
    /// </summary>
    private void Init_Exe(long oid)
    {
      OID = oid;
    }

    #endregion  
  
  }
}
