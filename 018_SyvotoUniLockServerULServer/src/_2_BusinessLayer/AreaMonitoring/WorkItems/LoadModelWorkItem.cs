/*
 * Fills the area monitoring model from the database: area configurations with their boundaries,
 * every person as a monitored person, and the local and group DAS area dictionaries from the area
 * manipulator. ProcessModelChange runs the four loaders in a fixed order. The area and person
 * loaders only add entries and never clear existing ones, so the model is expected to be empty
 * when this runs.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    /// <summary>
    /// When this workitem is processed all areas, all relations and all people
    /// who need to be monitored are loaded from the SourceOfTruth and their
    /// counterparts are created in the cache.
    /// </summary>
    internal class LoadModelWorkItem : IWorkItem
    {
        private readonly IAreaManipulator m_AreaManipulator;
        private readonly IDatabaseFactory m_DatabaseFactory;

        public LoadModelWorkItem(IDatabaseFactory databaseFactory, IAreaManipulator areaManipulator)
        {
            m_DatabaseFactory = databaseFactory ?? throw new ArgumentNullException(nameof(databaseFactory));
            m_AreaManipulator = areaManipulator ?? throw new ArgumentNullException(nameof(areaManipulator));
        }

        /// <summary>
        /// Process the workitem
        /// </summary>
        /// <param name="model"></param>
        public void ProcessModelChange(ModelContainer model)
        {
            LoadAreas(model);
            LoadPeople(model);
            LoadDasRelations(model);
            LoadGroupDasRelations(model);
        }

        private void LoadGroupDasRelations(ModelContainer model)
        {
            // When the manipulator yields null, the model keeps its current dictionary rather than
            // being set to null.
            m_AreaManipulator.GetGroupDASAreaOid(out var result);
            if (result != null)
            {
                model.GroupDasAreaDictionary = result;
            }
        }

        private void LoadDasRelations(ModelContainer model)
        {
            // Same rule as the group loader: a null result leaves the model's local DAS dictionary
            // unchanged.
            m_AreaManipulator.GetLocalDASAreaOid(out var result);
            if (result != null)
            {
                model.LocalDASAreaDictionary = result;
            }
        }

        /// <summary>
        /// Load people from source of truth
        /// </summary>
        /// <param name="model"></param>
        private void LoadPeople(ModelContainer model)
        {
            // Only object identifiers are read, so each person gets just an OID, name and guid
            // here.
            m_DatabaseFactory.GetDataManipulationFactory().GeneralObject.GetObjectIdentifiers(out var people, UniLockObjectType.Person);

            foreach (var person in people)
            {
                LDAreaMonitoringPerson newPerson = new LDAreaMonitoringPerson
                {
                    OID = person.Oid,
                    Name = person.Name,
                    Guid = person.Guid
                };
                // People are keyed by OID, which is the key ProcessLogEntryWorkItem uses to look
                // up a log entry's PersonOid.
                model.PersonDictionary.Add(newPerson.OID, newPerson);
            }

            // Counts every loaded person regardless of area, so loading 250 people gives 250.
            model.PersonOverview.TotalPersonsInArea = model.PersonDictionary.Count;

        }

        /// <summary>
        /// Load areas from source of truth
        /// </summary>
        /// <param name="model"></param>
        private void LoadAreas(ModelContainer model)
        {
            m_DatabaseFactory.GetDataManipulationFactory().GeneralObject.GetOidDictionary(out var areas,
                UniLockObjectType.Area);

            // Each key is an area OID, which is passed to Load with DaoUniqueField.D0_Oid as the
            // lookup field.
            foreach (var area in areas.Elements)
            {
                m_AreaManipulator.Load(area.Key, out var areConfig,
                    out var areBoundaries, DaoUniqueField.D0_Oid);

                // An area without either a configuration or boundaries is left out of
                // AreaConfigurations, so later work items never see it.
                if (areConfig != null && areBoundaries != null)
                {
                    // Boundaries are keyed by control point OID (KPunktOid), which is how an area
                    // is found for a log's control point; two boundaries with the same KPunktOid
                    // make ToDictionary throw.
                    var areaCfg = new AreaConfigurationModel
                    {
                        LdAreaTypeEnum = LDAreaTypeEnum.NoIn_Out_Area,
                        AreaConfiguration = areConfig,
                        AreaBoundaries = areBoundaries.ToDictionary(ab => ab.KPunktOid)
                    };
                    // Keyed by the configuration OID, which relations refer to through AreaOID.
                    model.AreaConfigurations.Add(areConfig.OID, areaCfg);
                }
            }
        }
    }
}
