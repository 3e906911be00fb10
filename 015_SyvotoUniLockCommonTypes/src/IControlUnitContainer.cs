/*
 * Exposes the container's control points as live-data objects.
 */
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.Types
{
  public interface IControlUnitContainer
  {
    IEnumerable<LDControlPoint> Controlpoints { get; }
  }
}
