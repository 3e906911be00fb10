/*
 * Lets callers flag or unflag a unit for an extra check.
 */
namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData
{
   public interface ILiveDataExtraUpdateUnit
   {
      bool ExtraCheckUnit { get; set; }
   }
}
