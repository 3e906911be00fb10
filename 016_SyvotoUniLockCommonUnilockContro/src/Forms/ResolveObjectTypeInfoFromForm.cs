/*
 * Callback giving the object type info that belongs to any Form.
 */
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
  public delegate TObjectTypeInfo ResolveObjectTypeInfoFromForm
      <out TObjectTypeInfo>(
      Form anyForm);
}
