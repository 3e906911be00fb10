/*
 * Pairs a row's primary key, held as a PrimaryKeySetup, with its cell values keyed by column name.
 * Every other constructor funnels into the first one: a single key value or a list of key values
 * is wrapped in a new PrimaryKeySetup, and the parameterless one starts with an empty key and an
 * empty dictionary. The cells dictionary passed in is stored by reference, so later changes by the
 * caller show through Cells.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.BindingSources
{
    public class DataRowSetup
    {
        public PrimaryKeySetup       PrimaryKeySetup { get; private set; }
        public Dictionary<string, object> Cells { get; private set; }


        /// <summary>
        /// DataRowSetup
        /// </summary>
        public DataRowSetup(PrimaryKeySetup primaryKeySetup, Dictionary<string, object> cells)
        {
            this.PrimaryKeySetup = primaryKeySetup;
            this.Cells = cells;
        }
        
        /// <summary>
        /// DataRowSetup
        /// </summary>
        public DataRowSetup(List<object> primaryKeyValue, Dictionary<string, object> cells) : this(new PrimaryKeySetup(primaryKeyValue), cells)
        {
            
        }


        /// <summary>
        /// DataRowSetup
        /// </summary>
        public DataRowSetup(object primaryKeyValue, Dictionary<string, object> cells) : this(new PrimaryKeySetup(primaryKeyValue), cells)
        {
            
        }


        public DataRowSetup() : this(new PrimaryKeySetup(), new Dictionary<string, object>())
        {
            
        }
    }
}
