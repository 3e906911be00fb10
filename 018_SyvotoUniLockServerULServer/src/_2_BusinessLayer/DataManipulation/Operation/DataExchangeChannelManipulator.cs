/*
 * Saves and loads the data exchange configuration of one exchange type: channels, items, resource
 * mappings, external and internal resources, and the bridge between channels and internal
 * resources. Saving reads back every other exchange type from the database into an ExchangeSetups
 * dictionary and a matching ExchangeResources collection. It then merges in the edited driver
 * setups and rewrites the shared tables from these in-memory collections, all inside one
 * transaction. Loading gathers the stored rows, adds default channels for known channel numbers
 * that have no stored row, and lets a type-specific factory build one TDriverSetup per channel.
 * After a save, the data is reloaded and the Updated event is raised.
 */
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DataExchange;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
	/// <summary>
	/// Data exchange manipulations
	/// </summary>
	public abstract partial class DataExchangeChannelManipulator<TDriverSetup> : DataManipulatorBase where TDriverSetup : ExchangeDriverSetup
	{
		/// <summary>
		/// Holds the internal resources; SaveDataExchange rewrites them through Save.
		/// </summary>
		private readonly IDataExchangeInternalResourcesRepository m_InternalResourcesRepository;
		/// <summary>
		/// Bridge rows are keyed by channel OID; SaveDataExchange deletes them all and then saves
		/// the full set again.
		/// </summary>
		private readonly IDataExchangeResourceBridgeRepository m_ResourceBridgeRepository;
		/// <summary>
		/// Picks the per-exchange-type factory that turns stored rows into driver setups.
		/// </summary>
		private readonly ExchangeDriverSetupFactory m_ExchangeDriverSetupFactory;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataExchangeChannelManipulator{TDriverSetup}" /> class.
		/// </summary>
		/// <param name="bizLayerFactory">The business layer factory.</param>
		/// <param name="internalResourcesRepository">The internal resources repository.</param>
		/// <param name="resourceBridgeRepository">The resource bridge repository.</param>
		protected DataExchangeChannelManipulator(IBusinessLayerFactory bizLayerFactory, IDataExchangeInternalResourcesRepository internalResourcesRepository, IDataExchangeResourceBridgeRepository resourceBridgeRepository) : base(bizLayerFactory)
		{
			m_InternalResourcesRepository = internalResourcesRepository;
			m_ResourceBridgeRepository = resourceBridgeRepository;
			// The setup factory is created here rather than passed in, so every manipulator has
			// its own instance.
			m_ExchangeDriverSetupFactory = new ExchangeDriverSetupFactory();
		}

		/// <summary>
		/// Event raised after the items have been updated.
		/// </summary>
		public event System.Action<List<TDriverSetup>> Updated;

		/// <summary>
		/// Saves the data exchange.
		/// </summary>
		/// <param name="exchangeDriverSetups">The exchange driver setups.</param>
		/// <param name="sessionInfo">The database session context information.</param>
		/// <param name="saveToLog">Flag telling us the save is to be put into the Operator logging.</param>
		/// <param name="showLog">Flag telling us whether the log entry is to be shown.</param>
		/// <param name="exchangeType">Type of the exchange.</param>
		protected void SaveDataExchange(List<TDriverSetup> exchangeDriverSetups, dbSessionInfo sessionInfo, bool saveToLog, bool showLog, DataExchangeType exchangeType)
		{
			// Every write below commits only if Complete is reached; any exception, including a
			// DataManipulationException from the validation steps, leaves the scope without
			// Complete, and the writes roll back.
			using (TransactionScope tScope = TransactionScopeFactory.Get())
			{
				// Load currently stored data
				ExchangeSetups persistedSetups = LoadUneditedDataExchanges(exchangeType);
				// Only resources referenced by the other exchange types' channels are collected
				// here, because persistedSetups was loaded without the type being saved.
				ExchangeResources persistedResources = LoadUneditedResources(persistedSetups);

				// Delete current bridge, new mappings will be included in the save below
				m_ResourceBridgeRepository.DeleteAll();

				// Include the edited resources
				AddEditedResources(exchangeDriverSetups, persistedResources);

				// Validate data
				ValidateResources(exchangeDriverSetups, persistedResources);

				// Save resources (external and internal)
				SaveResources(persistedResources);

				// Include the edited channels
				AddEditedDataExchangeChannels(exchangeDriverSetups, persistedSetups);

				// Save data exchange channels
				DataLayerWrapped.SaveDataExchangeChannels(persistedSetups.GetChannels());

				// Include the edited setups
				AddEditedDataExchangeSetups(exchangeDriverSetups, persistedResources, persistedSetups);

				// Save data exchange setups
				DataLayerWrapped.SaveDataExchangeSetups(
					persistedSetups.GetItems(),
					persistedSetups.GetPrimaryResources(),
					persistedSetups.GetSubObjects(),
					persistedSetups.GetPrimaryResourcesPrioritized(),
					persistedSetups.GetSubObjectsPrioritized());

				// Save mapped resources
				m_ResourceBridgeRepository.Save(persistedSetups.GetMappedResources());

				// Reloads the just-written data inside the still-open transaction and raises
				// Updated with it, before the log entry and before Complete.
				DataExchangeUpdated(exchangeType);

				// The operator log entry is written inside the transaction, so it rolls back with
				// the rest if Complete is not reached.
				DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(PollingLogNumber.v22004, UniLockObjectType.DataExchange), sessionInfo, saveToLog, showLog);

				// Confirm
				tScope.Complete();
			}
			// Sent only after the scope is disposed; an exception in any step above skips this
			// message.
			ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.DataExchange, ObjectChangedEvent.Modified);
		}

		/// <summary>
		/// Loads the driver setups.
		/// </summary>
		/// <param name="exchangeDriverSetups">Out placeholder for the exchange driver setup definitions</param>
		/// <param name="exchangeType">Type of the exchange.</param>
		protected void LoadDataExchange(out List<TDriverSetup> exchangeDriverSetups, DataExchangeType exchangeType)
		{
			// Get current configurations of the data exchange from the database
			List<dbDataExchangeExternalResource> resources;
			// Loads every external resource regardless of exchange type; each setup later picks
			// its own through its mapping.
			DataLayerWrapped.LoadBaseTypeObjects(out resources, DatabaseType.Default, UniLockObjectType.DataExchangeExternalResource, null, null);
			List<DomDataExchangeResource> internalResources;
			m_InternalResourcesRepository.Load(out internalResources);
			List<dbDataExchange> exchanges;
			Dictionary<long, List<dbDataExchangeItem>> items;
			Dictionary<long, List<dbDataExchangePrimaryObject>> primaryResources;
			Dictionary<long, List<dbDataExchangeSubObject>> subObjects;
			Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> primaryResourcesPrioritized;
			Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized;
			// The item and mapping dictionaries are keyed by channel OID.
			DataLayerWrapped.LoadDataExchange(out exchanges, out items, out primaryResources, out subObjects, out primaryResourcesPrioritized, out subObjectsPrioritized, exchangeType);
			Dictionary<long, List<DomDataExchangeResourceBridge>> resourceBridge;
			// The whole bridge is loaded, and GetChannelList selects each channel's entries by
			// OID.
			m_ResourceBridgeRepository.Load(out resourceBridge);
			// Guarantees a setup for each known channel number, even for channels that have never
			// been saved.
			CreateDefaultDataExchangeChannels(ref exchanges, exchangeType);

			GetDataExchangeDrivers(out exchangeDriverSetups, resources, internalResources, exchanges, items, primaryResources, subObjects, primaryResourcesPrioritized, subObjectsPrioritized, resourceBridge, exchangeType);
		}

		#region Utilities

		/// <summary>
		/// Validates the input.
		/// </summary>
		/// <param name="exchangeDriverSetups">The exchange driver setups.</param>
		protected void ValidateNotNull(List<TDriverSetup> exchangeDriverSetups)
		{
			// Only the null case fails; an empty list passes.
			var baseResult = UniLockDBResult.EmptyResultSet;
			var persistInfo = PersistFactories.PersistInfo.Get(baseResult, PersistenceInfo.PersistenceAction.SelectList, PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange, GrammarNouns.None, GrammarArticle.Definite), PersistFactories.MessageInfo.Get("ValidateDataExportDrivers  DataExportDrivers null"));
			DataManipulationException.ThrowConditional(exchangeDriverSetups == null, persistInfo, FunctionFailSeverity.Error);
		}

		/// <summary>
		/// Determines whether is data exchange empty.
		/// </summary>
		/// <param name="exchangeDriverSetups">The exchange driver setups.</param>
		/// <returns></returns>
		protected bool IsDataExchangeEmpty(List<TDriverSetup> exchangeDriverSetups)
		{
			// A null list makes Any throw ArgumentNullException, so null must be rejected
			// beforehand, for example by ValidateNotNull.
			return !exchangeDriverSetups.Any();
		}

		/// <summary>
		/// Gets the name of the exchange channel.
		/// </summary>
		/// <param name="exchangeDriverSetup">The exchange driver setup.</param>
		/// <returns></returns>
		protected string GetExchangeChannelName(TDriverSetup exchangeDriverSetup)
		{
			// ValidateResources passes null when the duplicate belongs to a channel without an
			// edited setup, so a generic name is used instead.
			if (exchangeDriverSetup == null)
			{
				return UnilockResources.UNNAMED;
			}
			// The name depends on the exchange type and channel type; the channel number is then
			// added by GetCompleteName.
			var exchangeDriverInfo = ExchangeDriverInfoFactory.Get(exchangeDriverSetup.Info.Id.ExchangeType, exchangeDriverSetup.GetChannelType());
			return exchangeDriverInfo.GetCompleteName(exchangeDriverSetup.Info.Id.ChannelNumber);
		}

		#endregion Utilities

		#region Private Methods

		private static IEnumerable<DataExchangeType> GetExclusiveDataExchangeTypes(DataExchangeType exchangeType)
		{
			// Example: with enum values Invalid, X, Y and Z and an exchangeType of Y, the result
			// is X and Z.
			var exclusiveTypes = System.Enum.GetValues(typeof (DataExchangeType)).Cast<DataExchangeType>().ToList();
			exclusiveTypes.Remove(DataExchangeType.Invalid);
			exclusiveTypes.Remove(exchangeType);
			return exclusiveTypes;
		}

		private static void CreateDefaultDataExchangeChannels(ref List<dbDataExchange> dataExchangeChannels, DataExchangeType exchangeType)
		{
			// The check compares only channel numbers, so the list must hold channels of a single
			// exchange type.
			foreach (DataExchangeChannelNumber channelNumber in DataExchangeChannelNumberUtils.GetKnown())
			{
				if (!dataExchangeChannels.Exists(dtp => dtp.ChannelNumber == channelNumber))
				{
					// Default channels get their OID from the exchange type and channel number, so
					// a later save of that channel uses the same OID.
					dataExchangeChannels.Add(new dbDataExchange(ExchangeDriverInfo.GetOid(new ExchangeDriverId(exchangeType, channelNumber)), exchangeType, 0, channelNumber, false));
				}
			}
		}

		private static bool GetResourcesMapping(ExchangeResources persistedResources, TDriverSetup exchangeDriverSetup, out ExchangeResourceMapping mapping)
		{
			// Setups that don't implement the conversion interface count as a success with an
			// empty mapping.
			mapping = new ExchangeResourceMapping();

			var setupAsConvertable = exchangeDriverSetup as IExchangeDriverSetupConvertMapping;
			// ConvertMapping replaces the empty mapping through its out parameter; only a false
			// result makes this method fail.
			if (setupAsConvertable != null && setupAsConvertable.ConvertMapping(persistedResources, out mapping) == false)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds one driver setup per channel of the exchange type from the channel's stored items and mappings.
		/// Every setup gets the whole resource lists and picks its own resources from them by its mapping.
		/// </summary>
		private void GetDataExchangeDrivers(out List<TDriverSetup> exchangeDriverSetups, List<dbDataExchangeExternalResource> resources, List<DomDataExchangeResource> internalResources, List<dbDataExchange> exchanges, Dictionary<long, List<dbDataExchangeItem>> items, Dictionary<long, List<dbDataExchangePrimaryObject>> primaryResources, Dictionary<long, List<dbDataExchangeSubObject>> subObjects, Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> primaryResourcesPrioritized, Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized, Dictionary<long, List<DomDataExchangeResourceBridge>> resourceBridge, DataExchangeType exchangeType)
		{
			exchangeDriverSetups = new List<TDriverSetup>();
			// Each exchange type has its own factory, which decides the concrete setup class.
			IExchangeDriverSetupFactory driverSetupFactory = m_ExchangeDriverSetupFactory.Get(exchangeType);
			// Default channels may be added without a stored row, so the list is filtered by type
			// again here.
			foreach (dbDataExchange exchangeChannel in exchanges.Where(e => e.ExchangeType == exchangeType))
			{
				var setupInfo = new ExchangeDriverSetupInfo(exchangeChannel, GetChannelList(items, exchangeChannel.OID), GetChannelList(primaryResources, exchangeChannel.OID), GetChannelList(subObjects, exchangeChannel.OID),
					GetChannelList(primaryResourcesPrioritized, exchangeChannel.OID), GetChannelList(subObjectsPrioritized, exchangeChannel.OID), GetChannelList(resourceBridge, exchangeChannel.OID), resources, internalResources);
				// A setup that is not a TDriverSetup is silently left out of the result.
				var driverSetup = driverSetupFactory.Create(setupInfo) as TDriverSetup;
				if (driverSetup != null)
				{
					exchangeDriverSetups.Add(driverSetup);
				}
			}
		}

		/// <summary>
		/// Null (read by the setup info as an empty list) when the channel has no stored entries.
		/// </summary>
		private static List<T> GetChannelList<T>(Dictionary<long, List<T>> channelLists, long channelOid)
		{
			List<T> channelList;
			return channelLists != null && channelLists.TryGetValue(channelOid, out channelList) ? channelList : null;
		}

		private ExchangeSetups LoadUneditedDataExchanges(DataExchangeType exchangeType)
		{
			// Get current data exchange configuration from database
			var dataExchange = new ExchangeSetups();
			// Each type except Invalid and the one being saved is read back, so its rows can be
			// written again unchanged after the shared tables are cleared.
			foreach (DataExchangeType exclusiveType in GetExclusiveDataExchangeTypes(exchangeType))
			{
				List<dbDataExchange> tmpExchanges;
				Dictionary<long, List<dbDataExchangeItem>> tmpItems;
				Dictionary<long, List<dbDataExchangePrimaryObject>> tmpPrimaryResources;
				Dictionary<long, List<dbDataExchangeSubObject>> tmpSubObjects;
				Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> tmpPrimaryResourcesPrioritized;
				Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> tmpSubObjectsPrioritized;
				DataLayerWrapped.LoadDataExchange(out tmpExchanges, out tmpItems, out tmpPrimaryResources, out tmpSubObjects, out tmpPrimaryResourcesPrioritized, out tmpSubObjectsPrioritized, exclusiveType);
				Dictionary<long, List<DomDataExchangeResourceBridge>> tmpResourceBridge;
				// The bridge is read here, before SaveDataExchange calls DeleteAll, so the other
				// types' mappings survive in memory and are saved again.
				m_ResourceBridgeRepository.Load(out tmpResourceBridge);
				// Default channels are added for the other types too, so they are saved as rows as
				// well.
				CreateDefaultDataExchangeChannels(ref tmpExchanges, exclusiveType);

				foreach (dbDataExchange exchangeChannel in tmpExchanges)
				{
					var dataExchangeSetup = new ExchangeSetup(exchangeChannel);
					// Lists with no stored entries stay unset, and the ExchangeSetup getters then
					// return empty lists.
					if (tmpItems.ContainsKey(exchangeChannel.OID)) dataExchangeSetup.Items = tmpItems[exchangeChannel.OID];
					if (tmpPrimaryResources.ContainsKey(exchangeChannel.OID)) dataExchangeSetup.Mapping.PrimaryResources = tmpPrimaryResources[exchangeChannel.OID];
					if (tmpSubObjects.ContainsKey(exchangeChannel.OID)) dataExchangeSetup.Mapping.SubObjects = tmpSubObjects[exchangeChannel.OID];
					if (tmpPrimaryResourcesPrioritized.ContainsKey(exchangeChannel.OID)) dataExchangeSetup.Mapping.PrimaryResourcesPrioritized = tmpPrimaryResourcesPrioritized[exchangeChannel.OID];
					if (tmpSubObjectsPrioritized.ContainsKey(exchangeChannel.OID)) dataExchangeSetup.Mapping.SubObjectsPrioritized = tmpSubObjectsPrioritized[exchangeChannel.OID];
					if (tmpResourceBridge.ContainsKey(exchangeChannel.OID)) dataExchangeSetup.Mapping.MappedResources = tmpResourceBridge[exchangeChannel.OID];
					// Dictionary.Add throws on a duplicate ExchangeDriverId, so each type and
					// channel-number pair may appear only once.
					dataExchange.Add(new ExchangeDriverId(exchangeChannel.ExchangeType, exchangeChannel.ChannelNumber), dataExchangeSetup);
				}
			}
			return dataExchange;
		}

		private ExchangeResources LoadUneditedResources(ExchangeSetups uneditedSetups)
		{
			// Get current resource configuration from database
			List<dbDataExchangeExternalResource> tmpResources;
			// All external resources are read; only those referenced by some channel's mapping are
			// kept.
			DataLayerWrapped.LoadBaseTypeObjects(out tmpResources, DatabaseType.Default, UniLockObjectType.DataExchangeExternalResource, null, null);
			List<DomDataExchangeResource> tmpInternalResources;
			m_InternalResourcesRepository.Load(out tmpInternalResources);

			var resources = new ExchangeResources();
			// A resource used by two channels is added once under each channel id.
			foreach (ExchangeSetup exchangeSetup in uneditedSetups.Values)
			{
				var exchangeId = new ExchangeDriverId(exchangeSetup.Channel.ExchangeType, exchangeSetup.Channel.ChannelNumber);
				foreach (dbDataExchangeExternalResource externalResource in tmpResources)
				{
					// Normal
					if (exchangeSetup.Mapping.PrimaryResources.Any(p => p.PrimaryObjectId == externalResource.OID))
					{
						resources.External.Add(exchangeId, externalResource);
						// The continue stops a resource listed both as normal and as prioritized
						// from being added twice to the same channel.
						continue;
					}

					// Prioritized
					if (exchangeSetup.Mapping.PrimaryResourcesPrioritized.Any(p => p.PrimaryObjectId == externalResource.OID))
					{
						resources.External.Add(exchangeId, externalResource);
					}
				}

				// Internal resources are matched by Guid against the bridge entries of the
				// channel.
				foreach (DomDataExchangeResource internalResource in tmpInternalResources)
				{
					if (exchangeSetup.Mapping.MappedResources.Any(m => m.ResourceGuid == internalResource.Guid))
					{
						resources.Internal.Add(exchangeId, internalResource);
					}
				}
			}
			return resources;
		}

		private void AddEditedResources(List<TDriverSetup> exchangeDriverSetups, ExchangeResources exchangeResources)
		{
			// Setups are merged in list order, on top of the other types' resources.
			foreach (TDriverSetup exchangeDriverSetup in exchangeDriverSetups)
			{
				// A null setup or one without the selection interface adds nothing.
				var setupAsConvertable = exchangeDriverSetup as IExchangeDriverSetupConvertSelection;
				// ConvertSelection adds the setup's chosen resources to the shared collection; a
				// false result aborts the whole save.
				if (setupAsConvertable != null && setupAsConvertable.ConvertSelection(exchangeResources) == false)
				{
					var persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.UniqueKeyError, PersistenceInfo.PersistenceAction.Insert, PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange, GrammarNouns.None, GrammarArticle.Definite), PersistFactories.MessageInfo.Get($"AddEditedResources - ExchangeType={exchangeDriverSetup.Info.Id.ExchangeType} ChannelNumber={exchangeDriverSetup.Info.Id.ChannelNumber}"));
					DataManipulationException.Throw(persistInfo, FunctionFailSeverity.Error);
				}
			}
		}

		private void ValidateResources(List<TDriverSetup> exchangeDriverSetups, ExchangeResources exchangeResources)
		{
			// Names are checked per channel id, so two channels may each use the same ObjectName.
			var duplicateCheck = new Dictionary<ExchangeDriverId, List<string>>();
			// Covers both the other types' persisted resources and those just added from the
			// edited setups.
			foreach (var exchangeChannel in exchangeResources.External.Elements)
			{
				if (duplicateCheck.ContainsKey(exchangeChannel.Key) == false)
				{
					duplicateCheck.Add(exchangeChannel.Key, new List<string>());
				}
				foreach (dbDataExchangeExternalResource exchangeResource in exchangeChannel.Value)
				{
					// Example: with names "A", "B" and "A" on one channel, the first two are
					// recorded and the third one throws.
					if (duplicateCheck[exchangeChannel.Key].Contains(exchangeResource.ObjectName) == false)
					{
						duplicateCheck[exchangeChannel.Key].Add(exchangeResource.ObjectName);
						continue;
					}

					// FirstOrDefault yields null when the duplicate lies on a channel of another
					// exchange type, and the naming helpers fall back to generic texts.
					TDriverSetup exchangeDriverSetup = exchangeDriverSetups.FirstOrDefault(d => d.Info.Id == exchangeChannel.Key);
					string exchangeChannelName = GetExchangeChannelName(exchangeDriverSetup);
					string resourceNaming = GetResourceNaming(exchangeDriverSetup);

					// The last argument is the translated message with the channel name, the
					// resource naming and the duplicated name.
					var persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.UniqueKeyError, PersistenceInfo.PersistenceAction.SelectList, PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange, GrammarNouns.None, GrammarArticle.Definite), PersistFactories.MessageInfo.Get($"AddEditedResources - ExchangeType={exchangeChannel.Key.ExchangeType} ChannelNumber={exchangeChannel.Key.ChannelNumber}"), $"{string.Format(UnilockResources.DATA_EXCHANGE_ERROR_MULTIPLE_IDENTICAL_EXTERNAL_RESOURCES, exchangeChannelName, resourceNaming, exchangeResource.ObjectName)}");
					DataManipulationException.Throw(persistInfo, FunctionFailSeverity.Error);
				}
			}
		}

		private static string GetResourceNaming(TDriverSetup exchangeDriverSetup)
		{
			// Mirrors GetExchangeChannelName: with no setup, a generic resources text is used.
			if (exchangeDriverSetup == null)
			{
				return UnilockResources.RESOURCES;
			}

			return ExchangeExternalResourceNaming.Get(exchangeDriverSetup.Info.Id.ExchangeType, exchangeDriverSetup.GetChannelType());
		}

		private void SaveResources(ExchangeResources exchangeResources)
		{
			// All stored external resources are deleted and only the collected set is saved, so
			// resources no longer referenced by any channel are dropped.
			DataLayerWrapped.DeleteAllBaseTypeObjects(UniLockObjectType.DataExchangeExternalResource);
			DataLayerWrapped.SaveBaseTypeDomObjects(exchangeResources.External.Get(), UniLockObjectType.DataExchangeExternalResource);

			// Internal resources are saved through their own repository, not through the data
			// layer.
			m_InternalResourcesRepository.Save(exchangeResources.Internal.Get());
		}

		private void AddEditedDataExchangeChannels(List<TDriverSetup> exchangeDriverSetups, ExchangeSetups exchangeSetups)
		{
			foreach (TDriverSetup exchangeDriverSetup in exchangeDriverSetups)
			{
				if (exchangeDriverSetup == null)
				{
					continue;
				}

				dbDataExchange dataExchangeChannel;
				// Convert yields the channel row; a false result aborts the save.
				if (exchangeDriverSetup.Convert(out dataExchangeChannel))
				{
					// The new entry has only the channel; its items and mapping are added by
					// AddEditedDataExchangeSetups once the channels are saved.
					exchangeSetups.Add(exchangeDriverSetup.Info.Id, new ExchangeSetup(dataExchangeChannel));
					continue;
				}

				var persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.UniqueKeyError, PersistenceInfo.PersistenceAction.Insert, PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange, GrammarNouns.None, GrammarArticle.Definite), PersistFactories.MessageInfo.Get($"AddEditedDataExchangeChannels - ExchangeType={exchangeDriverSetup.Info.Id.ExchangeType} ChannelNumber={exchangeDriverSetup.Info.Id.ChannelNumber}"));
				DataManipulationException.Throw(persistInfo, FunctionFailSeverity.Error);
			}
		}

		private void AddEditedDataExchangeSetups(List<TDriverSetup> exchangeDriverSetups, ExchangeResources persistedResources, ExchangeSetups exchangeSetups)
		{
			// Runs after SaveResources and SaveDataExchangeChannels, so the conversions below read
			// persistedResources as they were saved.
			foreach (TDriverSetup exchangeDriverSetup in exchangeDriverSetups)
			{
				if (exchangeDriverSetup == null)
				{
					continue;
				}

				// Only ids that AddEditedDataExchangeChannels has registered are filled in.
				if (exchangeSetups.ContainsKey(exchangeDriverSetup.Info.Id) == false)
				{
					continue;
				}

				ExchangeSetup exchangeSetup = exchangeSetups[exchangeDriverSetup.Info.Id];
				if (exchangeSetup == null)
				{
					continue;
				}

				List<dbDataExchangeItem> items;
				ExchangeResourceMapping mapping;
				// Short-circuit: the mapping is converted only when the items have converted.
				if (exchangeDriverSetup.ConvertItems(persistedResources, out items) &&
					GetResourcesMapping(persistedResources, exchangeDriverSetup, out mapping))
				{
					// Items and mapping are replaced as a whole, not merged with earlier values.
					exchangeSetup.Items = items;
					exchangeSetup.Mapping = mapping;
					continue;
				}

				var persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.UniqueKeyError, PersistenceInfo.PersistenceAction.Insert, PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange, GrammarNouns.None, GrammarArticle.Definite), PersistFactories.MessageInfo.Get($"AddEditedDataExchangeSetups - ExchangeType={exchangeDriverSetup.Info.Id.ExchangeType} ChannelNumber={exchangeDriverSetup.Info.Id.ChannelNumber}"));
				DataManipulationException.Throw(persistInfo, FunctionFailSeverity.Error);
			}
		}

		private void DataExchangeUpdated(DataExchangeType exchangeType)
		{
			List<TDriverSetup> driverSetups;
			// Reads the saved state back through the normal load path, including the default
			// channels.
			LoadDataExchange(out driverSetups, exchangeType);
			NotifyUpdated(driverSetups);
		}

		private void NotifyUpdated(List<TDriverSetup> exchangeDriverSetups)
		{
			// Copying the delegate first means an unsubscribe between the check and the call
			// cannot make the call hit null.
			var handler = Updated;
			if (handler != null)
			{
				handler(exchangeDriverSetups);
			}
		}

		#endregion Private Methods

		#region Classes

		/// <summary>
		/// Keyed by exchange type and channel number; the getters flatten the per-channel lists
		/// into single lists for the data layer.
		/// </summary>
		private class ExchangeSetups : Dictionary<ExchangeDriverId, ExchangeSetup>
		{
			/// <summary>
			/// Each getter builds a new list in the dictionary's enumeration order.
			/// </summary>
			public List<dbDataExchange> GetChannels()
			{
				var channels = new List<dbDataExchange>();
				foreach (var pair in this)
				{
					channels.Add(pair.Value.Channel);
				}
				return channels;
			}

			public List<dbDataExchangeItem> GetItems()
			{
				var items = new List<dbDataExchangeItem>();
				foreach (var pair in this)
				{
					items.AddRange(pair.Value.Items);
				}
				return items;
			}

			public List<dbDataExchangePrimaryObject> GetPrimaryResources()
			{
				var primaryResources = new List<dbDataExchangePrimaryObject>();
				foreach (var pair in this)
				{
					primaryResources.AddRange(pair.Value.Mapping.PrimaryResources);
				}
				return primaryResources;
			}

			public List<dbDataExchangeSubObject> GetSubObjects()
			{
				var subObjects = new List<dbDataExchangeSubObject>();
				foreach (var pair in this)
				{
					subObjects.AddRange(pair.Value.Mapping.SubObjects);
				}
				return subObjects;
			}

			public List<dbDataExchangePrimaryObjectPrioritized> GetPrimaryResourcesPrioritized()
			{
				var primaryResourcesPrioritized = new List<dbDataExchangePrimaryObjectPrioritized>();
				foreach (var pair in this)
				{
					primaryResourcesPrioritized.AddRange(pair.Value.Mapping.PrimaryResourcesPrioritized);
				}
				return primaryResourcesPrioritized;
			}

			public List<dbDataExchangeSubObjectPrioritized> GetSubObjectsPrioritized()
			{
				var subObjectsPrioritized = new List<dbDataExchangeSubObjectPrioritized>();
				foreach (var pair in this)
				{
					subObjectsPrioritized.AddRange(pair.Value.Mapping.SubObjectsPrioritized);
				}
				return subObjectsPrioritized;
			}

			public List<DomDataExchangeResourceBridge> GetMappedResources()
			{
				var mappedResources = new List<DomDataExchangeResourceBridge>();
				foreach (var pair in this)
				{
					mappedResources.AddRange(pair.Value.Mapping.MappedResources);
				}
				return mappedResources;
			}
		}

		/// <summary>
		/// Wraps one channel row with its items and resource mapping while a save is in progress.
		/// </summary>
		private class ExchangeSetup
		{
			public ExchangeSetup(dbDataExchange channel)
			{
				Channel = channel;
			}

			public dbDataExchange Channel { get; private set; }

			private List<dbDataExchangeItem> m_Items;
			public List<dbDataExchangeItem> Items
			{
				// Never returns null: a missing or null-assigned list is replaced by a new empty
				// list on read.
				get { return m_Items ?? (m_Items = new List<dbDataExchangeItem>()); }
				set { m_Items = value; }
			}

			private ExchangeResourceMapping m_Mapping;
			public ExchangeResourceMapping Mapping
			{
				// Mapping is lazily created the same way, so callers can add to its lists without
				// a null check.
				get { return m_Mapping ?? (m_Mapping = new ExchangeResourceMapping()); }
				set { m_Mapping = value; }
			}
		}

		#endregion Classes
	}
}
