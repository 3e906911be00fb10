namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    public enum PrintItemEnumeration
    {
        /// <summary>
        /// Starts at 30 and the members count up, so the numbers do not clash with lower item
        /// values.
        /// </summary>
        KeyDataAndPinCode = 30,
        ValidityPeriods,
        GroupAccessRights,
        DirectAccessRights,
        EffectiveAccessRights,
        NormalKeyCode,
        PinCode,
        SearchName,
        AllKeyCodes
    }
}
