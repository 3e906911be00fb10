/*
 * Base for web API events: Id is given as a Guid or built from a numeric OID.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEvents
{
  public abstract class WebAPIEventBase : System.EventArgs, IWebAPIEvent
  {
    protected WebAPIEventBase(Guid id) { Id = id; }
    protected WebAPIEventBase(long id) { Id = Int2Guid(id); }

    public long GetIdAsUint()
    {
      if (Id == Guid.Empty) return 0;
      // Reads the Guid's first four bytes as an int, so OID 5 becomes bytes 05 00 … 00 and reads
      // back as 5.
      return BitConverter.ToInt32(Id.ToByteArray(), 0);
    }

    private Guid Int2Guid(long? oid)
    {
      if (!oid.HasValue || oid.Value == 0) return Guid.Empty;

      var buffer = new byte[16];
      BitConverter.GetBytes(oid.Value).CopyTo(buffer, 0);
      return new Guid(buffer);
    }

    public Guid Id { get; set; }
  }
}
