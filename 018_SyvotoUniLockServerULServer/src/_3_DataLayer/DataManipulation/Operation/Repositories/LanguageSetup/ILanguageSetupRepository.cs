/*
 * Repository contract for language setups, with one save and three loads. A load is looked up by
 * operator oid, by PC name, or through the passed-in object itself by ref.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.LanguageSetup
{
    public interface ILanguageSetupRepository
    {
        UniLockDBResult Save(DomLanguage language);

        UniLockDBResult Load(ref DomLanguage language);
        UniLockDBResult Load(long operatorOid, out DomLanguage language);
        UniLockDBResult Load(string pcname, out DomLanguage language);
    }
}
