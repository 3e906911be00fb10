/*
 * Converts an operator settings entity, with its six typed element collections (bool, string,
 * long, double, OID, datetime), into the domain settings object and back. Each element row carries
 * an object name, a value name and a value. Reading passes every row to the domain object's setter
 * for its type. Writing rebuilds the collections from the domain object's per-object dictionaries.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSettings
{
    internal class OperatorSettingsMapper 
    {
        public OperatorSettingsMapper()
        {
        }

        public Common.Types.DataContracts.DAO.OperatorSettings MapToDomainModel(efOperatorSetting efObject)
        {
            // A missing entity maps to null instead of an empty settings object.
            if (efObject == null)
            {
                return null;
            }

            // Only the window number and instance id are plain fields; everything else arrives
            // through the typed loops below.
            var domainObject = new Common.Types.DataContracts.DAO.OperatorSettings()
                               {
                                   WindowNumber = efObject.WindowNumber,
                                   InstanceId = efObject.InstanceId,
                               };

            // Each row's object name and value name are passed with its value to the setter for
            // its type.
            foreach (var boolSetting in efObject.BoolElements)
            {
                domainObject.SetBoolValue(boolSetting.ObjectName,boolSetting.ValueName,boolSetting.Value);
            }

            foreach (var stringSetting in efObject.StringElements)
            {
                domainObject.SetStringValue(stringSetting.ObjectName, stringSetting.ValueName, stringSetting.Value);
            }

            foreach (var longSetting in efObject.LongElements)
            {
                domainObject.SetLongValue(longSetting.ObjectName, longSetting.ValueName, longSetting.Value);
            }

            foreach (var doubleSetting in efObject.DoubleElements)
            {
                domainObject.SetDoubleValue(doubleSetting.ObjectName, doubleSetting.ValueName, doubleSetting.Value);
            }

            foreach (var oidSetting in efObject.OidElements)
            {
                domainObject.SetOidValue(oidSetting.ObjectName, oidSetting.ValueName, oidSetting.Value);
            }

            foreach (var datetimeSetting in efObject.DatetimeElements)
            {
                domainObject.SetDatetimeValue(datetimeSetting.ObjectName, datetimeSetting.ValueName, datetimeSetting.Value);
            }

            return domainObject;
        }

        /// <summary>
        /// There is no null check here, so both arguments must be non-null and the entity's element
        /// collections must exist, because they are cleared and refilled.
        /// </summary>
        public void MapToEntityObject(efOperatorSetting entityObject, Common.Types.DataContracts.DAO.OperatorSettings domainObject)
        {

            // The two plain fields are copied before the element collections are rebuilt.
            entityObject.WindowNumber = domainObject.WindowNumber;
            entityObject.InstanceId = domainObject.InstanceId;

            // All six collections are emptied before refilling, so the entity ends up holding
            // exactly the domain object's values. Without the clears, settings removed from the
            // domain object would remain and kept ones would be added a second time.
            entityObject.BoolElements.Clear();
            entityObject.LongElements.Clear();
            entityObject.StringElements.Clear();
            entityObject.DatetimeElements.Clear();
            entityObject.OidElements.Clear();
            entityObject.DoubleElements.Clear();

            // Each typed value is copied under its object name and value name.
            foreach (var objectEntry in domainObject.Objects)
            {
                // objectEntry.Key becomes the object name of every row added in this pass, and
                // each inner dictionary key becomes the value name. Example: object "Grid" with
                // the bool entry "Visible" = true yields one bool row (Grid, Visible, true).
                foreach (var boolEntry in objectEntry.Value.BoolElements)
                {
                    entityObject.BoolElements.Add(new efOperatorSettingsBoolElement()
                                                  {ObjectName = objectEntry.Key, ValueName = boolEntry.Key, Value = boolEntry.Value});
                }

                foreach (var stringEntry in objectEntry.Value.StringElements)
                {
                    entityObject.StringElements.Add(new efOperatorSettingsStringElement()
                                                    {
                                                        ObjectName = objectEntry.Key,
                                                        ValueName = stringEntry.Key,
                                                        Value = stringEntry.Value
                                                    });
                }

                foreach (var longEntry in objectEntry.Value.LongElements)
                {
                    entityObject.LongElements.Add(new efOperatorSettingsLongElement()
                                                  {ObjectName = objectEntry.Key, ValueName = longEntry.Key, Value = longEntry.Value});
                }

                foreach (var doubleEntry in objectEntry.Value.DoubleElements)
                {
                    entityObject.DoubleElements.Add(new efOperatorSettingsDoubleElement()
                                                    {ObjectName = objectEntry.Key, ValueName = doubleEntry.Key, Value = doubleEntry.Value});
                }

                foreach (var oidEntry in objectEntry.Value.OidElements)
                {
                    entityObject.OidElements.Add(new efOperatorSettingsOidElement()
                                                 {ObjectName = objectEntry.Key, ValueName = oidEntry.Key, Value = oidEntry.Value});
                }

                foreach (var datetimeEntry in objectEntry.Value.DatetimeElements)
                {
                    entityObject.DatetimeElements.Add(new efOperatorSettingsDatetimeElement() { ObjectName = objectEntry.Key, ValueName = datetimeEntry.Key, Value = datetimeEntry.Value });
                }
            }
        }
    }
}
