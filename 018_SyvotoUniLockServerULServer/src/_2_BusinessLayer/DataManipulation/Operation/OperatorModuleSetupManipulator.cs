/*
 * Saves and loads the operator module setup, which is kept as a single general element of type
 * Operator_Module. Both public methods catch every exception, trace it and return an Error result
 * instead of throwing. Save checks the operator name only when the module is enabled, maps the
 * setup to a DomGeneralElement and stores it through the general-element manipulator. After a
 * successful save of a disabled module, it resets the admin password through the operator
 * manipulator. Load reads the element back and maps it into an OperatorModuleSetup.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
	using System;
	using Common.Types.DataContracts.DAO;
	using Factory;
	using Common.CommonClassLib.DataManipulation;
	using SharedLibrary.Tracing;
	using UniLockDBResult = Common.Types.UniLockDBResult;

	using ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

	public class OperatorModuleSetupManipulator : DataManipulatorBase, IOperatorModuleSetupManipulator
	{
		/// <summary>
		/// Both manipulators are Lazy, so each is resolved only on first Value access; Save touches
		/// m_OperatorManipulator only when it disables the module.
		/// </summary>
		private readonly Lazy<IGeneralElementManipulator> m_GeneralElementsManipulator;
		private readonly Lazy<IOperatorManipulator> m_OperatorManipulator;
		private readonly Exceptions.IPersistenceFactories m_PersistFactories;
		private readonly OperatorModuleSetupMapper m_OperatorModuleSetupMapper;

		public OperatorModuleSetupManipulator(IBusinessLayerFactory bizLayerFactory, Lazy<IGeneralElementManipulator> generalElementsManipulator, Lazy<IOperatorManipulator> operatorManipulator) : base(bizLayerFactory)
		{
			m_GeneralElementsManipulator = generalElementsManipulator ?? throw new ArgumentNullException(nameof(generalElementsManipulator));

			m_OperatorManipulator = operatorManipulator ?? throw new ArgumentNullException(nameof(operatorManipulator));
			// The factories are built once per instance and are used to turn failures and caught
			// exceptions into UniLockDBResult values.
			m_PersistFactories = new Exceptions.PersistenceFactories(false);

			m_OperatorModuleSetupMapper = new OperatorModuleSetupMapper();
		}

		public UniLockDBResult Save(OperatorModuleSetup operatorModule)
		{
			UniLockDBResult dbResult;
			try
			{
				// The name is validated only when enabling, so a disabled setup is saved with
				// whatever name it holds.
				if (operatorModule.Enabled)
				{
					dbResult = ValidateOperatorModuleSetup(operatorModule.Name);
					if (!dbResult.IsOk)
					{
						return dbResult;
					}
				}

				dbResult = SaveOperatorModuleSetup(operatorModule);

				// The admin password is reset only after a successful save of a disabled module; a
				// failed save leaves it untouched.
				if (dbResult.IsOk && !operatorModule.Enabled)
				{
					m_OperatorManipulator.Value.ResetAdminPassword();
				}

			}
			catch (Exception e)
			{
				dbResult = m_PersistFactories.UniLockDbResult.Get(e, Common.Types.DataContracts.Enums.UniLockDBResultEnums.Error, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.OperatorModule));
				SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name} {e}");
			}
			return dbResult;
		}

		public UniLockDBResult Load(out OperatorModuleSetup operatorModule)
		{
			// The out value starts as null so that an exception thrown before mapping hands the
			// caller null alongside the Error result.
			operatorModule = null;
			UniLockDBResult dbResult;
			try
			{
				dbResult = LoadOperatorModuleSetup(out operatorModule);
			}
			catch (Exception e)
			{
				dbResult = m_PersistFactories.UniLockDbResult.Get(e, Common.Types.DataContracts.Enums.UniLockDBResultEnums.Error, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.OperatorModule));
				SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{e.GetType().Name} {e}");
			}
			return dbResult;
		}

		#region privates

		private UniLockDBResult ValidateOperatorModuleSetup(string operatorName)
		{
			if (!OperatorModuleSetup.IsValidOperatorName(operatorName))
			{
				// An invalid name returns InvalidFunctionParameters without saving anything, so
				// Save stops before SaveOperatorModuleSetup.
				return m_PersistFactories.UniLockDbResult.Get(Common.Types.DataContracts.Enums.UniLockDBResultEnums.InvalidFunctionParameters, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Edit, m_PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.OperatorModule));
			}

			return UniLockDBResult.OK;
		}

		private UniLockDBResult SaveOperatorModuleSetup(OperatorModuleSetup operatorModuleSetup)
		{
			DomGeneralElement generalElement = m_OperatorModuleSetupMapper.MapToGeneralElement(operatorModuleSetup);
			UniLockDBResult dbResult = m_GeneralElementsManipulator.Value.Save(generalElement);
			if (!dbResult.IsOk)
			{
				// A failed save is rewrapped with the inner result code, tagged as an Edit on an
				// OperatorModule object.
				return m_PersistFactories.UniLockDbResult.Get(dbResult.Result, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Edit, m_PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.OperatorModule));
			}
			return dbResult;
		}

		private UniLockDBResult LoadOperatorModuleSetup(out OperatorModuleSetup operatorModuleSetup)
		{
			UniLockDBResult dbResult = m_GeneralElementsManipulator.Value.Load(out DomGeneralElement dom, Common.Types.DataContracts.Enums.GeneralElementType.Operator_Module);

			// Mapping runs before the load result is checked, so the out value is filled from
			// whatever element the load returned, even when the result is not OK.
			operatorModuleSetup = m_OperatorModuleSetupMapper.MapToOperatorModule(dom);
			if (!dbResult.IsOk)
			{
				// A failed load is rewrapped with the inner result code, tagged as a Load on an
				// OperatorModule object.
				return m_PersistFactories.UniLockDbResult.Get(dbResult.Result, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.OperatorModule));
			}
			return dbResult;
		}
		#endregion
	}
}
