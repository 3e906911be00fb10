/*
 * Builds and updates lists of dbNoegle records during import. The Create overloads take a key with
 * the requested number out of the list, or make a new one, then fill its type, data, text and
 * active flag and append it. Active state comes either from a plain bool or from a
 * KeyActiveNumber, which turns on only the key whose number matches the chosen slot. CreateDefault
 * rebuilds a list as two keys, and AnyActive checks whether any key is on.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public class PersonKey
    {
        /// <summary>
        /// The type is applied before the data, so the key handed to
        /// ULKeyCodeConversion.GetValidKeyData in SetData already carries its new NoegleType.
        /// </summary>
        public void Fill(dbNoegle key, string data, string type, string text = null, KeyActiveNumber activeNumber = KeyActiveNumber.None)
        {
            SetType(key, type);
            SetData(key, data);
            SetText(key, text);
            SetActive(key, activeNumber);
        }

        /// <summary>
        /// Unlike the other overload, Aktiv is taken from the flag as it is, whatever the key's
        /// number.
        /// </summary>
        public void Fill(dbNoegle key, string data, string type, bool active, string text)
        {
            SetType(key, type);
            SetData(key, data);
            SetText(key, text);
            key.Aktiv = active;
        }

        /// <summary>
        /// Load takes any key with the same number out of the list, so after Add the refilled key
        /// sits at the end and is not listed twice.
        /// </summary>
        public void Create(List<dbNoegle> keys, KeyNumber keyNumber, string data, string type, string text, KeyActiveNumber activeNumber)
        {
            Load(out var k, keys, keyNumber);
            Fill(k, data, type, text, activeNumber);
            keys.Add(k);
        }

        public void Create(List<dbNoegle> keys, KeyNumber keyNumber, string data, string type, string text, bool active)
        {
            Load(out var k, keys, keyNumber);
            Fill(k, data, type, active, text);
            keys.Add(k);
        }

        /// <summary>
        /// A number that does not parse adds nothing. The active text goes through GetActive, so
        /// null or empty means inactive.
        /// </summary>
        public void Create(List<dbNoegle> keys, string number, string data, string type, string text, string active)
        {
            if (number.TryGetParsedEnumValue(out KeyNumber numberEnum))
            {
                Create(keys, numberEnum, data, type, text, GetActive(active));
            }
        }

        /// <summary>
        /// Empty or null data forces KeyActiveNumber.None, so neither default key is active. The
        /// list is emptied and rebuilt with key Number1 holding the data and key Number2 holding
        /// empty data, both with the same type.
        /// </summary>
        public void CreateDefault(List<dbNoegle> keys, string data, string type, KeyActiveNumber keyActiveNumber = KeyActiveNumber.Number1)
        {
            if (string.IsNullOrEmpty(data))
            {
                keyActiveNumber = KeyActiveNumber.None;
            }

            keys.Clear();
            Create(keys, KeyNumber.Number1, data, type, string.Empty, keyActiveNumber);
            Create(keys, KeyNumber.Number2, string.Empty, type, string.Empty, keyActiveNumber);

            SortKeysByNumber(ref keys);
        }

        public void SetActiveKey(List<dbNoegle> keys, KeyActiveNumber keyActiveNumber = KeyActiveNumber.Number1)
        {
            foreach (var key in keys)
            {
                SetActive(key, keyActiveNumber);
            }

            SortKeysByNumber(ref keys);
        }

        public bool AnyActive(List<dbNoegle> keys)
        {
            return keys.Any(key => key.Aktiv);
        }

        public void SortKeysByNumber(ref List<dbNoegle> keys)
        {
            keys = keys.OrderBy(k => k.NoegleNummer).ToList(); ;
        }

        /// <summary>
        /// Gives back the first key whose NoegleNummer equals the enum's integer value, after
        /// removing it from the list. If there is none, it gives a new key with only that number
        /// set.
        /// </summary>
        private static void Load(out dbNoegle key, List<dbNoegle> keys, KeyNumber keyNumber)
        {
            var keyNumberInt = (int)keyNumber;
            key = keys?.FirstOrDefault(k => k.NoegleNummer == keyNumberInt);
            if (key is not null)
            {
                keys.Remove(key);
            }
            else
            {
                key = new dbNoegle { NoegleNummer = keyNumberInt };
            }
        }

        private static void SetData(dbNoegle key, string data)
        {
            key.NoegleData = string.IsNullOrEmpty(data) ? string.Empty : data.Trim();
            // The trimmed data is stored first because the key itself, not the string, is passed
            // to GetValidKeyData, whose result then replaces NoegleData.
            key.NoegleData = ULKeyCodeConversion.GetValidKeyData(key);
        }

        private static void SetType(dbNoegle key, string type)
        {
            // An empty type leaves the key's existing NoegleType untouched. A type that does not
            // parse becomes None through GetCalculationType.
            if (!string.IsNullOrEmpty(type))
            {
                key.NoegleType = GetCalculationType(type);
            }
        }

        private static void SetText(dbNoegle key, string text)
        {
            // The same trimmed text goes into both ObjectName and NoegleTekst, and null becomes
            // empty.
            key.ObjectName = key.NoegleTekst = string.IsNullOrEmpty(text) ? string.Empty : text.Trim();
        }

        private static bool GetActive(string active)
        {
            // Null or empty gives false. Otherwise Convert.ToBoolean parses "true" or "false" in
            // any letter case and throws FormatException for any other text.
            return !string.IsNullOrEmpty(active) && System.Convert.ToBoolean(active);
        }

        private static void SetActive(dbNoegle key, KeyActiveNumber activeNumber)
        {
            // NoegleNummer 0 to 3 pair with Number1 to Number4. For example, a key numbered 1
            // becomes active when Number2 is chosen. Every other key is made inactive, except that
            // All leaves keys that don't match as they were.
            switch (key.NoegleNummer)
            {
                case 0 when activeNumber == KeyActiveNumber.Number1:
                case 1 when activeNumber == KeyActiveNumber.Number2:
                case 2 when activeNumber == KeyActiveNumber.Number3:
                case 3 when activeNumber == KeyActiveNumber.Number4:
                    key.Aktiv = true;
                    return;
            }

            if(activeNumber != KeyActiveNumber.All)
                key.Aktiv = false;
        }

        private static KeyCalculationType GetCalculationType(string type)
        {
            if (!type.TryGetParsedEnumValue(out KeyCalculationType tmpType))
            {
                tmpType = KeyCalculationType.None;
            }

            return tmpType;
        }
    }
}
