/*
 * Holds the state and loading shared by the person-group output creators: the group dictionary,
 * the print-all flag and the selected group, plus the fields describing the group currently being
 * drawn. Init resets page numbering and the group index, and LoadPersonGroup fills the current
 * group and its control-point access rights through the service client.
 */
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.Print.PersonGroups
{
    public abstract class PrintOutputCreatorPersonGroupBase : PrintOutputCreatorBase
    {
        #region Fields and Properties

        protected readonly dbOIDDictionary m_PersonGroups;
        protected readonly bool m_PrintAll;
        protected readonly long m_SelectedPersonGroupOid;

        /// <summary>
        /// Position in m_PersonGroups for print-all mode; advanced by the derived creators and
        /// reset only by Init.
        /// </summary>
        protected int m_PersonGroupIndex;

        protected dbPersonGruppe m_PersonGroup;
        protected List<long> m_PersonIds;
        protected List<dbGroupControlPointAccessRight> m_ControlPointAccessRights;

        #endregion

        #region Con- / Destructor

        protected PrintOutputCreatorPersonGroupBase(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator,
            dbOIDDictionary personGroups, bool printAll, long selectedPersonGroupOid) : base(printWriter, printCalculator)
        {
            m_PersonGroups = personGroups;
            m_PrintAll = printAll;
            m_SelectedPersonGroupOid = selectedPersonGroupOid;
        }

        #endregion

        #region Overrides

        public override void Init()
        {
            m_PrintWriter.ResetPageNumber();

            m_PersonGroup = new dbPersonGruppe();
            m_PersonGroupIndex = 0;
        }

        #endregion

        #region Protected Methods

        protected bool LoadPersonGroup(long personGroupOid)
        {
            // Returns the call's IsOk, so callers skip printing a group whose load failed.
            return ULServiceClient.UniqueInstance.Data.LoadForEdit_Grupper(personGroupOid, out m_PersonGroup, out m_ControlPointAccessRights).IsOk;
        }

        #endregion
    }
}
