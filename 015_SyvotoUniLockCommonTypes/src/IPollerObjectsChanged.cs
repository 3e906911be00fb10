/*
 * Handlers with the EventHandler shape, for items removed and added.
 */
using System;

namespace Syvoto.UniLock.Common.Types
{
  public interface IPollerObjectsChanged
  {
    void ItemRemoved(object sender, EventArgs e);
    void ItemAdded(object sender, EventArgs e);
  }
}
