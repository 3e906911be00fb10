/*
 * Fixes combo box entry data to a long record id, built from id and text or a key-value pair.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil
{
    public class ComboBoxItemOid : ComboBoxItemData<long>
    {
        public ComboBoxItemOid(long oid, string text) : base(oid, text) { }
        public ComboBoxItemOid(KeyValuePair<long, string> kvp) : base(kvp) { }

        /// <summary>The record id the entry stands for.</summary>
        public long Oid => Data;
    }
}
