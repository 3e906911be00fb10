/*
 * Holds the person master field names that the editor shows and lets users change, and loads them
 * through the service client. The constructor requires a client and starts with an empty
 * collection. LoadForEdit replaces that collection with names loaded for the current field-name
 * culture, but only when the system reports ready and a data service exists. Callers then read the
 * names through PersonFieldNames and check the returned bool together with the database result.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.AdgangsEditor
{
    public class SetupValues
    {
        private DomPersonMasterFieldNamingCollection m_PersonFieldNames;
        private readonly ULServiceClient m_ServiceClient;
        
        // Konstruktør som gemmer serviceklienten og opretter en tom samling af feltnavne.
        public SetupValues(ULServiceClient serviceClient)
        {
            // A null client throws at once, so the later methods can use m_ServiceClient without
            // null checks.
            m_ServiceClient = serviceClient ?? throw new ArgumentNullException();
            m_PersonFieldNames = new DomPersonMasterFieldNamingCollection();
        }

        public DomPersonMasterFieldNamingCollection PersonFieldNames
        {
            get { return m_PersonFieldNames; }
            set { m_PersonFieldNames = value; }
        }

        // Indlæser felternavne til de brugerdefinerede personfelter
        // som skal vises eller redigeres.
        public bool LoadForEdit(out UniLockDBResult dbRes)
        {
            bool ret = false;
            dbRes = UniLockDBResult.None;

            // When the system is not ready or Data is null, the method returns false, dbRes stays
            // None and the current collection is left untouched.
            if (m_ServiceClient.SystemStatus.IsSystemReady() &&
                m_ServiceClient.Data != null)
            {
                try
                {
                    // The out argument writes straight into m_PersonFieldNames, so the collection
                    // is replaced even when the load result is not OK.
                    dbRes = m_ServiceClient.Data.LoadPersonMasterFieldNaming(out m_PersonFieldNames, CultureUtils.GetCurrentFieldNameCulture());

                    // An empty result counts as success; only other non-OK results are traced, and
                    // they make the method return false.
                    if (!dbRes.IsOkOrEmptyResult)
                    {
                        SyvotoTrace.Tracer.TraceInformation(AdgangsEditorResources.ObjectPerson_Trace6 + " : " + dbRes);
                    }
                    else
                    {
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                    // After an exception dbRes keeps whatever value it last had, which is None if
                    // the load call itself threw.
                    SyvotoTrace.Tracer.TraceError("SetupValues::LoadForEdit  Exception  {0}", e);
                }
            }

            return ret;
        }

        public bool SaveFromEdit(out UniLockDBResult dbRes)
        {
            bool ret = false;
            dbRes = UniLockDBResult.None;

            if (m_ServiceClient.SystemStatus.IsSystemReady())
            {
                try
                {
                    ret = true;
                }
                catch (Exception e)
                {
                    SyvotoTrace.Tracer.TraceError("SetupValues::SaveFromEdit  Exception  {0}", e);
                }
            }

            return ret;
        }
    }
}
