/*
 * Specializes the locality connection for Hayes modems by adding a port number read from an RS232
 * connection setup. The port is set only at construction and through CopyFrom from another modem
 * connection; Fill leaves it unchanged. GetConnectionType reports HayesModem whatever
 * ConnectionMethod holds.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
  [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
  public sealed class PLLocalityConnectionHayesModem : PLLocalityConnection
  {
    public PLLocalityConnectionHayesModem(ILocalityConnectionLiveData source) : base(source)
    {
      var connectionSetup = source.ConnectionSetup as ILocalityConnectionSetupRS232;
      // A setup without the RS232 interface leaves PortNumber at the byte default of 0.
      if (connectionSetup != null)
        PortNumber = connectionSetup.ComPort;
    }

    #region Properties

    [DataMember]
    public byte PortNumber { get; private set; }

    #endregion Properties

    #region Other Public methods

    public override DetailWindowType ObjectType
    {
      get { return DetailWindowType.LocalityConnectionHayesModem; }
    }

    public override void CopyFrom(PLBase source)
    {
      if (source == null)
      {
        Clear();
        return;
      }

      var slhmrs232 = source as PLLocalityConnectionHayesModem;

      // Sources that are not modem connections skip the port copy but still go through the base
      // copy.
      if (slhmrs232 != null)
        CopyFrom_exe(slhmrs232);

      base.CopyFrom(source);
    }

    public override void Fill(ILocalityConnectionLiveData source)
    {
      // A null source is ignored here rather than passed to the base Fill, which dereferences it.
      if (source == null)
        return;

      base.Fill(source);
    }

    public override LocalityConnectionType GetConnectionType()
    {
      return LocalityConnectionType.HayesModem;
    }

    #endregion Other Public methods

    #region Private methods.

    private void CopyFrom_exe(PLLocalityConnectionHayesModem localityConnection)
    {
      PortNumber = localityConnection.PortNumber;
    }

    #endregion Private methods.
  }
}
