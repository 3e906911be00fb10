/*
 * Stores and looks up language settings, each kept either per PC name or per operator OID. The
 * public methods open a fresh data context per call and choose the lookup through the private
 * helpers. The IsPc flag decides which key applies. Save replaces any matching row. The Load
 * overloads fall back to a shared PC row with an empty name where they use one. Failing that, they
 * build an unsaved "da-DK" entity, so they always return OK.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.LanguageSetup
{
    using System;
    using System.Linq;

    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

    public class LanguageSetupRepository : ILanguageSetupRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly ILanguageSetupMapper       m_LanguageSetupMapper;

        /// <summary>
        /// A null factory throws ArgumentException before any field is set. The mapper is created
        /// here rather than injected.
        /// </summary>
        public LanguageSetupRepository(IDataLayerOperationFactory databaseProvider)
        {
            if (databaseProvider == null)
            {
                throw new ArgumentException("IDatabaseFactory must be provided");
            }

            this.m_DatabaseProvider    = databaseProvider;
            this.m_LanguageSetupMapper = new LanguageSetupMapper();
        }

        #region ILanguageSetupRepository members (interface methods)

        public UniLockDBResult Save(DomLanguage language)
        {
            using (var ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // The lookup key follows the incoming object: the PC name when IsPc is true,
                // otherwise the operator OID.
                var currentLanguage = LoadLanguage(ctx, language.IsPc, language.OperatorId, language.PcName);

                if (currentLanguage != null)
                {
                    // The old row is removed and a fresh entity added, so the setting is replaced
                    // rather than updated in place. Both changes are committed together by the
                    // single SaveChanges below.
                    ctx.Languages.Remove(currentLanguage);
                }

                currentLanguage = new efLanguages { };
                ctx.Languages.Add(currentLanguage);

                // The mapper fills the new entity from the domain object, including the key fields
                // that later lookups search on.
                this.m_LanguageSetupMapper.MapToEntityObject(language, currentLanguage);

                ctx.SaveChanges();

                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult Load(ref DomLanguage language)
        {
            using (var ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // The ref parameter is both the lookup key and the result. On return it is
                // replaced by a newly mapped object.
                var currentLanguage = this.LoadLanguage(ctx, language.IsPc, language.OperatorId, language.PcName);

                if (currentLanguage == null)
                {
                    // A PC row with an empty name serves as the shared default when no exact match
                    // exists.
                    currentLanguage = ctx.Languages.FirstOrDefault(l => l.IsPc && l.PcName == string.Empty);
                }

                if (currentLanguage == null)
                {
                    // This entity is never added to the context, so the default is returned
                    // without being stored.
                    currentLanguage = new efLanguages
                                          {
                                              IsPc = language.IsPc,
                                              Operator_OID = language.OperatorId,
                                              PcName = language.PcName,
                                              IsInstallPc = language.IsInstallPc,
                                              Language = "da-DK" // Default language
                                          };
                    // No default language exists
                }

                language = this.m_LanguageSetupMapper.MapToDomainObject(currentLanguage);
                return UniLockDBResult.OK;
            }
        }

        /// <summary>
        /// Unlike the other overloads, there is no shared-default fallback here. A missing operator
        /// row goes straight to the built-in default.
        /// </summary>
        public UniLockDBResult Load(long operatorOid, out DomLanguage language)
        {
            using (var ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                var currentLanguage = LoadLanguageByOperatorOid(ctx, operatorOid);
                if (currentLanguage == null)
                {
                    // The fallback is marked as an install PC and carries this machine's name,
                    // even though IsPc is false.
                    currentLanguage = new efLanguages
                                          {
                                              IsPc = false,
                                              Operator_OID = operatorOid,
                                              PcName = Environment.MachineName,
                                              IsInstallPc = true,
                                              Language = "da-DK"
                                          }; // No default language exists
                }

                language = this.m_LanguageSetupMapper.MapToDomainObject(currentLanguage);

                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult Load(string pcname, out DomLanguage language)
        {
            using (var ctx = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // Only PC rows are searched, so an operator row never matches a PC name here.
                var currentLanguage = LoadLanguageByPcName(ctx, pcname);

                if (currentLanguage == null)
                {
                    currentLanguage = ctx.Languages.FirstOrDefault(l => l.IsPc && l.PcName == string.Empty);
                }

                if (currentLanguage == null)
                {
                    // IsInstallPc is true only when the requested name equals this machine's name,
                    // ignoring case. For example, "ws01" on machine "WS01" gives true.
                    currentLanguage = new efLanguages
                                          {
                                              IsPc = true,
                                              Operator_OID = 0,
                                              PcName = pcname,
                                              IsInstallPc = string.Equals(
                                                  pcname,
                                                  Environment.MachineName,
                                                  StringComparison.OrdinalIgnoreCase),
                                              Language = "da-DK"
                                          }; // No default language exists
                }

                language = this.m_LanguageSetupMapper.MapToDomainObject(currentLanguage);
                return UniLockDBResult.OK;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Only one of pcName and operatorOid is used; the other is ignored.
        /// </summary>
        private efLanguages LoadLanguage(UniLockDataContext context, bool isPc, long operatorOid, string pcName)
        {
            return isPc ? LoadLanguageByPcName(context, pcName) : LoadLanguageByOperatorOid(context, operatorOid);
        }

        private efLanguages LoadLanguageByOperatorOid(UniLockDataContext context, long operatorOid)
        {
            // Only non-PC rows match. If several share the OID, FirstOrDefault returns just one of
            // them.
            return context.Languages.FirstOrDefault(l => (l.IsPc == false) && (l.Operator_OID == operatorOid));
        }

        private efLanguages LoadLanguageByPcName(UniLockDataContext context, string pcname)
        {
            // This uses exact equality, so an empty pcname finds the shared default row that the
            // Load overloads fall back to.
            return context.Languages.FirstOrDefault(l => l.IsPc && (l.PcName == pcname));
        }

        #endregion
    }
}
