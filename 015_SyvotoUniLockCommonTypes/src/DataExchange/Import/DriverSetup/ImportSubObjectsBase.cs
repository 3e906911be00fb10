/*
 * Generic base for import sub-object containers. It stores a single serializable SubObjects value
 * of type TList, which both constructors and Init assign through Init_Exe.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
  [DataContract(Namespace = NamespaceContracts.DataContracts)]
  public abstract class ImportSubObjectsBase<TList> : SerializableObject
  {

    #region Constructors

    protected ImportSubObjectsBase()
      : this(default(TList))
    {
    }

    protected ImportSubObjectsBase(TList subObjects)
    {
      Init_Exe(subObjects);
    }

    #endregion


    #region Public properties

    [DataMember]
    public TList SubObjects { get; set; }

    #endregion


    #region Protected methods

    protected override void Init()
    {
      // Init resets SubObjects to default(TList), which is null when TList is a reference type
      // such as a list.
      Init_Exe(default(TList));
    }

    #endregion


    #region Private methods

    private void Init_Exe(TList subObjects)
    {
      SubObjects = subObjects;
    }

    #endregion
  }
}
