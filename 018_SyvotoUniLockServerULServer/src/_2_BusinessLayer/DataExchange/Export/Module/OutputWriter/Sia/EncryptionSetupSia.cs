/*
 * Holds block-cipher settings: a caller-supplied key string, with CBC chaining and no padding
 * fixed for every instance.
 */
using System.Security.Cryptography;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter.Sia
{
    public class EncryptionSetupSia
    {
        public EncryptionSetupSia(string key)
        {
            Key = key;
        }

        public EncryptionSetupSia() : this(string.Empty)
        {
        }

        public string Key { get; private set; }

        public CipherMode Mode => CipherMode.CBC;

        /// <summary>
        /// With no padding, data given to a cipher using these settings must already fill whole
        /// blocks.
        /// </summary>
        public PaddingMode Padding => PaddingMode.None;
    }
}
