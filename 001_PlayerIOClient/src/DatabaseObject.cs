/*
 * Wraps a keyed property store held in Core and reads, writes and saves its values through string
 * property expressions. Reads go through Core.DeepGet or Core.PerformDeepAction and turn each
 * identifier503 result into the requested type. Writes wrap each value in a type-specific
 * identifier503 subtype and pass it to Core.DeepSet. Save reaches the database only through the
 * owning BigDB, so an object built with the public constructor has no owner and cannot be saved.
 * The Set and Remove methods return the same instance so calls can be chained.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PlayerIOClient.Internal;

namespace PlayerIOClient {
    public class DatabaseObject : IEnumerable<KeyValuePair<string, object>> {
        /// <summary>
        /// All reads, writes, enumeration and ToString go through Core; it is internal so that
        /// subclasses such as CoreDatabaseObject can reach it.
        /// </summary>
        internal identifier493<string> Core;
		/// <summary>
		/// Owner is null for objects made with the public constructor; ExistsInDatabase and
		/// assertAllowSave both depend only on this null test.
		/// </summary>
		private readonly BigDB owner;
        /// <summary>
        /// Fixed at construction and passed unchanged to every save request.
        /// </summary>
        private readonly bool createIfMissingSave;
		public readonly string Table;
		public readonly string Key;
		/// <summary>
		/// Unlike Table and Key, Version is not readonly and stays null for objects made with the
		/// public constructor.
		/// </summary>
		internal string Version;

        /// <summary>
        /// This does not ask the server anything; a non-null owner is all it checks.
        /// </summary>
        public bool ExistsInDatabase {
            get {
                return (owner != null);
            }
        }

        #region Save
        /// <summary>
        /// Every shorter Save overload funnels into the four-argument one, filling false for
        /// useOptimisticLock and fullOverwrite and null for callbacks. For example, Save(true, cb)
        /// becomes Save(true, false, cb, null).
        /// </summary>
        public void Save() {
            Save(false, false, null, null);
		}

        public void Save(bool useOptimisticLock) {
            Save(useOptimisticLock, false, null, null);
        }

        public void Save(bool useOptimisticLock, bool fullOverwrite) {
            Save(useOptimisticLock, fullOverwrite, null, null);
        }

		public void Save(Callback successCallback) {
            Save(false, false, successCallback, null);
		}

		public void Save(Callback successCallback, Callback<PlayerIOError> errorCallback) {
            Save(false, false, successCallback, errorCallback);
		}

        public void Save(bool useOptimisticLock, Callback successCallback) {
            Save(useOptimisticLock, false, successCallback, null);
        }

        public void Save(bool useOptimisticLock, Callback successCallback, Callback<PlayerIOError> errorCallback) {
            Save(useOptimisticLock, false, successCallback, errorCallback);
        }

        public void Save(bool useOptimisticLock, bool fullOverwrite, Callback successCallback) {
            Save(useOptimisticLock, fullOverwrite, successCallback, null);
        }

        /// <summary>
        /// The guard must run first: without it, a detached object would throw a
        /// NullReferenceException on owner instead of a PlayerIOError. The object is sent as a
        /// one-element array together with its createIfMissingSave flag.
        /// </summary>
        public void Save(bool useOptimisticLock, bool fullOverwrite, Callback successCallback, Callback<PlayerIOError> errorCallback) {
            assertAllowSave(fullOverwrite);
            owner.InternalDoSaveChanges(useOptimisticLock, fullOverwrite, createIfMissingSave, new DatabaseObject[] { this }, successCallback, errorCallback);
        }

        private void assertAllowSave(bool fullOverwrite) {
            // Throws PlayerIOError with GeneralError for any object with no owner, so no save
            // request is made for it.
            if (owner == null) {
                throw new PlayerIOError(ErrorCode.GeneralError, "Can only save database objects that are root objects in BigDB");
            }
        }
        #endregion

        #region Construction
        /// <summary>
        /// Starts with an empty identifier533 core and leaves owner, Table, Key and Version null
        /// and createIfMissingSave false.
        /// </summary>
        public DatabaseObject() {
            Core = new identifier533();
        }

        /// <summary>
        /// CoreDatabaseObject calls this with a null owner when it wraps an existing core. That
        /// wrapped object then reports ExistsInDatabase as false and cannot be saved.
        /// </summary>
        protected DatabaseObject(BigDB owner, string table, string key, string version, identifier493<string> core, bool createIfMissingSave) {
            this.owner = owner;
            Table = table;
            Key = key;
            Version = version;
            Core = core;
            this.createIfMissingSave = createIfMissingSave;
        }

        public override string ToString() {
            return Core.ToString();
        }
        #endregion

        #region IEnumerable
        /// <summary>
        /// Counts only the top-level entries of Core.identifier494; nested objects' properties are
        /// not included.
        /// </summary>
        public int Count {
            get {
                return Core.identifier494.Count;
            }
        }

        /// <summary>
        /// A read-only indexer that returns null for a missing property, the same as GetValue,
        /// rather than throwing.
        /// </summary>
        public object this[string propertyExpression] {
            get {
                return GetValue(propertyExpression);
            }
        }

        /// <summary>
        /// Returns the key collection of Core.identifier494, so it lists top-level names only.
        /// </summary>
        public ICollection<string> Properties {
            get {
                return Core.identifier494.Keys;
            }
        }

        /// <summary>
        /// Each value is converted with GetAsObject as it is yielded, so callers see plain values
        /// rather than identifier503 wrappers.
        /// </summary>
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() {
            foreach (var kv in Core.identifier494) {
                yield return new KeyValuePair<string, object>(kv.Key, kv.Value.GetAsObject());
            }
        }

        /// <summary>
        /// The non-generic enumerator yields the same converted pairs as the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public void Clear() {
            // The keys are copied into an array first, so Remove, which changes the collection,
            // never runs while that collection's Keys are being walked.
            string[] keys = new string[Core.identifier494.Keys.Count];
            Core.identifier494.Keys.CopyTo(keys, 0);
            // Each top-level name is passed to Remove as a property expression.
            Array.ForEach(keys, k => Remove(k));
        }

        public DatabaseObject Remove(string propertyExpression) {
            // The null third argument matches the Get calls; only the action differs.
            Core.PerformDeepAction(propertyExpression, identifier535.Remove, null);
            return this;
        }

        public bool Contains(string propertyExpression) {
            // A property counts as present when the Get action returns any non-null result.
            return Core.PerformDeepAction(propertyExpression, identifier535.Get, null) != null;
        }

        public bool TryGetValue(string propertyExpression, out object value) {
            // Uses the same Get action as Contains. On failure, value is set to null because an
            // out parameter must always be assigned.
            identifier503 result = Core.PerformDeepAction(propertyExpression, identifier535.Get, null);
            if (result != null) {
                value = result.GetAsObject();
                return true;
            } else {
                value = null;
                return false;
            }
        }

        public object GetValue(string propertyExpression) {
            // Passing false to DeepGet lets a missing path come back as null, which is then
            // returned as null.
            identifier503 result = Core.DeepGet(propertyExpression, false);
            return result != null ? result.GetAsObject() : null;
        }

        /// <summary>
        /// Each typed getter without a default passes true to DeepGet and calls the converter on
        /// the result directly. The overload with a default passes false and returns the default on
        /// a null result; for example, GetInt("a.b", 5) returns 5 when "a.b" is missing.
        /// </summary>
        public string GetString(string propertyExpression) {
            return Core.DeepGet(propertyExpression, true).GetString();
        }

        public string GetString(string propertyExpression, string defaultValue) {
            identifier503 result = Core.DeepGet(propertyExpression, false);
            return (result == null) ? defaultValue : result.GetString();
        }

        public int GetInt(string propertyExpression) {
            return Core.DeepGet(propertyExpression, true).GetInt();
        }

        public int GetInt(string propertyExpression, int defaultValue) {
            identifier503 result = Core.DeepGet(propertyExpression, false);
            return (result == null) ? defaultValue : result.GetInt();
        }

        public uint GetUInt(string propertyExpression) {
            return Core.DeepGet(propertyExpression, true).GetUInt();
        }

        public uint GetUInt(string propertyExpression, uint defaultValue) {
            identifier503 result = Core.DeepGet(propertyExpression, false);
            return (result == null) ? defaultValue : result.GetUInt();
        }

        public long GetLong(string propertyExpression) {
            return Core.DeepGet(propertyExpression, true).GetLong();
        }

        public long GetLong(string propertyExpression, long defaultValue) {
            var result = Core.DeepGet(propertyExpression, false);
            return (result == null) ? defaultValue : result.GetLong();
        }

        public bool GetBool(string propertyExpression) {
            return Core.DeepGet(propertyExpression, true).GetBool();
        }

        public bool GetBool(string propertyExpression, bool defaultValue) {
            var result = Core.DeepGet(propertyExpression, false);
            return (result == null) ? defaultValue : result.GetBool();
        }

        public float GetFloat(string propertyExpression) {
            return Core.DeepGet(propertyExpression, true).GetFloat();
        }

        public float GetFloat(string propertyExpression, float defaultValue) {
            var result = Core.DeepGet(propertyExpression, false);
            return (result == null) ? defaultValue : result.GetFloat();
        }

        public double GetDouble(string propertyExpression) {
            return Core.DeepGet(propertyExpression, true).GetDouble();
        }

        public double GetDouble(string propertyExpression, double defaultValue) {
            var result = Core.DeepGet(propertyExpression, false);
            return (result == null) ? defaultValue : result.GetDouble();
        }

        /// <summary>
        /// Unlike the other getters that take no default, this one passes false and returns null
        /// when the property is missing.
        /// </summary>
        public byte[] GetBytes(string propertyExpression) {
            var result = Core.DeepGet(propertyExpression, false);
            return (result == null) ? null : result.GetBytes();
        }

        public byte[] GetBytes(string propertyExpression, byte[] defaultValue) {
            var result = Core.DeepGet(propertyExpression, false);
            return (result == null) ? defaultValue : result.GetBytes();
        }

        public DateTime GetDateTime(string propertyExpression) {
            return Core.DeepGet(propertyExpression, true).GetDateTime();
        }

        public DateTime GetDateTime(string propertyExpression, DateTime defaultValue) {
            var result = Core.DeepGet(propertyExpression, false);
            return (result == null) ? defaultValue : result.GetDateTime();
        }

        /// <summary>
        /// GetObject and GetArray both return null for a missing path instead of throwing.
        /// </summary>
        public DatabaseObject GetObject(string propertyExpression) {
            identifier503 result = Core.DeepGet(propertyExpression, false);
            return (result != null)
                    ? result.GetObject()
                    : null;
        }

        public DatabaseArray GetArray(string propertyExpression) {
            identifier503 result = Core.DeepGet(propertyExpression, false);
            return (result != null)
                    ? result.GetArray()
                    : null;
        }

        /// <summary>
        /// Each Set overload wraps the value in its own identifier503 subtype, so the stored type
        /// follows the C# overload that is chosen. For example, Set("n", 1) stores an
        /// identifier508, while Set("n", 1L) stores an identifier510.
        /// </summary>
        public DatabaseObject Set(string propertyExpression, string value) {
            Core.DeepSet(propertyExpression, new identifier503.identifier507(value));
            return this;
        }

        public DatabaseObject Set(string propertyExpression, int value) {
            Core.DeepSet(propertyExpression, new identifier503.identifier508(value));
            return this;
        }

        public DatabaseObject Set(string propertyExpression, uint value) {
            Core.DeepSet(propertyExpression, new identifier503.identifier509(value));
            return this;
        }

        public DatabaseObject Set(string propertyExpression, long value) {
            Core.DeepSet(propertyExpression, new identifier503.identifier510(value));
            return this;
        }

        public DatabaseObject Set(string propertyExpression, bool value) {
            Core.DeepSet(propertyExpression, new identifier503.identifier511(value));
            return this;
        }

        public DatabaseObject Set(string propertyExpression, float value) {
            Core.DeepSet(propertyExpression, new identifier503.identifier512(value));
            return this;
        }

        public DatabaseObject Set(string propertyExpression, double value) {
            Core.DeepSet(propertyExpression, new identifier503.identifier513(value));
            return this;
        }

        public DatabaseObject Set(string propertyExpression, byte[] value) {
            Core.DeepSet(propertyExpression, new identifier503.identifier515(value));
            return this;
        }

        public DatabaseObject Set(string propertyExpression, DateTime value) {
            Core.DeepSet(propertyExpression, new identifier503.identifier514(value));
            return this;
        }

        /// <summary>
        /// A nested DatabaseObject is stored through the same DeepSet path as scalar values,
        /// wrapped in identifier516.
        /// </summary>
        public DatabaseObject Set(string propertyExpression, DatabaseObject value) {
            Core.DeepSet(propertyExpression, new identifier503.identifier516(value));
            return this;
        }

        /// <summary>
        /// DatabaseArray values are wrapped in identifier517 and return this, so a call can be
        /// chained, as in obj.Set("list", arr).Set("name", "x").
        /// </summary>
        public DatabaseObject Set(string propertyExpression, DatabaseArray value) {
            Core.DeepSet(propertyExpression, new identifier503.identifier517(value));
            return this;
        }
        #endregion

    }
}
