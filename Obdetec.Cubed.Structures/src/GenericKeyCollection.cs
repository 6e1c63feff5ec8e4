using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.ObjectModel;

namespace Obdetec.Cubed.Structures
{
    /// <summary>
    /// Serializable GenericKeyCollection
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    [Serializable]
    public class GenericKeyCollection<TKey, TValue> : KeyedCollection<TKey, TValue>, ISerializable
    {
        #region Constructors
        public GenericKeyCollection()
            : base()
        {
            // Clear runs on an empty base collection, so here it only resets state.
            Clear();
        }
        #endregion

        #region Internal Keyed Collection
        /// <summary>
        /// When implemented in a derived class, extracts the key from the specified element.
        /// </summary>
        /// <param name="item">The element from which to extract the key.</param>
        protected override TKey GetKeyForItem(TValue item)
        {
            // The key is found by reflection: a property of type TKey named "ID" (in any case)
            // wins at once. Otherwise the first TKey-typed property whose string value is not
            // empty is used. If neither is found, default(TKey) is returned, and several items
            // with that same key would collide in the keyed collection.
            Type myType = item.GetType();
            PropertyInfo[] itempi = myType.GetProperties();
            TKey res = default(TKey);
            bool found = false;
            foreach (PropertyInfo pi in itempi)
            {
                if (pi.PropertyType == typeof(TKey) && pi.Name.ToUpper() == "ID")
                    return (TKey)pi.GetValue(item, null);
                else if (pi.PropertyType == typeof(TKey) && found == false && Convert.ToString(pi.GetValue(item, null)) != string.Empty)
                {
                    res = (TKey)pi.GetValue(item, null);
                    found = true;
                }
            }
            return res;
        }

        public TKey GetKey(int index)
        {
            // A negative index is not caught here; the indexer throws for it. An index at or past
            // Count returns default(TKey) instead of throwing.
            if (index < Count)
                return GetKeyForItem(this[index]);
            else
                return default(TKey);
        }
        #endregion

        #region Serialization
        /// <summary>
        /// Clone the instance into a new item.
        /// </summary>
        /// <returns></returns>
        public GenericKeyCollection<TKey, TValue> Clone()
        {
            // A deep copy made by a BinaryFormatter round trip, so TValue and everything it
            // references must be [Serializable].
            BinaryFormatter formatter = new BinaryFormatter();
            using (var ms = new System.IO.MemoryStream())
            {
                formatter.Serialize(ms, this);
                // GetBuffer returns the whole internal buffer, which may be longer than the
                // written data; deserialization stops at the end of the object graph.
                return (GenericKeyCollection<TKey, TValue>)formatter.Deserialize(new System.IO.MemoryStream(ms.GetBuffer()));
            }
        }

        /// <summary>
        /// Gets or sets the list.
        /// </summary>
        /// <value>The list.</value>
        public List<TValue> List
        {
            get
            {
                // The getter returns a new list each time, so editing the result does not change
                // the collection.
                return new List<TValue>(this.Items);
            }
            set
            {
                // The setter goes through Clear and Add, so the key dictionary stays in step
                // with the new items.
                Clear();
                foreach (TValue m in value)
                    Add(m);
            }
        }

        /// <summary>
        /// Implement ISerializable
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public GenericKeyCollection(SerializationInfo info, StreamingContext ctxt)
            : base()
        {
            // Items are read back by their index names "0", "1", ... in order, matching
            // GetObjectData; every entry of the SerializationInfo is treated as an item.
            Clear();
            for (int i = 0; i < info.MemberCount; i++)
                base.Add((TValue)info.GetValue(i.ToString(), typeof(TValue)));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each pass of this loop calls List, which copies the whole collection, so the work
            // grows with the square of the item count.
            for (int i = 0; i < List.Count; i++)
                info.AddValue(i.ToString(), List[i]);
        }

        #endregion
    }
}
