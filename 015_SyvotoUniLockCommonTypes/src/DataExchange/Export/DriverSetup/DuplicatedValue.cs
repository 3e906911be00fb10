namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    /// <summary>
    /// A user defined result from a group by frequently used to express duplicates within a collection containing a value and the number of its occurrences.
    /// </summary>                
    /// <typeparam name="TValue">The type of the duplicated value.</typeparam>
    /// <remarks>
    /// Useful when doing queries of the form:
    /// <code>
    /// var countryGroups = from p in persons
    ///                     group p by p.Country into g 
    ///                     where g.Count() > 1
    ///                     select new DuplicatedValue&lt;Person&gt;(g.Key, g.Count());
    /// </code>
    /// </remarks>
    public class DuplicatedValue<TValue>
    {
        /// <summary>
        /// Stores value and count exactly as given. Nothing checks that count is at least 2. For
        /// three persons sharing one country, Count is 3.
        /// </summary>
        public DuplicatedValue(TValue value, int count)
        {
            Value = value;            
            Count = count;
        }


        /// <summary>
        /// The value that has duplicates.
        /// </summary>
        public TValue Value { get; private set; }
        

        /// <summary>
        /// Count of times the value occurs in the collection.
        /// </summary>
        /// <remarks>
        /// May be compared using >=2 if required by the user.
        /// </remarks>
        public int Count { get; private set; }
    }
}
