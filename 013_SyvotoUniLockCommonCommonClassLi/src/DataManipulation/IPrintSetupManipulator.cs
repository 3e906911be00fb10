/*
 * Contract for saving an LDPrintSetup and loading one back by an LDPrintSetupWindowId, with both
 * calls reporting through a UniLockDBResult.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface IPrintSetupManipulator
  {
    UniLockDBResult Save(LDPrintSetup printSetup);
    UniLockDBResult Load(out LDPrintSetup printSetup, LDPrintSetupWindowId windowId);
  }
}
