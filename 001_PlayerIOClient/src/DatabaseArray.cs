/*
 * Stores a sparse, integer-indexed array of typed database values in an IIndexValueStorage<int>
 * and tracks a separate count, which is one past the highest index written rather than the number
 * of entries. Typed getters read through the private get helper and convert the DatabaseValue they
 * find. Set, Insert and Add wrap each raw value in the matching DatabaseValue subclass and pass it
 * to set, insert or add, which keep count up to date. RemoveAt and insert shift only the unbroken
 * run of entries next to the index they touch. The string-expression overloads hand path lookups
 * and writes to Core's deep methods and leave count alone.
 */
using System;
using System.Collections.Generic;
using PlayerIOClient.Internal;

namespace PlayerIOClient 
{
	public class DatabaseArray : IEnumerable<object>
	{
		/// <summary>
		/// Holds the entries keyed by index; indexes may have gaps, so the number of entries can be
		/// lower than count.
		/// </summary>
		internal IIndexValueStorage<int> Core;
		/// <summary>
		/// One past the highest index in use, so Count after Set(5, x) on an empty array is 6 even
		/// though only one entry exists.
		/// </summary>
		private int count;

		public DatabaseArray() 
		{
			Core = new IndexValueStorageImpl(); 
		}
		
		/// <summary>
		/// Wraps existing storage and derives count from the highest stored key, so keys 0, 2 and 7
		/// give a count of 8 and an empty store gives 0.
		/// </summary>
		protected DatabaseArray(IIndexValueStorage<int> core) 
		{
			Core = core;
			foreach (var kp in core.Values)
				count = Math.Max(count, kp.Key + 1);
		}

		// --- Core Attributes ---

		// Count of items in array
		public int Count
		{
			get
			{
				return count;
			}
			// Raising the value only moves count up and stores nothing; lowering it drops every
			// entry at or above the new value.
			set
			{
				// Remove entries with index at or above the new count
				var removeKeys = new List<int>();
				// Keys are collected first and removed afterwards, because Core.Remove changes
				// Core.Values, which cannot be changed while it is being enumerated.
				foreach (var kp in Core.Values)
					if (kp.Key >= value)
						removeKeys.Add(kp.Key);
				// Each key is removed where it is, not through RemoveAt, which would shift the
				// entries above it down into the removed slots.
				removeKeys.ForEach(k => Core.Remove(k));
				count = value;
			}
		}

		// --- Core Methods ---
		
		// Completely clears the array
		public void Clear()
		{
			// The keys are copied into a plain array first because RemoveAt changes Core.Values,
			// which must not be enumerated while it changes.
			var a = new int[Core.Values.Keys.Count];
			Core.Values.Keys.CopyTo(a, 0);
			// Remove from the highest index down so no entry gets shifted into an already removed slot
			Array.Sort(a);
			Array.Reverse(a);
			// Count only drops as far as RemoveAt lowers it, so a count set above the highest
			// stored index through the Count setter is not brought back to zero.
			Array.ForEach(a, k => RemoveAt(k));
		} 

		// Removes an item at a specific index. 
        // This will shift all indexes above it and still in the array down 1.
		public void RemoveAt(int index)
		{
			// Check that we actually have something at that index first
			if (Core.Values.ContainsKey(index))
			{
				// Move all indexes above this by 1 and down by 1
				while (true)
				{
					// The shift stops at the first gap: with entries 0, 1, 2 and 4, RemoveAt(1)
					// moves 2 down to 1, finds nothing at 3 and stops, so 4 stays at index 4.
					DatabaseValue value;
					if (!Core.Values.TryGetValue(index + 1, out value))
						break;
					// The upper entry is removed before it is written one slot lower, so each
					// value sits at only one index after each step.
					Core.Remove(index + 1);
					Core.Set(index, value);
					// After the loop, index points at the last slot of the run, whose value has
					// already been copied down and must now be removed.
					index++;
				}
				// Remove the top/last index we had already moved down
				Core.Values.Remove(index);
				// Count down stored count if this was the last index in the array
				if (index == count - 1)
					while (count > 0 && !Contains(count - 1))
						count--;
			}
		}		
		
		/// <summary>
		/// The text comes entirely from the storage's own ToString.
		/// </summary>
		public override string ToString()
		{
			return Core.ToString();
		}

		// --- Indexers ---

		public object this[int index]
		{
			// The indexer is read-only and returns null for a missing index instead of throwing;
			// writes go through Set, Insert or Add.
			get
			{
				return GetValue(index);
			}
		}

		// --- IEnumerable ---

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// The same values as the generic enumerator below, each converted with GetAsObject.
			return ((IEnumerable<object>)this).GetEnumerator();
		}

		IEnumerator<object> IEnumerable<object>.GetEnumerator()
		{
			// Only stored entries are yielded, in the order Core.Values enumerates them, so a
			// sparse array yields fewer items than Count and gaps produce no null placeholders.
			foreach (var kv in Core.Values)
				yield return kv.Value.GetAsObject();
		}

		/// <summary>
		/// A list of indexes that has values stored in the array.
		/// </summary>
		public IEnumerable<int> Indexes 
		{
			get
			{
				// Yields the stored keys only, so it is the way to find which slots below Count
				// really hold a value.
				foreach (var kv in Core.Values)
					yield return kv.Key;
			}
		}

		/// <summary>
		/// KeyValuePairs of Indexes and Values that are in the array.
		/// </summary>
		public IEnumerable<KeyValuePair<int, object>> IndexesAndValues {
			get
			{
				// Each value is converted with GetAsObject as it is yielded, pairing it with its
				// index.
				foreach (var kv in Core.Values)
					yield return new KeyValuePair<int, object>(kv.Key, kv.Value.GetAsObject());
			}
		}

		// --- Value Attribute Methods ---

		// Returns if we contain a key
		public bool Contains(int index)
		{
			// Checks storage only, so an index below Count that sits in a gap returns false.
			return Core.Values.ContainsKey(index);
		}

		// Internal core method for getting a value
		private DatabaseValue get(int index, bool throwOnMissing)
		{
			DatabaseValue value;
			// A stored entry is returned as it is; the throwOnMissing flag decides only what
			// happens when the index is absent.
			if (Core.Values.TryGetValue(index, out value))
				return value;
			if (throwOnMissing)
				throw new Exception("Array does not have entry at: " + index);
			return null;
		}

		// Internal core method for setting a value
		private DatabaseValue set(int index, DatabaseValue value)
		{
			Core.Set(index, value);
			// Writing past the end raises count to index + 1 and leaves the skipped indexes empty;
			// writing inside the array leaves count unchanged.
			count = Math.Max(count, index + 1);
			return value;
		}

		// Internal core method for adding a value on top
		private DatabaseValue add(DatabaseValue value)
		{
			// Appends at count, not after the last stored entry, so if count was raised through
			// the Count setter the new value lands after the resulting gap.
			Core.Set(count, value);
			count++;
			return value;
		}

		// --- Value Methods ---

		// Inserts a value at a specific index.
        // This will shift the entry currently at that index, and all directly following it, up by 1.
		private DatabaseValue insert(int index, DatabaseValue value)
		{
			// db is the entry being pushed up; it stays null when the target slot is empty, and
			// then the loop never runs.
			DatabaseValue db;
			Core.Values.TryGetValue(index, out db);
			Core.Set(index, value);
			// Worked example with entries 0, 1 and 3: insert at 0 moves the old 0 to 1 and the old
			// 1 to 2, then finds slot 2 was empty and stops, leaving 3 unchanged and count at 4.
			while (db != null)
			{
				index++;
				DatabaseValue next;
				Core.Values.TryGetValue(index, out next);
				// The displaced entry is written before the loop moves on, and the value it
				// replaced is carried to the next slot in the following pass.
				Core.Values[index] = db;
				db = next;
			}
			// index now holds the last slot written, so an insert past the end sets count to that
			// index + 1.
			count = Math.Max(count, index + 1);
			return value;
		}
		
		// --- GET METHODS ---
		
		public object GetValue(int index)
		{
			// A missing index returns null, as GetValue(propertyExpression) does.
			var db = get(index, false);
			// A stored value is converted with GetAsObject; a gap gives null.
			if (db != null)
				return db.GetAsObject();
			return null;
		}
		
		public string GetString(int index)
		{
			// The conversion is done by DatabaseValue.GetString, so a stored value of another type
			// is handled there.
			return get(index, true).GetString();
		}
		public string GetString(int index, string defaultValue)
		{
			// A gap returns the caller's default, and the stored value is converted only when
			// present.
			DatabaseValue db = get(index, false);
			if (db == null)
				return defaultValue;
			return db.GetString();
		}

		public int GetInt(int index)
		{
			return get(index, true).GetInt();
		}
		public int GetInt(int index, int defaultValue)
		{
			DatabaseValue db = get(index, false);
			if (db == null)
				return defaultValue;
			return db.GetInt();
		}

		public uint GetUInt(int index)
		{
			// Same pattern as GetInt: the single-argument form throws through get on a gap, and
			// the overload returns defaultValue.
			return get(index, true).GetUInt();
		}
		public uint GetUInt(int index, uint defaultValue)
		{
			DatabaseValue db = get(index, false);
			if (db == null)
				return defaultValue;
			return db.GetUInt();
		}

		public long GetLong(int index)
		{
			return get(index, true).GetLong();
		}
		public long GetLong(int index, long defaultValue)
		{
			DatabaseValue db = get(index, false);
			if (db == null)
				return defaultValue;
			return db.GetLong();
		}

		public bool GetBool(int index)
		{
			return get(index, true).GetBool();
		}
		public bool GetBool(int index, bool defaultValue)
		{
			DatabaseValue db = get(index, false);
			if (db == null)
				return defaultValue;
			return db.GetBool();
		}

		public float GetFloat(int index)
		{
			return get(index, true).GetFloat();
		}
		public float GetFloat(int index, float defaultValue)
		{
			DatabaseValue db = get(index, false);
			if (db == null)
				return defaultValue;
			return db.GetFloat();
		}

		public double GetDouble(int index)
		{
			return get(index, true).GetDouble();
		}
		public double GetDouble(int index, double defaultValue)
		{
			DatabaseValue db = get(index, false);
			if (db == null)
				return defaultValue;
			return db.GetDouble();
		}

		public byte[] GetBytes(int index)
		{
			// Unlike the other typed getters, the single-argument byte form returns null on a gap
			// instead of throwing.
			var db = get(index, false);
			if (db != null)
				return db.GetBytes();
			return null;
		}
		public byte[] GetBytes(int index, byte[] defaultValue)
		{
			DatabaseValue db = get(index, false);
			if (db == null)
				return defaultValue;
			return db.GetBytes();
		}

		public DateTime GetDateTime(int index)
		{
			return get(index, true).GetDateTime();
		}
		public DateTime GetDateTime(int index, DateTime defaultValue)
		{
			DatabaseValue db = get(index, false);
			if (db == null)
				return defaultValue;
			return db.GetDateTime();
		}

		// Objects and arrays have no defaultValue overloads
		public DatabaseObject GetObject(int index)
		{
			// A missing index gives null, as it does for GetArray below.
			var db = get(index, false);
			if (db != null)
				return db.GetObject();
			return null;
		}
		public DatabaseArray GetArray(int index)
		{
			var db = get(index, false);
			if (db != null)
				return db.GetArray();
			return null;
		}

		// --- SET METHODS ---
		
		public DatabaseArray Set(int index, string value)
		{
			set(index, new DatabaseValue.StringValue(value) );
			// Each Set returns this, so several writes can be chained in one expression.
			return this;
		}
		public DatabaseArray Set(int index, int value)
		{
			set(index, new DatabaseValue.IntValue(value));
			return this;
		}
		public DatabaseArray Set(int index, uint value)
		{
			set(index, new DatabaseValue.UIntValue(value));
			return this;
		}
		public DatabaseArray Set(int index, long value)
		{
			set(index, new DatabaseValue.LongValue(value));
			return this;
		}
		public DatabaseArray Set(int index, bool value)
		{
			set(index, new DatabaseValue.BoolValue(value));
			return this;
		}
		public DatabaseArray Set(int index, float value)
		{
			set(index, new DatabaseValue.FloatValue(value));
			return this;
		}
		public DatabaseArray Set(int index, double value)
		{
			set(index, new DatabaseValue.DoubleValue(value));
			return this;
		}
		public DatabaseArray Set(int index, byte[] value)
		{
			set(index, new DatabaseValue.BytesValue(value));
			return this;
		}
		public DatabaseArray Set(int index, DateTime value)
		{
			set(index, new DatabaseValue.DateTimeValue(value));
			return this;
		}
		public DatabaseArray Set(int index, DatabaseObject value)
		{
			set(index, new DatabaseValue.ObjectValue(value));
			return this;
		}
		public DatabaseArray Set(int index, DatabaseArray value)
		{
			set(index, new DatabaseValue.ArrayValue(value));
			return this;
		}
		public DatabaseArray Insert(int index, string value)
		{
			// Every Insert wraps the value the same way as Set but routes it through insert, so
			// existing neighbours move up instead of being overwritten.
			insert(index, new DatabaseValue.StringValue(value) );
			return this;
		}
		public DatabaseArray Insert(int index, int value)
		{
			insert(index, new DatabaseValue.IntValue(value));
			return this;
		}
		public DatabaseArray Insert(int index, uint value)
		{
			insert(index, new DatabaseValue.UIntValue(value));
			return this;
		}
		public DatabaseArray Insert(int index, long value)
		{
			insert(index, new DatabaseValue.LongValue(value));
			return this;
		}
		public DatabaseArray Insert(int index, bool value)
		{
			insert(index, new DatabaseValue.BoolValue(value));
			return this;
		}
		public DatabaseArray Insert(int index, float value)
		{
			insert(index, new DatabaseValue.FloatValue(value));
			return this;
		}
		public DatabaseArray Insert(int index, double value)
		{
			insert(index, new DatabaseValue.DoubleValue(value));
			return this;
		}
		public DatabaseArray Insert(int index, byte[] value)
		{
			insert(index, new DatabaseValue.BytesValue(value));
			return this;
		}
		public DatabaseArray Insert(int index, DateTime value)
		{
			insert(index, new DatabaseValue.DateTimeValue(value));
			return this;
		}
		public DatabaseArray Insert(int index, DatabaseObject value)
		{
			insert(index, new DatabaseValue.ObjectValue(value));
			return this;
		}
		public DatabaseArray Insert(int index, DatabaseArray value)
		{
			insert(index, new DatabaseValue.ArrayValue(value));
			return this;
		}
		
		// --- ADD METHODS (APPEND AT INDEX Count) ---
		
		public DatabaseArray Add(string value)
		{
			// Add always writes at the current count and then raises it by one, without checking
			// whether that slot is already taken.
			add(new DatabaseValue.StringValue(value));
			return this;
		}
		public DatabaseArray Add(int value)
		{
			add(new DatabaseValue.IntValue(value));
			return this;
		}
		public DatabaseArray Add(uint value)
		{
			add(new DatabaseValue.UIntValue(value));
			return this;
		}
		public DatabaseArray Add(long value)
		{
			add(new DatabaseValue.LongValue(value));
			return this;
		}
		public DatabaseArray Add(bool value)
		{
			add(new DatabaseValue.BoolValue(value));
			return this;
		}
		public DatabaseArray Add(float value)
		{
			add(new DatabaseValue.FloatValue(value));
			return this;
		}
		public DatabaseArray Add(double value)
		{
			add(new DatabaseValue.DoubleValue(value));
			return this;
		}
		public DatabaseArray Add(byte[] value)
		{
			add(new DatabaseValue.BytesValue(value));
			return this;
		}
		public DatabaseArray Add(DateTime value)
		{
			add(new DatabaseValue.DateTimeValue(value));
			return this;
		}
		public DatabaseArray Add(DatabaseObject value)
		{
			add(new DatabaseValue.ObjectValue(value));
			return this;
		}
		public DatabaseArray Add(DatabaseArray value)
		{
			add(new DatabaseValue.ArrayValue(value));
			return this;
		}
		
		// --- Has, Remove, TryGetValue & Get Methods ---
		
		public DatabaseArray Remove(string propertyExpression)
		{
			// The path is resolved by Core.PerformDeepAction; count is not recalculated here even
			// when a top-level entry is removed.
			Core.PerformDeepAction(propertyExpression, DeepAction.Remove, null);
			return this;
		}
		
		public bool Contains(string propertyExpression)
		{
			// A path counts as present when the deep lookup returns any non-null value.
			return Core.PerformDeepAction(propertyExpression, DeepAction.Get, null) != null;
		}
		
		public bool TryGetValue(string propertyExpression, out object value)
		{
			// The same lookup as Contains(string), with the found value converted through
			// GetAsObject and passed back through the out parameter.
			var db = Core.PerformDeepAction(propertyExpression, DeepAction.Get, null);
			if (db != null) 
			{
				value = db.GetAsObject();
				return true;
			} else {
				// value is set to null on a miss because an out parameter must be assigned on
				// every path.
				value = null;
				return false;
			}
		}

		public object GetValue(string propertyExpression)
		{
			// false matches the throwOnMissing argument of the index getters, so a missing path is
			// checked for null here rather than thrown.
			var db = Core.DeepGet(propertyExpression, false);
			if (db != null)
				return db.GetAsObject();
			return null;
		}
		public string GetString(string propertyExpression)
		{
			// true is passed to DeepGet, as throwOnMissing is for the index form, and the result
			// is converted without a null check.
			return Core.DeepGet(propertyExpression, true).GetString();
		}
		public string GetString(string propertyExpression, string defaultValue)
		{
			// The default overloads for paths follow the index versions: a null lookup gives back
			// the caller's default.
			DatabaseValue db = Core.DeepGet(propertyExpression, false);
			if (db == null)
				return defaultValue;
			return db.GetString();
		}

		public int GetInt(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetInt();
		}
		public int GetInt(string propertyExpression, int defaultValue)
		{
			DatabaseValue db = Core.DeepGet(propertyExpression, false);
			if (db == null)
				return defaultValue;
			return db.GetInt();
		}

		public uint GetUInt(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetUInt();
		}
		public uint GetUInt(string propertyExpression, uint defaultValue)
		{
			DatabaseValue db = Core.DeepGet(propertyExpression, false);
			if (db == null)
				return defaultValue;
			return db.GetUInt();
		}

		public long GetLong(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetLong();
		}
		public long GetLong(string propertyExpression, long defaultValue)
		{
			DatabaseValue db = Core.DeepGet(propertyExpression, false);
			if (db == null)
				return defaultValue;
			return db.GetLong();
		}

		public bool GetBool(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetBool();
		}
		public bool GetBool(string propertyExpression, bool defaultValue)
		{
			DatabaseValue db = Core.DeepGet(propertyExpression, false);
			if (db == null)
				return defaultValue;
			return db.GetBool();
		}

		public float GetFloat(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetFloat();
		}
		public float GetFloat(string propertyExpression, float defaultValue)
		{
			DatabaseValue db = Core.DeepGet(propertyExpression, false);
			if (db == null)
				return defaultValue;
			return db.GetFloat();
		}

		public double GetDouble(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetDouble();
		}
		public double GetDouble(string propertyExpression, double defaultValue)
		{
			DatabaseValue db = Core.DeepGet(propertyExpression, false);
			if (db == null)
				return defaultValue;
			return db.GetDouble();
		}

		public byte[] GetBytes(string propertyExpression)
		{
			// As with the index form, the single-argument byte getter returns null for a missing
			// path.
			var db = Core.DeepGet(propertyExpression, false);
			if (db != null)
				return db.GetBytes();
			return null;
		}
		public byte[] GetBytes(string propertyExpression, byte[] defaultValue)
		{
			DatabaseValue db = Core.DeepGet(propertyExpression, false);
			if (db == null)
				return defaultValue;
			return db.GetBytes();
		}

		public DateTime GetDateTime(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetDateTime();
		}
		public DateTime GetDateTime(string propertyExpression, DateTime defaultValue)
		{
			DatabaseValue db = Core.DeepGet(propertyExpression, false);
			if (db == null)
				return defaultValue;
			return db.GetDateTime();
		}

		// Objects and arrays have no defaultValue overloads
		public DatabaseObject GetObject(string propertyExpression)
		{
			var db = Core.DeepGet(propertyExpression, false);
			if (db != null)
				return db.GetObject();
			return null;
		}
		public DatabaseArray GetArray(string propertyExpression)
		{
			// The stored value is converted by DatabaseValue.GetArray, so nested arrays are
			// reached the same way as nested objects.
			var db = Core.DeepGet(propertyExpression, false);
			if (db != null)
				return db.GetArray(); 
			return null;
		}
		
		// --- SET METHODS ---
		
		public DatabaseArray Set(string propertyExpression, string value)
		{
			// DeepSet writes through the storage directly and does not update count, so Count does
			// not grow after a path-based Set.
			Core.DeepSet(propertyExpression, new DatabaseValue.StringValue(value) );
			return this;
		}
		public DatabaseArray Set(string propertyExpression, int value)
		{
			Core.DeepSet(propertyExpression, new DatabaseValue.IntValue(value));
			return this;
		}
		public DatabaseArray Set(string propertyExpression, uint value)
		{
			Core.DeepSet(propertyExpression, new DatabaseValue.UIntValue(value));
			return this;
		}
		public DatabaseArray Set(string propertyExpression, long value)
		{
			Core.DeepSet(propertyExpression, new DatabaseValue.LongValue(value));
			return this;
		}
		public DatabaseArray Set(string propertyExpression, bool value)
		{
			Core.DeepSet(propertyExpression, new DatabaseValue.BoolValue(value));
			return this;
		}
		public DatabaseArray Set(string propertyExpression, float value)
		{
			Core.DeepSet(propertyExpression, new DatabaseValue.FloatValue(value));
			return this;
		}
		public DatabaseArray Set(string propertyExpression, double value)
		{
			Core.DeepSet(propertyExpression, new DatabaseValue.DoubleValue(value));
			return this;
		}
		public DatabaseArray Set(string propertyExpression, byte[] value)
		{
			Core.DeepSet(propertyExpression, new DatabaseValue.BytesValue(value));
			return this;
		}
		public DatabaseArray Set(string propertyExpression, DateTime value)
		{
			Core.DeepSet(propertyExpression, new DatabaseValue.DateTimeValue(value));
			return this;
		}
		public DatabaseArray Set(string propertyExpression, DatabaseObject value)
		{
			Core.DeepSet(propertyExpression, new DatabaseValue.ObjectValue(value));
			return this;
		}
		public DatabaseArray Set(string propertyExpression, DatabaseArray value)
		{
			Core.DeepSet(propertyExpression, new DatabaseValue.ArrayValue(value));
			return this;
		}
	}
	
	namespace Internal 
	{
		internal class DatabaseArrayImpl : DatabaseArray 
		{
			/// <summary>
			/// Gives internal code access to the protected constructor, so existing storage can be
			/// wrapped with count derived from its keys.
			/// </summary>
			public DatabaseArrayImpl(IIndexValueStorage<int> core) : base(core) { }
		}
	} 
}
