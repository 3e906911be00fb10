using Microsoft.Win32;

namespace Syvoto.SharedLibrary.Configuration
{
    /// <summary>
    /// The program's settings in the registry, under HKEY_LOCAL_MACHINE\SOFTWARE\company\product.
    /// A value that is not there reads as null.
    /// </summary>
    public class RegistrySettings
    {
        private readonly string m_KeyPath;

        public RegistrySettings(string company, string product)
        {
            m_KeyPath = @"SOFTWARE\" + company + @"\" + product;
        }

        public string this[string name]
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(m_KeyPath))
                {
                    return key?.GetValue(name)?.ToString();
                }
            }
            set
            {
                Update(Registry.LocalMachine, m_KeyPath, name, value ?? string.Empty);
            }
        }

        public void DeleteValue(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(m_KeyPath, true))
            {
                key?.DeleteValue(name, false);
            }
        }

        /// <summary>
        /// Writes the value, making the key when it is not there.
        /// </summary>
        public static void Update(RegistryKey root, string subKey, string name, object value)
        {
            using (RegistryKey key = root.CreateSubKey(subKey))
            {
                key.SetValue(name, value);
            }
        }
    }
}
