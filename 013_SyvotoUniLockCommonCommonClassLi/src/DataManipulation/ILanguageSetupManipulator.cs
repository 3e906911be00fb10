using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface ILanguageSetupManipulator
    {
        UniLockDBResult Save(DomLanguage languageSetting, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// languageSetting is passed by ref, so the caller supplies an instance that may be filled
        /// in or replaced. The other overloads take a key and use out.
        /// </summary>
        UniLockDBResult Load(ref DomLanguage languageSetting);

        /// <summary>
        /// Load language using operator oid
        /// </summary>
        UniLockDBResult Load(long operatorOid, out DomLanguage languageSetting);
        
        /// <summary>
        /// Load language setting using PC name
        /// </summary>
        UniLockDBResult Load(string pcName, out DomLanguage languageSetting);
    }
}
