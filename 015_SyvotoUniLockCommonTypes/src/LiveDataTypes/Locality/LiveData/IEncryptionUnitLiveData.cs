/*
 * Settable status values for a unit's access code and encryption key, plus an
 * UpdateValidEncryptionStatus operation over them.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData
{
   public interface IEncryptionUnitLiveData
   {
      EncryptionStatusValue AccessCodeStatus { get; set; }
      EncryptionStatusValue EncryptionKeyStatus { get; set; }

      void UpdateValidEncryptionStatus();
   }
}
