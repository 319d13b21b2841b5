/*
 * Stores the properties of a database object or array, keyed by string or int. The property table
 * is built lazily: on first access, the subclass fills it through AddInitialValues, and it is then
 * wrapped in a dictionary that locks on every call. Set and Remove keep the object graph a tree by
 * marking attached cores with InObjectGraph and searching nested values for cycles. Dotted paths
 * such as "a.b.c" are walked one segment at a time by deepAction, using MakeKey to turn each
 * segment into a key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using PlayerIOClient.Internal;

namespace PlayerIOClient.Internal {
	/// <summary>
	///  Base class to get a <see cref="DatabaseObject"/> properties
	/// </summary>
	/// <typeparam name="K">key to get the property</typeparam>
	public abstract class DatabaseCore<K> { // Represents a property bag

		public object ServerState;
		public bool IsSaving;

		// This hash is for fast lookups
		private SynchronizedDictionary<DatabaseValue> _values;

		/// <summary>
		/// True while this core sits inside another object or array. Set refuses to attach a core
		/// that is already marked, and Remove clears the mark when a value is detached.
		/// </summary>
		protected bool InObjectGraph;

		/// <summary>
		/// On first access, AddInitialValues fills a plain dictionary that is then wrapped.
		/// Subclasses therefore supply their starting values only once, and only if the properties
		/// are ever read.
		/// </summary>
		public IDictionary<K, DatabaseValue> Properties {
			get {
				if (_values == null) {
					Dictionary<K, DatabaseValue> hash = new Dictionary<K, DatabaseValue>();
					AddInitialValues(hash);
					_values = new SynchronizedDictionary<DatabaseValue>(hash);
				}
				return _values;
			}
		}

		/// <summary>
		///  Returns a <see cref="T:System.String"/> that represents the current <see cref="DatabaseObject"/>.
		/// </summary>
		/// <returns>A <see cref="T:System.String"/> that represents the current <see cref="DatabaseObject"/>.</returns>
		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			ToString("", sb);
			return sb.ToString();
		}

		/// <summary>
		/// An int key means the core is an array, printed as "[...]" by index. Other key types are
		/// printed as "{...}" in the dictionary's order. Nested values recurse through
		/// DatabaseValue.ToString with one more tab of indentation.
		/// </summary>
		internal void ToString(string indention, StringBuilder sb) {
			if (typeof(K) == typeof(int)) {
				List<K> tmp = new List<K>(Properties.Keys);
				tmp.Sort();
				// Missing indexes are still printed, up to the highest key. For keys {0, 2}, the
				// count is 3 and the output lists 0, then "1: <null>", then 2.
				int count = tmp.Count == 0 ? 0 : (int)(object)tmp[tmp.Count - 1] + 1;
				sb.AppendLine("[");
				for (int i = 0; i != count; i++) {
					sb.Append(indention)
						.Append("\t")
						.Append(i)
						.Append(": ");
					DatabaseValue value;
					// The index goes through MakeKey to become K again, since K is known to be int
					// only at run time.
					if (Properties.TryGetValue(MakeKey(i.ToString()), out value)) {
						value.ToString(indention + "\t", sb);
					} else {
						sb.Append("<null>");
					}
					// Commas go after every entry except the last.
					sb.AppendLine(i < count - 1 ? ", " : "");
				}
				sb.Append(indention)
					.Append("]");
			} else {
				// Normal object
				sb.AppendLine("{");
				// Set to true after the first property is written, so a comma and line break come
				// before each later property only.
				bool first = false;
				foreach (KeyValuePair<K, DatabaseValue> property in Properties) {
					if (first) {
						sb.Append(", ");
						sb.AppendLine();
					}
					sb.Append(indention)
						.Append("\t")
						.Append(property.Key)
						.Append(": ");
					property.Value.ToString(indention + "\t", sb);
					first = true;
				}
				sb.AppendLine();
				sb.Append(indention)
					.Append("}");
			}
		}

		/// <summary>
		///  Gets the version of the object.
		/// </summary>
		/// <param name="obj">The object to get the version from.</param>
		public static string GetVersion(DatabaseObject obj) {
			return obj.Version;
		}

		/// <summary>
		/// Sets the version of the object.
		/// </summary>
		/// <param name="obj">The object to set the version on.</param>
		/// <param name="newVersion">The new version to use.</param>
		public static void SetVersion(DatabaseObject obj, string newVersion) {
			obj.Version = newVersion;
		}

		/// <summary>
		///  Gets the internal representation of an DatabaseObject which contains the properties.
		/// </summary>
		/// <param name="obj">The object to retrive the internal representation from.</param>
		public static DatabaseCore<string> GetCore(BuyItemInfo obj) {
			// These accessors give internal code the Core of the public wrapper types.
			return obj.Core;
		}

		/// <summary>
		///  Gets the internal representation of an DatabaseObject which contains the properties.
		/// </summary>
		/// <param name="obj">The object to retrive the internal representation from.</param>
		public static DatabaseCore<string> GetCore(DatabaseObject obj) {
			return obj.Core;
		}

		/// <summary>
		///  Gets the internal representation of an DatabaseArray which contains the properties.
		/// </summary>
		/// <param name="arr">The object to retrive the internal representation from.</param>
		public static DatabaseCore<int> GetCore(DatabaseArray arr) {
			return arr.Core;
		}

		/// <summary>
		/// Depth-first search of every nested object and array for a core with the given reference.
		/// Set uses it to reject a value that already contains the core it is being added to.
		/// </summary>
		private bool deepExists(object core) {
			if (Properties.Count > 0) {
				foreach (KeyValuePair<K, DatabaseValue> property in Properties) {
					if (property.Value.ValueType == identifier532.Obj) {
						DatabaseObject obj = property.Value.GetObject();
						if (obj != null && (ReferenceEquals(obj.Core, core) || obj.Core.deepExists(core)))
							return true;
					} else if (property.Value.ValueType == identifier532.Array) {
						DatabaseArray arr = property.Value.GetArray();
						if (arr != null)
							if (ReferenceEquals(arr.Core, core) || arr.Core.deepExists(core))
								return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// A missing key is ignored. When a nested object or array is detached, its mark is
		/// cleared, so it may be attached again elsewhere.
		/// </summary>
		internal void Remove(K key) {
			DatabaseValue oldValue;
			if (Properties.TryGetValue(key, out oldValue)) {
				Properties.Remove(key);
				if (oldValue.ValueType == identifier532.Obj)
					GetCore(oldValue.GetObject()).InObjectGraph = false;
				else if (oldValue.ValueType == identifier532.Array)
					GetCore(oldValue.GetArray()).InObjectGraph = false;
			}
		}

		/// <summary>
		/// Strings, byte arrays, objects and arrays may not be null; Remove is the way to delete an
		/// entry. Other types are stored without checks.
		/// </summary>
		internal DatabaseValue Set(K key, DatabaseValue value) {
			switch (value.ValueType) {
				case identifier532.String:
					if (value.GetString() == null) {
						throw new PlayerIOError(ErrorCode.GeneralError, "You cannot set null values on strings. Use the Remove() method to remove entries.");
					}
					break;
				case identifier532.ByteArray:
					if (value.GetBytes() == null) {
						throw new PlayerIOError(ErrorCode.GeneralError, "You cannot set null values on bytearrays. Use the Remove() method to remove entries.");
					}
					break;
				case identifier532.Obj:
					DatabaseObject obj = value.GetObject();
					if (obj == null)
						throw new PlayerIOError(ErrorCode.GeneralError, "You cannot set null values on database objects. Use the Remove() method to remove entries.");
					// This rejects three cases: the value is this very core, it is already
					// attached somewhere, or it contains this core. For example, if A holds B,
					// setting A into B fails because A's core reaches B's.
					if (ReferenceEquals(obj.Core, this) || obj.Core.InObjectGraph || obj.Core.deepExists(this))
						throw new PlayerIOError(ErrorCode.CircularReference, "Cannot create circular references inside database objects");
					else obj.Core.InObjectGraph = true;
					break;
				case identifier532.Array:
					DatabaseArray arr = value.GetArray();
					if (arr == null)
						throw new PlayerIOError(ErrorCode.GeneralError, "You cannot set null values on database objects. Use the Remove() method to remove entries.");
					if (ReferenceEquals(arr.Core, this) || arr.Core.InObjectGraph || arr.Core.deepExists(this))
						throw new PlayerIOError(ErrorCode.CircularReference, "Cannot create circular references inside database objects");
					else arr.Core.InObjectGraph = true;
					break;
			}
			// An object or array that the new value replaces loses its mark, as in Remove.
			Remove(key);
			// Runs after Remove has detached the old value, so a replaced nested object loses its
			// mark before the new value takes the key.
			Properties[key] = value;
			return value;
		}

		/// <summary>
		/// Empty segments are dropped, so "a..b" is treated as "a.b". An empty path, or one made
		/// only of dots, throws.
		/// </summary>
		internal DatabaseValue PerformDeepAction(string property, identifier535 action, DatabaseValue setValue) {
			string[] chain = property.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
			if (chain.Length > 0)
				return deepAction(chain, 0, action, setValue);
			else throw new Exception("A bad thing happend: You didn't specify a property.");
		}

		/// <summary>
		/// Each call handles one segment and passes the rest to the child core, so an array index
		/// in the path is parsed by the array's own MakeKey.
		/// </summary>
		private DatabaseValue deepAction(string[] propertyChain, int chainIndex, identifier535 action, DatabaseValue setValue) {
			K key = MakeKey(propertyChain[chainIndex]);
			bool end = chainIndex == propertyChain.Length - 1;
			if (!end) {
				DatabaseValue child;
				if (Properties.TryGetValue(key, out child)) {
					if (child.ValueType == identifier532.Obj) {
						return child.GetObject().Core.deepAction(propertyChain, chainIndex + 1, action, setValue);
					} else if (child.ValueType == identifier532.Array) {
						return child.GetArray().Core.deepAction(propertyChain, chainIndex + 1, action, setValue);
					} else {
						// Builds the path up to the segment that failed. For "a.b.c" with "a"
						// holding an int, it names "a".
						string exp = "";
						for (int i = 0; i != chainIndex + 1; i++)
							exp += (i == 0 ? "" : ".") + propertyChain[i];
						throw new Exception("Cannot access " + string.Join(".", propertyChain) + " because " + exp + " is not an object, but rather of type: " + child.ValueType);
					}
				} else {
					// Only Set creates missing intermediate levels, each as an empty object set
					// through Set so that it is marked. Get and Remove stop and return null.
					if (action == identifier535.Set) {
						DatabaseObject newChild = new DatabaseObject();
						Set(key, new DatabaseValue.DbObject(newChild));
						return newChild.Core.deepAction(propertyChain, chainIndex + 1, action, setValue);
					} else {
						return null;
					}
				}
			} else {
				DatabaseValue childValue;
				switch (action) {
					case identifier535.Get:
						if (Properties.TryGetValue(key, out childValue)) {
							return childValue;
						} else {
							return null;
						}
					case identifier535.Set:
						// Set and Remove always return null, so DeepSet's result is always null.
						Set(key, setValue);
						return null;
					case identifier535.Remove:
						Remove(key);
						return null;
					default:
						throw new Exception("Unknown deep action:" + action);
				}
			}
		}
		// Gets a value deep inside the structure
		internal DatabaseValue DeepGet(string property, bool throwOnMissing) { // This can throw all kinds of stuff!

			// Returns null both when an intermediate segment is missing and when the last one is.
			DatabaseValue value = PerformDeepAction(property, identifier535.Get, null);

			if (value != null) {
				return value;
			} else {
				if (throwOnMissing)
					throw new Exception("Property does not exist: " + property);
				else return null;
			}
		}

		internal DatabaseValue DeepSet(string property, DatabaseValue value) {
			return PerformDeepAction(property, identifier535.Set, value);
		}

		/// <summary>
		/// Fills the table the first time Properties is read.
		/// </summary>
		public abstract void AddInitialValues(IDictionary<K, DatabaseValue> dict);
		/// <summary>
		/// Turns one path segment into a key. For arrays, ArrayDbCore returns -1 when the segment
		/// is not an integer.
		/// </summary>
		public abstract K MakeKey(string value);

		#region IDictionary wrapper
		/// <summary>
		/// Every member locks the inner dictionary. Keys, Values and both enumerators return copies
		/// taken under the lock, so ToString and deepExists can iterate while other threads change
		/// the table. Contains and Remove with a pair compare only the key.
		/// </summary>
		private class SynchronizedDictionary<V> : IDictionary<K, V> {
			private Dictionary<K, V> dict;
			public SynchronizedDictionary(Dictionary<K, V> dict) { this.dict = dict; }
			public void Add(K key, V value) { lock (dict) dict.Add(key, value); }
			public bool ContainsKey(K key) { lock (dict) return dict.ContainsKey(key); }
			public ICollection<K> Keys { get { K[] retval; lock (dict) { retval = new K[dict.Keys.Count]; dict.Keys.CopyTo(retval, 0); } return retval; } }
			public bool Remove(K key) { lock (dict) return dict.Remove(key); }
			public bool TryGetValue(K key, out V value) { lock (dict) return dict.TryGetValue(key, out value); }
			public ICollection<V> Values { get { V[] retval; lock (dict) { retval = new V[dict.Values.Count]; dict.Values.CopyTo(retval, 0); } return retval; } }
			public V this[K key] { get { lock (dict) return dict[key]; } set { lock (dict) dict[key] = value; } }
			public void Add(KeyValuePair<K, V> item) { lock (dict) dict.Add(item.Key, item.Value); }
			public void Clear() { lock (dict) dict.Clear(); }
			public bool Contains(KeyValuePair<K, V> item) { lock (dict) return dict.ContainsKey(item.Key); }
			public void CopyTo(KeyValuePair<K, V>[] array, int arrayIndex) { lock (dict) (dict as ICollection<KeyValuePair<K, V>>).CopyTo(array, arrayIndex); }
			public int Count { get { lock (dict) return dict.Count; } }
			public bool IsReadOnly { get { return false; } }
			public bool Remove(KeyValuePair<K, V> item) { lock (dict) return dict.Remove(item.Key); }
			public IEnumerator<KeyValuePair<K, V>> GetEnumerator() {
				List<KeyValuePair<K, V>> list = new List<KeyValuePair<K, V>>();
				lock (dict) {
					foreach (KeyValuePair<K, V> item in dict) {
						list.Add(item);
					}
				}
				return list.GetEnumerator();
			}
			IEnumerator IEnumerable.GetEnumerator() {
				List<object> list = new List<object>();
				lock (dict) {
					foreach (KeyValuePair<K, V> item in dict) {
						list.Add(item);
					}
				}
				return list.GetEnumerator();
			}
		}
		#endregion
	}
}
