/*
 * Items of a person printout, numbered from 30. The later names are aliases that share those
 * values, so a switch can hold only one label per value, and ToString on an aliased value may
 * return either name.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    public enum PrintItemEnumeration
    {
        /// <summary>
        /// The members after this one count on by one: ValidityPeriods is 31, and so on up to
        /// AllKeyCodes at 38.
        /// </summary>
        KeyDataAndPinCode = 30,
        ValidityPeriods,
        GroupAccessRights,
        DirectAccessRights,
        EffectiveAccessRights,
        NormalKeyCode,
        PinCode,
        SearchName,
        AllKeyCodes,

        // The same items under the names the print dialog and the long form printout use.
        KeyCode = NormalKeyCode,
        /// <summary>
        /// Noegle and KeyData both equal 30, so each parses to the same value as KeyDataAndPinCode.
        /// </summary>
        KeyData = KeyDataAndPinCode,
        TimetablesPeriods = ValidityPeriods,
        Groups = GroupAccessRights,
        Controlpoints = DirectAccessRights,
        EffectiveRights = EffectiveAccessRights,
        Noegle = KeyDataAndPinCode,
        Gyldighedsperiode = ValidityPeriods,
        Gruppe_adgangsrettigheder = GroupAccessRights,
        K_Punkt_adgangsrettigheder = DirectAccessRights,
        Effektiv_K_Punkt = EffectiveAccessRights
    }
}
