/*
 * Looks up the print dialogs' localized strings from the assembly's embedded resources. Each
 * property calls GetString on the shared ResourceManager, passing its own resource name and the
 * culture held in Culture. A null Culture makes ResourceManager use the current UI culture.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up the print dialogs' localized strings.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class PC {
        
        /// <summary>
        /// Null until ResourceManager is first read. It is then created once and reused by every
        /// property.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Set through Culture. While it is null, each lookup follows the thread's current UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal PC() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's full name in this assembly,
                    // or every lookup fails.
                    resourceMan = new global::System.Resources.ResourceManager("Syvoto.UniLock.AdgangsEditor.Print.Common.PC", typeof(PC).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Setting this changes the language of every string that is read afterwards. Strings that
        /// were already read are not affected.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ComboBox_Empty {
            get {
                // GetString returns null when the key is not found in the chosen culture or in any
                // of its fallback cultures.
                return ResourceManager.GetString("ComboBox_Empty", resourceCulture);
            }
        }

        internal static string MessageBox_PrintCSV_OnlyWithShortFormSelected {
            get {
                return ResourceManager.GetString("MessageBox_PrintCSV_OnlyWithShortFormSelected", resourceCulture);
            }
        }

        internal static string PrintPersons_LongMethod_Controlpoints {
            get {
                return ResourceManager.GetString("PrintPersons_LongMethod_Controlpoints", resourceCulture);
            }
        }

        internal static string PrintPersons_LongMethod_EffectiveRights {
            get {
                return ResourceManager.GetString("PrintPersons_LongMethod_EffectiveRights", resourceCulture);
            }
        }

        internal static string PrintPersons_LongMethod_Groups {
            get {
                return ResourceManager.GetString("PrintPersons_LongMethod_Groups", resourceCulture);
            }
        }

        internal static string PrintPersons_LongMethod_KeyData {
            get {
                return ResourceManager.GetString("PrintPersons_LongMethod_KeyData", resourceCulture);
            }
        }

        internal static string PrintPersons_LongMethod_PinCode {
            get {
                return ResourceManager.GetString("PrintPersons_LongMethod_PinCode", resourceCulture);
            }
        }

        internal static string PrintPersons_LongMethod_SearchName {
            get {
                return ResourceManager.GetString("PrintPersons_LongMethod_SearchName", resourceCulture);
            }
        }

        internal static string PrintPersons_LongMethod_TimetablesPeriods {
            get {
                return ResourceManager.GetString("PrintPersons_LongMethod_TimetablesPeriods", resourceCulture);
            }
        }

        internal static string Title_PrintCSV {
            get {
                return ResourceManager.GetString("Title_PrintCSV", resourceCulture);
            }
        }
    }
}
