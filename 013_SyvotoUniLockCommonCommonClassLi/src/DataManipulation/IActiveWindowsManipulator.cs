/*
 * Loads and saves the active-window records of a program setup, returning a UniLockDBResult and
 * passing loaded data back through out.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IActiveWindowsManipulator
    {
        Types.UniLockDBResult Load(dbProgramSetup programSetup, out List<dbAktivVindue> activeWindows);
        Types.UniLockDBResult Save(dbProgramSetup programSetup, List<dbAktivVindue> activeWindows);
    }
}
