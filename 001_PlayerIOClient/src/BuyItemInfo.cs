/*
 * Pairs an item key with a bag of typed properties held in a string-keyed core store, and exposes
 * that store through a dictionary-like API. Getters without a default pass true to DeepGet and use
 * the result directly, while getters with a default pass false and return the default when nothing
 * comes back. Each Set overload wraps its value in a type-specific holder before calling DeepSet
 * and returns this, so calls can be chained. Enumeration, Count and Properties read the store's
 * top-level collection and turn each holder back into a plain object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PlayerIOClient.Internal;


namespace PlayerIOClient
{
    public class BuyItemInfo : IEnumerable<KeyValuePair<string, object>>
    {
        /// <summary>
        /// Fixed at construction; Clear and Remove change only the properties, never this key.
        /// </summary>
        public string ItemKey { get; private set; }
        
        
        /// <summary>
        /// The property store: Count, Properties and the enumerator read its top-level collection,
        /// while the getters, setters, Remove and Contains go through its expression-based calls.
        /// </summary>
        internal identifier493<string> Core = new StringKeyCore();

        
        public BuyItemInfo(string itemKey)
        {
            ItemKey = itemKey;
        }
        
        
        public override string ToString()
        {
            return Core.ToString();
        }


        /// <summary>
        /// Reads the same collection as Properties and the enumerator, so all three agree on the
        /// number of entries.
        /// </summary>
        public int Count
        {
            get { return Core.identifier494.Count; }
        }
        
        
        /// <summary>
        /// Read-only indexer that behaves exactly like GetValue, so a lookup that finds nothing
        /// yields null.
        /// </summary>
        public object this[string propertyExpression]
        {
            get { return GetValue(propertyExpression); }
        }
        
        
        public ICollection<string> Properties
        {
            get { return Core.identifier494.Keys; }
        }
        
        
        /// <summary>
        /// Converts each stored holder with GetAsObject on every pass; converted values are not
        /// cached.
        /// </summary>
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            foreach (KeyValuePair<string, identifier503> kv in Core.identifier494)
                yield return new KeyValuePair<string, object>(kv.Key, kv.Value.GetAsObject());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        
        /// <summary>
        /// The keys are copied into an array first so that Remove, which changes the store, is not
        /// called while its key collection is being enumerated; each key is then passed to Remove
        /// as its expression.
        /// </summary>
        public void Clear()
        {
            string[] keys = new string[Core.identifier494.Keys.Count];
            Core.identifier494.Keys.CopyTo(keys, 0);
            Array.ForEach(keys, (k) => Remove(k));
        }
        
        
        public BuyItemInfo Remove(string propertyExpression)
        {
            Core.PerformDeepAction(propertyExpression, identifier535.Remove, null);
            return this;
        }
        
        
        /// <summary>
        /// Runs a Get action and reports true for any non-null result.
        /// </summary>
        public bool Contains(string propertyExpression)
        {
            return Core.PerformDeepAction(propertyExpression, identifier535.Get, null) != null;
        }
        
        
        /// <summary>
        /// On a miss sets value to null and returns false; on a hit converts the stored holder to a
        /// plain object.
        /// </summary>
        public bool TryGetValue(string propertyExpression, out object value)
        {
            identifier503 data = Core.PerformDeepAction(propertyExpression, identifier535.Get, null);
            if (data != null)
            {
                value = data.GetAsObject();
                return true;
            }
            else
            {
                value = null;
                return false;
            }
        }
        
        
        /// <summary>
        /// Passes false to DeepGet and maps a null result to null, so an absent property is not an
        /// error here.
        /// </summary>
        public object GetValue(string propertyExpression)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? null : data.GetAsObject();
        }
        
        
        /// <summary>
        /// Passes true to DeepGet and calls the converter on the result without a null check; every
        /// getter below that takes no default follows this pattern except GetBytes, GetObject and
        /// GetArray.
        /// </summary>
        public string GetString(string propertyExpression)
        {
            return Core.DeepGet(propertyExpression, true).GetString();
        }
        
        
        /// <summary>
        /// Returns defaultValue only when DeepGet finds nothing; each typed getter with a default
        /// repeats this shape.
        /// </summary>
        public string GetString(string propertyExpression, string defaultValue)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? defaultValue : data.GetString();
        }
        
        
        public int GetInt(string propertyExpression)
        {
            return Core.DeepGet(propertyExpression, true).GetInt();
        }
        
        
        public int GetInt(string propertyExpression, int defaultValue)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? defaultValue : data.GetInt();
        }

                
        public uint GetUInt(string propertyExpression)
        {
            return Core.DeepGet(propertyExpression, true).GetUInt();
        }
        
        
        public uint GetUInt(string propertyExpression, uint defaultValue)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? defaultValue : data.GetUInt();
        }
        
        
        public long GetLong(string propertyExpression)
        {
            return Core.DeepGet(propertyExpression, true).GetLong();
        }
        
        
        public long GetLong(string propertyExpression, long defaultValue)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? defaultValue : data.GetLong();
        }
        
        
        public bool GetBool(string propertyExpression)
        {
            return Core.DeepGet(propertyExpression, true).GetBool();
        }
        
        
        public bool GetBool(string propertyExpression, bool defaultValue)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? defaultValue : data.GetBool();
        }
        
        
        public float GetFloat(string propertyExpression)
        {
            return Core.DeepGet(propertyExpression, true).GetFloat();
        }
        
        
        public float GetFloat(string propertyExpression, float defaultValue)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? defaultValue : data.GetFloat();
        }
        
        
        public double GetDouble(string propertyExpression)
        {
            return Core.DeepGet(propertyExpression, true).GetDouble();
        }
        
        
        public double GetDouble(string propertyExpression, double defaultValue)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? defaultValue : data.GetDouble();
        }
        
        
        /// <summary>
        /// Unlike the other getters without a default, passes false and returns null for an absent
        /// property, as GetObject and GetArray do.
        /// </summary>
        public byte[] GetBytes(string propertyExpression)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? null : data.GetBytes();
        }
        
        
        public byte[] GetBytes(string propertyExpression, byte[] defaultValue)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? defaultValue : data.GetBytes();
        }
        
        
        public DateTime GetDateTime(string propertyExpression)
        {
            return Core.DeepGet(propertyExpression, true).GetDateTime();
        }
        
        
        public DateTime GetDateTime(string propertyExpression, DateTime defaultValue)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? defaultValue : data.GetDateTime();
        }
        
        
        /// <summary>
        /// Returns null when nothing is stored at the expression.
        /// </summary>
        public DatabaseObject GetObject(string propertyExpression)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? null : data.GetObject();
        }
        
        
        public DatabaseArray GetArray(string propertyExpression)
        {
            identifier503 data = Core.DeepGet(propertyExpression, false);
            return data == null ? null : data.GetArray();
        }
        
        
        /// <summary>
        /// Wraps the value in its string holder and stores it at the expression, returning this so
        /// calls chain, e.g. info.Set("a", "x").Set("b", 1); every overload below differs only in
        /// the holder type.
        /// </summary>
        public BuyItemInfo Set(string propertyExpression, string value)
        {
            Core.DeepSet(propertyExpression, new identifier503.identifier507(value));
            return this;
        }
        
        
        public BuyItemInfo Set(string propertyExpression, int value)
        {
            Core.DeepSet(propertyExpression, new identifier503.identifier508(value));
            return this;
        }
        
        
        public BuyItemInfo Set(string propertyExpression, uint value)
        {
            Core.DeepSet(propertyExpression, new identifier503.identifier509(value));
            return this;
        }

        
        public BuyItemInfo Set(string propertyExpression, long value)
        {
            Core.DeepSet(propertyExpression, new identifier503.identifier510(value));
            return this;
        }
        
        
        public BuyItemInfo Set(string propertyExpression, bool value)
        {
            Core.DeepSet(propertyExpression, new identifier503.identifier511(value));
            return this;
        }
        
        
        public BuyItemInfo Set(string propertyExpression, float value)
        {
            Core.DeepSet(propertyExpression, new identifier503.identifier512(value));
            return this;
        }
        
        
        public BuyItemInfo Set(string propertyExpression, double value)
        {
            Core.DeepSet(propertyExpression, new identifier503.identifier513(value));
            return this;
        }
        
        
        public BuyItemInfo Set(string propertyExpression, byte[] value)
        {
            Core.DeepSet(propertyExpression, new identifier503.identifier515(value));
            return this;
        }
        
        
        public BuyItemInfo Set(string propertyExpression, DateTime value)
        {
            Core.DeepSet(propertyExpression, new identifier503.identifier514(value));
            return this;
        }
        
        
        public BuyItemInfo Set(string propertyExpression, DatabaseObject value)
        {
            Core.DeepSet(propertyExpression, new identifier503.identifier516(value));
            return this;
        }
        
        
        public BuyItemInfo Set(string propertyExpression, DatabaseArray value)
        {
            Core.DeepSet(propertyExpression, new identifier503.identifier517(value));
            return this;
        }
    }
}
