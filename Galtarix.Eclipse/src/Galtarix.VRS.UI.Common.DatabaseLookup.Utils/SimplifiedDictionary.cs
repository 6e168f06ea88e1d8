namespace Galtarix.VRS.UI.Common.DatabaseLookup.Utils
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A dictionary that can copy itself; a row of a look-up table is held as column name to
    /// value.
    /// </summary>
    [Serializable]
    public class SimplifiedDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        /// <summary>
        /// An empty dictionary.
        /// </summary>
        public SimplifiedDictionary()
        {
        }

        protected SimplifiedDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// A copy holding the same keys and values.
        /// </summary>
        public SimplifiedDictionary<TKey, TValue> Clone()
        {
            SimplifiedDictionary<TKey, TValue> clone = new SimplifiedDictionary<TKey, TValue>();
            foreach (KeyValuePair<TKey, TValue> pair in this)
            {
                clone.Add(pair.Key, pair.Value);
            }
            return clone;
        }
    }
}
