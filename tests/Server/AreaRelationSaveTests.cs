/*
 * Saves an empty list of area person relations through AreaManipulator. One answer function serves
 * both the business-layer factory and an internal data-manipulation handler. The test checks that
 * a refused write of the last processed log position fails the whole save.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// Area monitoring stores its person relations together with the last processed log id; when
    /// that id cannot be stored, the save is reported as failed.
    /// </summary>
    public class AreaRelationSaveTests
    {
        [Fact]
        public void RelationsWhoseLogPositionIsNotStoredAreReportedAsNotSaved()
        {
            // Filled in after the fake is built, because the handler is created from the same
            // Answer function that returns it.
            object handling = null;
            var savedElements = new List<GeneralElementType>();
            object Answer(string name, object[] args)
            {
                switch (name)
                {
                    // The factory hands out the internal handler, so the manipulator's data calls
                    // come back to Answer.
                    case "GetDataManipulationFactory":
                        return handling;
                    // Deleting the old relations succeeds, so the refused element write is the
                    // only failure in the save.
                    case "DeleteBaseTypeObjects":
                        return UniLockDBResult.OK;
                    // Matches only a one-argument Save of a general element and records that
                    // element's type.
                    case "Save" when args.Length == 1 && args[0] is DomGeneralElement element:
                        // The general element store refuses the write (Error).
                        savedElements.Add(element.ElementType);
                        return UniLockDBResult.Error;
                }
                return null;
            }
            // Looks up the internal interface by name through reflection, because the test names
            // it only as a string.
            var internalHandler = typeof(AreaManipulator).Assembly.GetType("Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.IDataManipulationHandlerInternal");
            // Builds the fake by invoking Create on InterfaceFake closed over that interface.
            handling = typeof(InterfaceFake<>).MakeGenericType(internalHandler).GetMethod("Create").Invoke(null, new object[] { (Func<string, object[], object>)Answer });
            var areas = new AreaManipulator(InterfaceFake<IBusinessLayerFactory>.Create(Answer), null);

            // The relation list is empty, so the only general element written is the log position.
            var result = areas.SaveAreaPersonRelations(812, new List<LDAreaRelationEvent>());

            // Exactly one element write, of type LastProcessedAreaLog; its Error answer must make
            // the result not OK.
            Assert.Equal(GeneralElementType.LastProcessedAreaLog, Assert.Single(savedElements));
            Assert.False(result.IsOk);
        }
    }
}
