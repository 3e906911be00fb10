/*
 * An IP unit's host name and its port, from 0 to 65535.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
  public interface IIpUnitSetup
  {
    string Hostname { get; }
    ushort IPPort { get; }
  }
}
