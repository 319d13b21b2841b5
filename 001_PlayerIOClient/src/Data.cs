using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;

namespace PlayerIOClient
{
	/// <summary>View an item stored in the vault.
	/// 
	/// Items in a vault are dictionary-like structs with properties.
	/// Each item has an itemKey identifying what item this is.
	/// </summary>
	public abstract class VaultItem : IEnumerable<KeyValuePair<string, object>>
	{
		public string Id				{ get; private set; }
		public string ItemKey			{ get; private set; }
		public DateTime PurchaseDate	{ get; private set; }
		internal PlayerIOClient.Internal.identifier493<string> Core;

		/// <summary>
		/// The core holds all property values; the id, key and purchase date are kept apart from
		/// it.
		/// </summary>
		protected VaultItem(string id, string itemKey, DateTime purchaseDate,
			PlayerIOClient.Internal.identifier493<string> core)
		{
			this.Id = id;
			this.ItemKey = itemKey;
			this.PurchaseDate = purchaseDate;
			this.Core = core;
		}

		public override string ToString()
		{
			// Appends the text of the property container after the id and key.
			return "Id:" + this.Id + ", Key:" + this.ItemKey + " " + Core.ToString();
		}
		#region Properties and enumeration
		public int Count
		{
			// Only top-level properties are counted. Nested values inside objects or arrays add
			// nothing.
			get { return Core.All.Count; }
		}

		/// <summary>Access a property of the item</summary>
		public object this[string propertyExpression]
		{
			// Behaves like GetValue, so a missing property reads as null instead of throwing.
			get { return GetValue(propertyExpression); }
		}

		/// <summary>All the properties of this item</summary>
		public ICollection<string> Properties
		{
			// These are the top-level keys only, matching Count.
			get { return Core.All.Keys; }
		}

		/// <summary>Iterate over all the properties</summary>
		public IEnumerator<KeyValuePair<string,object>> GetEnumerator()
		{
			// Each stored value is converted with GetAsObject, so callers receive plain values.
			foreach (KeyValuePair<string,PlayerIOClient.Internal.identifier503> kv in Core.All)
				yield return new KeyValuePair<string,object>(kv.Key, kv.Value.GetAsObject());
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			// The non-generic enumerator yields the same converted pairs as the generic one.
			return GetEnumerator();
		}
		#endregion
		#region Public methods
		/// <summary>Checks to see if the property exists.</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public bool Contains(string propertyExpression)
		{
			// Existence is tested by resolving the full expression, so a nested path counts, not
			// only top-level names.
			return Core.PerformDeepAction(propertyExpression, PlayerIOClient.Internal.identifier535.Get, null) != null;
		}

		public bool TryGetValue(string propertyExpression, out Object value)
		{
			// This resolves the same way as Contains. The value is set to null whenever the result
			// is false.
			PlayerIOClient.Internal.identifier503 v = Core.PerformDeepAction(propertyExpression, PlayerIOClient.Internal.identifier535.Get, null);
			if (v != null)
			{
				value = v.GetAsObject();
				return true;
			}
			else
			{
				value = null;
				return false;
			}
		}
		#endregion
		#region Public methods for getting values
		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public object GetValue(string propertyExpression)
		{
			// A missing property yields null here rather than an error, because the second
			// argument to DeepGet is false.
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value != null)
				return value.GetAsObject();
			else
				return null;
		}

		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public string GetString(string propertyExpression)
		{
			// Passing true to DeepGet is the difference from the overload with a default. Only the
			// overload with a default returns something for a missing property.
			return Core.DeepGet(propertyExpression, true).GetString();
		}
		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		/// <param name="defaultValue">Used instead if the value is missing</param> 
		public string GetString(string propertyExpression, string defaultValue)
		{
			// A property that is absent returns the caller's default. A property that is present
			// is still converted, so a wrong type is not replaced by the default.
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value == null)
				return defaultValue;
			return value.GetString();
		}

		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public int GetInt(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetInt();
		}
		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		/// <param name="defaultValue">Used instead if the value is missing</param> 
		public int GetInt(string propertyExpression, int defaultValue)
		{
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value == null)
				return defaultValue;
			return value.GetInt();
		}

		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public uint GetUInt(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetUInt();
		}
		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		/// <param name="defaultValue">Used instead if the value is missing</param> 
		public uint GetUInt(string propertyExpression, uint defaultValue)
		{
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value == null)
				return defaultValue;
			return value.GetUInt();
		}

		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public long GetLong(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetLong();
		}
		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		/// <param name="defaultValue">Used instead if the value is missing</param> 
		public long GetLong(string propertyExpression, long defaultValue)
		{
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value == null)
				return defaultValue;
			return value.GetLong();
		}

		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public bool GetBool(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetBool();
		}
		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		/// <param name="defaultValue">Used instead if the value is missing</param> 
		public bool GetBool(string propertyExpression, bool defaultValue)
		{
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value == null)
				return defaultValue;
			return value.GetBool();
		}

		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public float GetFloat(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetFloat();
		}
		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		/// <param name="defaultValue">Used instead if the value is missing</param> 
		public float GetFloat(string propertyExpression, float defaultValue)
		{
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value == null)
				return defaultValue;
			return value.GetFloat();
		}

		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public double GetDouble(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetDouble();
		}
		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		/// <param name="defaultValue">Used instead if the value is missing</param> 
		public double GetDouble(string propertyExpression, double defaultValue)
		{
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value == null)
				return defaultValue;
			return value.GetDouble();
		}

		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public byte[] GetBytes(string propertyExpression)
		{
			// Unlike the other getters without a default, this one returns null for a missing
			// property instead of calling DeepGet with true.
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value != null)
				return value.GetBytes();
			else
				return null;
		}
		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		/// <param name="defaultValue">Used instead if the value is missing</param> 
		public byte[] GetBytes(string propertyExpression, byte[] defaultValue)
		{
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value == null)
				return defaultValue;
			return value.GetBytes();
		}

		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public DateTime GetDateTime(string propertyExpression)
		{
			return Core.DeepGet(propertyExpression, true).GetDateTime();
		}
		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		/// <param name="defaultValue">Used instead if the value is missing</param> 
		public DateTime GetDateTime(string propertyExpression, DateTime defaultValue)
		{
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value == null)
				return defaultValue;
			return value.GetDateTime();
		}

		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public DatabaseObject GetObject(string propertyExpression)
		{
			// A missing property gives null, so callers must check the result before using it.
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value != null)
				return value.GetObject();
			else
				return null;
		}

		/// <summary>Gets the value of a property</summary>
		/// <param name="propertyExpression">The expression pointing to the field</param>
		public DatabaseArray GetArray(string propertyExpression)
		{
			// A missing property gives null, as with GetObject.
			PlayerIOClient.Internal.identifier503 value = Core.DeepGet(propertyExpression, false);
			if (value != null)
				return value.GetArray();
			else
				return null;
		}
		#endregion
	}
}
namespace PlayerIOClient.Internal
{
	class ConcreteVaultItem : VaultItem
	{
		public ConcreteVaultItem(string id, string itemKey, DateTime purchaseDate,
			PlayerIOClient.Internal.identifier493<string> core) : 
			base(id, itemKey, purchaseDate, core)
		{

		}
	}
}
namespace PlayerIOClient
{
	/// <summary>Data-structure containing info about one item transaction.</summary>
	public abstract class PayVaultHistoryEntry
	{
		/// <summary>
		/// The entry exposes only getters, so its values cannot be changed through this type.
		/// </summary>
		public abstract string Type				{ get; }
		public abstract int Amount				{ get; }
		public abstract DateTime Timestamp		{ get; }
		public abstract string[] ItemKeys		{ get; }
		public abstract string Reason			{ get; }

		public abstract string ProviderTransactionId { get; }
		public abstract string ProviderPrice	{ get; }
	}
}
namespace PlayerIOClient.Internal
{
	class ConcretePayVaultHistoryEntry : PayVaultHistoryEntry
	{
		public override string Type { get { return this.entry.identifier339; } }
		public override int Amount { get { return this.entry.identifier338; } }
		/// <summary>
		/// The stored timestamp is converted through FromMilliUnixTime on every read.
		/// </summary>
		public override DateTime Timestamp { get { return identifier457.FromMilliUnixTime(this.entry.identifier340); } }
		/// <summary>
		/// ToArray builds a new array on every read, so changes to the returned array do not reach
		/// the entry.
		/// </summary>
		public override string[] ItemKeys { get { return this.entry.identifier341.ToArray(); } }
		public override string Reason { get { return this.entry.identifier342; } }
		public override string ProviderTransactionId { get { return this.entry.identifier343; } }
		public override string ProviderPrice { get { return this.entry.identifier344; } }

		/// <summary>
		/// All properties read straight from this entry, so it must not be null.
		/// </summary>
		public ConcretePayVaultHistoryEntry(identifier5.identifier337 entry)
		{
			this.entry = entry;
		}

		private identifier5.identifier337 entry;
	}
}
namespace PlayerIOClient
{
	/// <summary>
	/// Storage system for arbitrary key-value based objects in the cloud.
	/// </summary>
	public abstract class BigDB
	{
		/// <summary>Create an object in the database.<br/>
		/// <br/>
		/// Creates an object in a table at a given key.</summary> 
		/// <param name="table">Name of table this object should be created in</param>
		/// <param name="key">The key to create the object at, should be unique for the table.</param>
		/// <param name="obj">The object to store in the database</param>
		/// <param name="successCallback">Callback which will be called once done</param>
		public void CreateObject(string table, string key, DatabaseObject obj, Callback<DatabaseObject> successCallback)
		{
			// The short form passes no error callback.
			CreateObject(table, key, obj, successCallback, null);
		}
		/// <summary>Create an object in the database.<br/>
		/// <br/>
		/// Creates an object in a table at a given key.</summary> 
		/// <param name="table">Name of table this object should be created in</param>
		/// <param name="key">The key to create the object at, should be unique for the table.</param>
		/// <param name="obj">The object to store in the database</param>
		/// <param name="successCallback">Callback which will be called once done</param>
		/// <param name="errorCallback">Callback which will be called if the create fails</param>
		public abstract void CreateObject(string table, string key, DatabaseObject obj, Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback);

		/// <summary>Load the object representing the personal datastore of the player.</summary> 
		/// <param name="successCallback">Callback which will be called with the PlayerData object when operation is done.</param>
		public void LoadMyPlayerObject(Callback<DatabaseObject> successCallback)
		{

			// The short form passes no error callback.
			LoadMyPlayerObject(successCallback, null);
		}
		/// <summary>Load the object representing the personal datastore of the player.</summary> 
		/// <param name="successCallback">Callback which will be called with the PlayerData object when operation is done.</param>
		/// <param name="errorCallback">Callback which will be called if the load fails</param>
		public abstract void LoadMyPlayerObject(Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback);

		/// <summary>Load an object from the database.<br/>
		/// <br/>
		/// Loads the object at the given key in the database.</summary>
		/// <param name="table">Name of the table the object is stored in</param>
		/// <param name="key">The key the object is stored with</param>
		/// <param name="successCallback">Called when the operation is done</param>
		public void Load(string table, string key, Callback<DatabaseObject> successCallback)
		{
			Load(table, key, successCallback, null);
		}
		/// <summary>Load an object from the database.<br/>
		/// <br/>
		/// Loads the object at the given key in the database.</summary>
		/// <param name="table">Name of the table the object is stored in</param>
		/// <param name="key">The key the object is stored with</param>
		/// <param name="successCallback">Called when the operation is done</param>
		/// <param name="errorCallback">Callback which will be called if the load fails</param>
		public abstract void Load(string table, string key, Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback);

		/// <summary>Load an object from the database, or create one if it does not exist.</summary>
		/// <param name="table">The table to store the object in.</param>
		/// <param name="key">The key the object is created with</param>
		/// <param name="successCallback">Callback which will be called once done</param>
		public void LoadOrCreate(string table, string key, Callback<DatabaseObject> successCallback) 
		{
			LoadOrCreate(table, key, successCallback, null);
		}
		/// <summary>Load an object from the database, or create one if it does not exist.</summary>
		/// <param name="table">The table to store the object in.</param>
		/// <param name="key">The key the object is created with</param>
		/// <param name="successCallback">Callback which will be called once done</param>
		/// <param name="errorCallback">Callback which will be called if the load fails</param>
		public abstract void LoadOrCreate(string table, string key, Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback);

		/// <summary>Load multiple objects from the database by a list of keys.</summary>
		/// <param name="table">Name of the table the objects are stored in.</param>
		/// <param name="keys">An array containing the keys of the objects being loaded.</param>
		/// <param name="successCallback">Called when the operation is done.</param>
		public void LoadKeys(string table, string[] keys, Callback<DatabaseObject[]> successCallback) 
		{
			LoadKeys(table, keys, successCallback, null);
		}
		/// <summary>Load multiple objects from the database by a list of keys.</summary>
		/// <param name="table">Name of the table the objects are stored in.</param>
		/// <param name="keys">An array containing the keys of the objects being loaded.</param>
		/// <param name="successCallback">Called when the operation is done.</param>
		/// <param name="errorCallback">Called if the load fails.</param>
		public abstract void LoadKeys(string table, string[] keys, Callback<DatabaseObject[]> successCallback, Callback<PlayerIOError> errorCallback);

		/// <summary>Load multiple objects from the database, or create them if they don't exist.</summary>
		/// <param name="table">The table to store the objects in.</param>
		/// <param name="keys">The keys the objects are created with</param>
		/// <param name="successCallback">Callback which will be called once done</param>
		public void LoadKeysOrCreate(string table, string[] keys, Callback<DatabaseObject[]> successCallback)
		{
			LoadKeysOrCreate(table, keys, successCallback, null);
		}
		/// <summary>Load multiple objects from the database, or create them if they don't exist.</summary>
		/// <param name="table">The table to store the objects in.</param>
		/// <param name="keys">The keys the objects are created with</param>
		/// <param name="successCallback">Callback which will be called once done</param>
		/// <param name="errorCallback">Called when the operation fails</param>
		public abstract void LoadKeysOrCreate(string table, string[] keys, Callback<DatabaseObject[]> successCallback, Callback<PlayerIOError> errorCallback);

		/// <summary>Load a single object from the database by an index query.</summary>
		/// <param name="table">Name of the table in which the object is stored</param>
		/// <param name="index">The index to use for the query</param>
		/// <param name="indexValue">The values that together make up the index value to look up</param>
		/// <param name="successCallback">Called when the operation is done</param>
		public void LoadSingle(string table, string index, object[] indexValue, Callback<DatabaseObject> successCallback)
		{
			LoadSingle(table, index, indexValue, successCallback, null);
		}
		/// <summary>Load a single object from the database by an index query.</summary>
		/// <param name="table">Name of the table in which the object is stored</param>
		/// <param name="index">The index to use for the query</param>
		/// <param name="indexValue">The values that together make up the index value to look up</param>
		/// <param name="successCallback">Called when the operation is done</param>
		/// <param name="errorCallback">Called when the operation fails</param>
		public abstract void LoadSingle(string table, string index, object[] indexValue, Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback);

		/// <summary>Load objects from the database by an index range query.</summary>
		/// <param name="table">Name of the table the objects are stored in.</param>
		/// <param name="index">The index to look in.</param>
		/// <param name="indexPath">The values that make up the leading part of the index value</param>
		/// <param name="start">Start of range to select.</param>
		/// <param name="stop">End of range to select.</param>
		/// <param name="limit">The number of results to load.</param>
		/// <param name="successCallback">Called when the operation is done.</param>
		public void LoadRange(string table, string index, object[] indexPath, object start, object stop, int limit, Callback<DatabaseObject[]> successCallback)
		{
			LoadRange(table, index, indexPath, start, stop, limit, successCallback, null);
		}
		/// <summary>Load objects from the database by an index range query.</summary>
		/// <param name="table">Name of the table the objects are stored in.</param>
		/// <param name="index">The index to look in.</param>
		/// <param name="indexPath">The values that make up the leading part of the index value</param>
		/// <param name="start">Start of range to select.</param>
		/// <param name="stop">End of range to select.</param>
		/// <param name="limit">The number of results to load.</param>
		/// <param name="successCallback">Called when the operation is done.</param>
		/// <param name="errorCallback">Called when the operation fails</param>
		public abstract void LoadRange(string table, string index, object[] indexPath, object start, object stop, int limit, Callback<DatabaseObject[]> successCallback, Callback<PlayerIOError> errorCallback);

		/// <summary>Save an array of DatabaseObjects, optionally using optimistic locks or a complete overwrite.</summary>
		/// <param name="useOptimisticLocks">Whether to use optimistic locks</param>
		/// <param name="fullOverwrite">Replace all fields?</param>
		/// <param name="objects">Objects to save.</param>
		/// <param name="successCallback">Called when the operation is done.</param>
		public void SaveChanges(bool useOptimisticLocks, bool fullOverwrite, DatabaseObject[] objects, Callback successCallback)
		{
			// The public form never creates missing objects, because createIfMissing is false.
			// Only InternalDoSaveChanges can request that.
			DoSaveChanges(useOptimisticLocks, fullOverwrite, false, objects, successCallback, null);
		}
		internal void SaveChanges(bool useOptimisticLocks, bool fullOverwrite, DatabaseObject[] objects, Callback successCallback, Callback<PlayerIOError> errorCallback)
		{
			DoSaveChanges(useOptimisticLocks, fullOverwrite, false, objects, successCallback, errorCallback);
		}
		protected abstract void DoSaveChanges(bool useOptimisticLocks, bool fullOverwrite, bool createIfMissing, DatabaseObject[] objects, Callback successCallback, Callback<PlayerIOError> errorCallback);
		/// <summary>
		/// This lets code inside the library set createIfMissing, which the public overloads always
		/// leave false.
		/// </summary>
		internal void InternalDoSaveChanges(bool useOptimisticLocks, bool fullOverwrite, bool createIfMissing, DatabaseObject[] objects, Callback successCallback, Callback<PlayerIOError> errorCallback)
		{
			DoSaveChanges(useOptimisticLocks, fullOverwrite, createIfMissing, objects, successCallback, errorCallback);
		}

		/// <summary>Delete objects from a table by key.<br/>
		/// <br/>
		/// Makes a delete for one or more objects in a given table.<br/>
		/// The objects are determined by the key they are stored at.<br/></summary>
		public void DeleteKeys(string table, params string[] keys)
		{
			// Both callbacks are null, so the caller learns nothing about completion or failure.
			DeleteKeys(table, keys, null, null);
		}
		/// <summary>Delete objects from a table by key.<br/>
		/// <br/>
		/// Makes a delete for one or more objects in a given table.<br/>
		/// The objects are determined by the key they are stored at.<br/></summary>
		/// <param name="table">Name of the table to delete objects in.</param>
		/// <param name="keys">An array containing the keys of the objects being deleted.</param>
		/// <param name="successCallback">Called when the operation is done.</param>
		public void DeleteKeys(string table, string[] keys, Callback successCallback)
		{
			DeleteKeys(table, keys, successCallback, null);
		}
		/// <summary>Delete objects from a table by key.<br/>
		/// <br/>
		/// Makes a delete for one or more objects in a given table.<br/>
		/// The objects are determined by the key they are stored at.<br/></summary>
		/// <param name="table">Name of the table to delete objects in.</param>
		/// <param name="keys">An array containing the keys of the objects being deleted.</param>
		/// <param name="successCallback">Called when the operation is done.</param>
		/// <param name="errorCallback">Called when the operation fails.</param>
		public abstract void DeleteKeys(string table, string[] keys, Callback successCallback, Callback<PlayerIOError> errorCallback);

		/// <summary>Delete objects from a table by an index range query.</summary>
		public void DeleteRange(string table, string index, object[] indexPath, object start, object stop)
		{
			// Both callbacks are null here too, so completion and failure go unreported.
			DeleteRange(table, index, indexPath, start, stop, null, null);
		}
		/// <summary>Delete objects from a table by an index range query.</summary>
		/// <param name="table">Name of the table to delete the object from.</param>
		/// <param name="index">The index to look in.</param>
		/// <param name="indexPath">The values that make up the leading part of the index value</param>
		/// <param name="start">Start of range to select.</param>
		/// <param name="stop">End of range to select.</param>
		/// <param name="successCallback">Called when the operation is done.</param>
		public void DeleteRange(string table, string index, object[] indexPath, object start, object stop, Callback successCallback)
		{
			DeleteRange(table, index, indexPath, start, stop, successCallback, null);
		}
		/// <summary>Delete objects from a table by an index range query.</summary>
		/// <param name="table">Name of the table to delete the object from.</param>
		/// <param name="index">The index to look in.</param>
		/// <param name="indexPath">The values that make up the leading part of the index value</param>
		/// <param name="start">Start of range to select.</param>
		/// <param name="stop">End of range to select.</param>
		/// <param name="successCallback">Called when the operation is done.</param>
		/// <param name="errorCallback">Called when the operation fails.</param>
		public abstract void DeleteRange(string table, string index, object[] indexPath, object start, object stop, Callback successCallback, Callback<PlayerIOError> errorCallback);
	}
}
