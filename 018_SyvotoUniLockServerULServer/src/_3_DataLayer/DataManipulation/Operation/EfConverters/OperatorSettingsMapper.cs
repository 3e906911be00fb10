/*
 * Maps operator settings between two shapes. The settings entity holds six flat collections of
 * rows (bool, string, long, double, OID and datetime), each row tagged with an object name and a
 * value name. The domain OperatorSettings groups values per object name. Reading replays every row
 * into the matching typed setter. Writing clears all six collections and regenerates one row per
 * value from the domain objects, so the entity mirrors the domain object completely. Window number
 * and instance id are copied as plain fields.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters {
    internal class OperatorSettingsMapper {
        /// <summary>
        /// Returns null for a null entity. Otherwise it returns a fresh model whose content depends
        /// only on the rows present, with each row becoming one setter call keyed by object name,
        /// then value name.
        /// </summary>
        public OperatorSettings MapToDomainModel(efOperatorSetting efObject)
        {
            if (efObject == null)
                return null;

            var model = new OperatorSettings {
                                                 WindowNumber = efObject.WindowNumber,
                                                 InstanceId = efObject.InstanceId
                                             };

            // Rows are applied in collection order. An object name with no rows of some type
            // simply gets no values of that type.
            foreach (var entityObject in efObject.BoolElements)
                model.SetBoolValue(entityObject.ObjectName, entityObject.ValueName, entityObject.Value);

            foreach (var entityObject in efObject.StringElements)
                model.SetStringValue(entityObject.ObjectName, entityObject.ValueName, entityObject.Value);

            foreach (var entityObject in efObject.LongElements)
                model.SetLongValue(entityObject.ObjectName, entityObject.ValueName, entityObject.Value);

            foreach (var entityObject in efObject.DoubleElements)
                model.SetDoubleValue(entityObject.ObjectName, entityObject.ValueName, entityObject.Value);

            foreach (var entityObject in efObject.OidElements)
                model.SetOidValue(entityObject.ObjectName, entityObject.ValueName, entityObject.Value);

            foreach (var efOperatorSettingsDatetimeElement in efObject.DatetimeElements)
                model.SetDatetimeValue(efOperatorSettingsDatetimeElement.ObjectName, efOperatorSettingsDatetimeElement.ValueName, efOperatorSettingsDatetimeElement.Value);

            return model;
        }

        /// <summary>
        /// Expects both arguments to be non-null. It fills the existing entity in place instead of
        /// creating one, so the caller keeps its own entity instance.
        /// </summary>
        public void MapToEntityObject(efOperatorSetting entityObject, OperatorSettings domainObject)
        {
            entityObject.WindowNumber = domainObject.WindowNumber;
            entityObject.InstanceId = domainObject.InstanceId;
            // All six collections are emptied before rebuilding. A value removed from the domain
            // settings therefore leaves no stale row behind, and an unchanged value is not
            // doubled; without this step every save would append another copy of each value.
            entityObject.BoolElements.Clear();
            entityObject.LongElements.Clear();
            entityObject.StringElements.Clear();
            entityObject.DoubleElements.Clear();
            entityObject.DatetimeElements.Clear();
            entityObject.OidElements.Clear();

            // Each domain object name expands into rows across the typed collections. Example: an
            // object "Grid" holding bool Visible=true and long Width=200 yields one bool row
            // (Grid, Visible, true) and one long row (Grid, Width, 200), and nothing in the other
            // four collections.
            foreach (var settingsObject in domainObject.Objects) {
                // Every row repeats the object name from the outer key, because the entity has no
                // per-object grouping.
                foreach (var item in settingsObject.Value.BoolElements)
                    entityObject.BoolElements.Add(new efOperatorSettingsBoolElement {
                                                                                        ObjectName = settingsObject.Key,
                                                                                        ValueName = item.Key,
                                                                                        Value = item.Value
                                                                                    });

                foreach (var item in settingsObject.Value.StringElements)
                    entityObject.StringElements.Add(new efOperatorSettingsStringElement {
                                                                                            ObjectName = settingsObject.Key,
                                                                                            ValueName = item.Key,
                                                                                            Value = item.Value
                                                                                        });

                foreach (var item in settingsObject.Value.LongElements)
                    entityObject.LongElements.Add(new efOperatorSettingsLongElement {
                                                                                        ObjectName = settingsObject.Key,
                                                                                        ValueName = item.Key,
                                                                                        Value = item.Value
                                                                                    });

                foreach (var item in settingsObject.Value.DoubleElements)
                    entityObject.DoubleElements.Add(new efOperatorSettingsDoubleElement {
                                                                                          ObjectName = settingsObject.Key,
                                                                                          ValueName = item.Key,
                                                                                          Value = item.Value
                                                                                      });

                foreach (var item in settingsObject.Value.OidElements)
                    entityObject.OidElements.Add(new efOperatorSettingsOidElement {
                                                                                      ObjectName = settingsObject.Key,
                                                                                      ValueName = item.Key,
                                                                                      Value = item.Value
                                                                                  });

                foreach (var item in settingsObject.Value.DatetimeElements)
                    entityObject.DatetimeElements.Add(new efOperatorSettingsDatetimeElement {
                                                                                                ObjectName = settingsObject.Key,
                                                                                                ValueName = item.Key,
                                                                                                Value = item.Value
                                                                                            });
            }
        }
    }
}
