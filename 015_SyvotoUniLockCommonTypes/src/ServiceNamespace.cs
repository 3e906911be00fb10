/*
 * XML namespaces for service and data contracts. Changing either one changes the wire contract.
 */
namespace Syvoto.UniLock.Common.Types
{
  public static class ServiceNamespace
  {
    public const string ServiceContractUri = "http://syvoto.example/servicecontracts/2010/02/03";
    public const string DataContractUri = "http://syvoto.example/datacontracts/2010/02/03";
  }
}
