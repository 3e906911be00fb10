/*
 * Pairs a field name with a number; when omitted they default to null and zero.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes
{
  public struct WebAPIFieldName
  {
    public WebAPIFieldName(string name = null, int number = 0)
    {
      Name = name;
      Number = number;
    }
    public string Name { get; set; }
    public int Number { get; set; }
  }
}
