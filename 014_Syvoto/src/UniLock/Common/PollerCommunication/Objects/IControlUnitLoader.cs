/*
 * Declares lookups of a control point by a long OID or a ushort LID. Each pair can also return the
 * control point's locality or its locality live data.
 */
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

namespace Syvoto.UniLock.Common.PollerCommunication.Objects
{
  /// <summary>
  /// Supply a way of getting a controlPoint from OID or LID
  /// </summary>
  public interface IControlUnitLoader
  {
    /// <summary>
    /// Every method here has the same Try-style shape: a bool result, with the found objects passed
    /// back in out parameters.
    /// </summary>
    bool GetControlUnit(long OID, out LDControlPoint controlUnit);
    bool GetControlUnitFromLID(ushort LID, out LDControlPoint controlUnit);

    bool GetControlUnitAndLocality(long OID, out LDControlPoint controlUnit, out ILocality locality);
    bool GetControlUnitAndLocalityFromLID(ushort LID, out LDControlPoint controlUnit, out ILocality locality);

    bool GetControlUnitAndLiveData(long OID, out LDControlPoint controlUnit, out ILocalityLiveData livedata);
    bool GetControlUnitAndLiveDataFromLID(ushort LID, out LDControlPoint controlUnit, out ILocalityLiveData livedata);
  }
}
