/*
 * Implements the database client by turning each public load, create, delete and save call into a
 * request object that runs over the shared HttpChannel and converts the reply into DatabaseObject
 * instances. Values are translated both ways: index values and object contents become typed
 * ValueObject trees on the way out, and replies are wrapped in DatabaseObjectCore with their key
 * and version. Saves are not sent at once but go into a shared queue, so that two saves touching
 * the same object never run at the same time. Each save sends either the full property list or
 * only the difference from the last state the server confirmed, and after success it records the
 * new version and that state on each object.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PlayerIOClient;

namespace PlayerIOClient.Internal {
    /// <summary>
    /// Database client that sends every request through one HttpChannel; it also keeps the save
    /// queue, so one instance must handle all saves of a given object for them to be serialized.
    /// </summary>
    class BigDB : PlayerIOClient.BigDB {
        /// <summary>
        /// Shared by every request this class builds; the nested request classes read it through
        /// their owner.
        /// </summary>
        HttpChannel channel;

        public BigDB(HttpChannel channel) {
            this.channel = channel;
        }

        public override void CreateObject(string table, string key, DatabaseObject obj, Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback) {
            // The request runs asynchronously; its result reaches the caller only through the
            // callbacks.
            createObjects(table, key, obj).CallAsync(successCallback, errorCallback);
        }

        createObjectsCall createObjects(string table, string key, DatabaseObject obj) {
            // The property list is computed once and used twice: it goes into the request, and
            // createObjectsCall reuses it as the contents of the returned object, since the reply
            // only carries the key and version.
            var props = getAllProperties(obj);
            return new createObjectsCall {
                Channel = channel,
                Owner = this,
                Table = table,
                Properties = props,
                Objects = new List<HttpChannel.NewBigDBObject>(1){
                     new HttpChannel.NewBigDBObject{
                         Table = table,
                         Key = key,
                         Properties = props } 
                   }
            };
        }

        public override void LoadMyPlayerObject(Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback) {
            new loadMyPlayerObject {
                Channel = channel,
                Owner = this
            }.CallAsync(successCallback, errorCallback);
        }

        public override void Load(string table, string key, Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback) {
            // Wraps the single key in a one-element LoadKeys call and unwraps the result; the
            // caller gets null unless exactly one entry came back, and a missing key also yields
            // null because loadKeys fills absent keys with null.
            LoadKeys(table, new[] { key }, successCallback == null ? null : new Callback<DatabaseObject[]>(objs => successCallback(objs != null && objs.Length == 1 ? objs[0] : null)), errorCallback);
        }

        public override void LoadKeys(string table, string[] keys, Callback<DatabaseObject[]> successCallback, Callback<PlayerIOError> errorCallback) {
            new loadKeys(this, table, keys).CallAsync(successCallback, errorCallback);
        }

        public override void LoadOrCreate(string table, string key, Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback) {
            // Delegates to the multi-key form and passes on the first object of the returned
            // array.
            LoadKeysOrCreate(table, new[] { key }, successCallback == null ? null : new Callback<DatabaseObject[]>(objs => successCallback(objs[0])), errorCallback);
        }

        public override void LoadKeysOrCreate(string table, string[] keys, Callback<DatabaseObject[]> successCallback, Callback<PlayerIOError> errorCallback) {
            loadKeysOrCreate(table, keys).CallAsync(successCallback, errorCallback);
        }

        loadKeysOrCreateCall loadKeysOrCreate(string table, string[] keys) {
            // LoadExisting is set so the server returns stored objects where they exist; the
            // new-object entries carry only key and table, no properties.
            return new loadKeysOrCreateCall { Owner = this, Channel = channel, LoadExisting = true, Table = table, Objects = CollectionUtils.ConvertAll(keys, k => new HttpChannel.NewBigDBObject { Key = k, Table = table }) };
        }

        public override void LoadSingle(string table, string index, object[] indexValue, Callback<DatabaseObject> successCallback, Callback<PlayerIOError> errorCallback) {
            // Limit is fixed at 1 and loadSingle.Convert reads only the first returned object.
            new loadSingle { Channel = channel, Owner = this, Table = table, Index = index, IndexValue = convertIndexValue(indexValue), Limit = 1 }.CallAsync(successCallback, errorCallback);
        }

        public override void LoadRange(string table, string index, object[] indexPath, object start, object stop, int limit, Callback<DatabaseObject[]> successCallback, Callback<PlayerIOError> errorCallback) {
            // Start and stop share the same index path prefix and differ only in their last
            // component, as built by makeRange.
            new loadRange { Owner = this, Channel = channel, Table = table, Index = index, StartIndexValue = makeRange(indexPath, start), StopIndexValue = makeRange(indexPath, stop), Limit = limit }.CallAsync(successCallback, errorCallback);
        }

        protected override void DoSaveChanges(bool useOptimisticLocks, bool fullOverwrite, bool createIfMissing, DatabaseObject[] objects, Callback successCallback, Callback<PlayerIOError> errorCallback) {
            // Public saves always take the asynchronous path; the blocking variant of saveChanges
            // is reached only with callAsync false.
            saveChanges(useOptimisticLocks, fullOverwrite, createIfMissing, objects, true, successCallback, errorCallback);
        }

        /// <summary>
        /// Builds one QueuedSave holding, per object, the full current property list as its target
        /// state, queues it and starts whatever saves can run; with callAsync false the caller's
        /// thread blocks until the save is done and any error is rethrown.
        /// </summary>
        void saveChanges(bool useOptimisticLocks, bool fullOverwrite, bool createIfMissing, DatabaseObject[] objects, bool callAsync, Callback successCallback, Callback<PlayerIOError> errorCallback) {
            var qs = new QueuedSave {
                Owner = this,
                Objects = new List<DatabaseObject>(objects.Length),
                TargetState = new List<HttpChannel.BigDBChangeSet>(objects.Length),
                FullOverwrite = fullOverwrite,
                UseOptimisticLocks = useOptimisticLocks,
                CreateIfMissing = createIfMissing,
                SuccessCallback = successCallback,
                ErrorCallback = errorCallback
            };
            // Validation runs before the queue is touched, so a null or not-yet-stored object
            // throws and leaves nothing queued, even if earlier objects passed.
            for(int i = 0;i != objects.Length;i++) {
                var obj = objects[i];
                if(obj == null || !obj.ExistsInDatabase) throw new PlayerIOError(ErrorCode.GeneralError, "You can only save database objects that exists in the database");
                qs.Objects.Add(obj);
                // Objects and TargetState are filled in step, so index i in both lists always
                // refers to the same object; Execute and startSaves rely on that pairing.
                qs.TargetState.Add(new HttpChannel.BigDBChangeSet {
                   Table = obj.Table,
                   Key = obj.Key,
                   OnlyIfVersion = useOptimisticLocks ? getVersion(obj) : null,
                   Changes = getAllProperties(obj),
                   FullOverwrite = fullOverwrite });
            }
            // The queue is shared with Done, which runs on the reply path, so every access takes
            // its lock.
            lock(queuedSaves) queuedSaves.AddLast(qs);
            // If an object of this save is still being saved, this call leaves the new save in the
            // queue and a later Done picks it up.
            startSaves();
            if(!callAsync) {
                // Waits on the event that Done sets; FinalError is assigned before the event is
                // set, so it is final by the time this thread reads it.
                qs.IsDone.WaitOne();
                if(qs.FinalError != null) throw qs.FinalError;
            }
        }
        /// <summary>
        /// First-in, first-out list of saves not yet started, guarded by locking the list itself.
        /// </summary>
        LinkedList<QueuedSave> queuedSaves = new LinkedList<QueuedSave>();

        /// <summary>
        /// Walks the queue from the front and takes saves whose objects are all idle, marking those
        /// objects as saving; it stops at the first save that touches an object still being saved,
        /// so later saves cannot overtake an earlier blocked one.
        /// </summary>
        void startSaves() {
            List<QueuedSave> startsaves = null;
            lock(queuedSaves)
                for(var node = queuedSaves.First;node != null;node = node.Next) {
                    var qs = node.Value;
                    bool useit = true;
                    // The break keeps ordering: a blocked save holds back everything queued behind
                    // it, even saves on unrelated objects.
                    if(qs.IsSaving) { useit = false; break; }
                    if(useit) {
                        //reduce changes
                        for(int i = 0;i != qs.Objects.Count;i++)
                            for(var tmp = node.Next;tmp != null;tmp = tmp.Next)
                                for(int j = 0;j < tmp.Value.Objects.Count;j++)
                                    if(tmp.Value.Objects[j] == qs.Objects[i] && tmp.Value.FullOverwrite == qs.FullOverwrite && tmp.Value.UseOptimisticLocks == qs.UseOptimisticLocks)
                                        qs.TargetState[i] = tmp.Value.TargetState[j];
                        queuedSaves.Remove(node);
                        // Marking the objects before Execute runs makes IsSaving true for any
                        // other save sharing them until Done clears the flags.
                        qs.SetSaving(true);
                        if(startsaves == null) startsaves = new List<QueuedSave>();
                        startsaves.Add(qs);
                    }
                }
            // Execute runs after the lock is released, so the network call, and any immediate Done
            // that calls startSaves again, happens without the queue locked.
            if(startsaves != null)
                foreach(var qs in startsaves)
                    qs.Execute();
        }
        public override void DeleteKeys(string table, string[] keys, Callback successCallback, Callback<PlayerIOError> errorCallback) {
            new HttpChannel.DeleteObjectsRequest {
                Channel = channel,
                ObjectIds = new List<HttpChannel.BigDBObjectId>(1){
                     new HttpChannel.BigDBObjectId{
                         // All keys go into one object id for the single table; the key array is
                         // copied into a new list.
                         Table = table,
                         Keys = new List<string>(keys) }
                   }
            }.CallAsync(successCallback, errorCallback);
        }

        public override void DeleteRange(string table, string index, object[] indexPath, object start, object stop, Callback successCallback, Callback<PlayerIOError> errorCallback) {
            // Deletes every object whose index value lies between the start and stop values built
            // by makeRange.
            new HttpChannel.DeleteIndexRangeRequest {
                Channel = channel,
                Table = table,
                Index = index,
                StartIndexValue = makeRange(indexPath, start),
                StopIndexValue = makeRange(indexPath, stop)
            }.CallAsync(successCallback, errorCallback);
        }

        /// <summary>
        /// Concatenates the index path and an optional last value into one index value list; for
        /// example path {"a", 5} with tail 10 gives ["a", 5, 10], with tail null gives ["a", 5],
        /// and null path with null tail gives an empty list.
        /// </summary>
        List<HttpChannel.ValueObject> makeRange(object[] indexPath, object tail) {
            var val = new object[(indexPath == null ? 0 : indexPath.Length) + (tail == null ? 0 : 1)];
            if(indexPath != null) Array.Copy(indexPath, val, indexPath.Length);
            if(tail != null) val[val.Length-1] = tail;
            return convertIndexValue(val);
        }

        /// <summary>
        /// Maps each CLR value to the typed ValueObject with the matching BigDBValueType; only the
        /// exact types checked below are accepted, so for example a short or decimal throws.
        /// </summary>
        List<HttpChannel.ValueObject> convertIndexValue(params object[] values) {
            return CollectionUtils.ConvertAll<object, HttpChannel.ValueObject>(values, delegate(object value) {
                var t = value.GetType();
                if(t == typeof(string)) return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.String, StringValue = (string)value };
                if(t == typeof(int)) return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Int, IntValue = (int)value };
                if(t == typeof(uint)) return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.UInt, UIntValue = (uint)value };
                if(t == typeof(long)) return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Long, LongValue = (long)value };
                if(t == typeof(float)) return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Float, FloatValue = (float)value };
                if(t == typeof(bool)) return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Bool, BoolValue = (bool)value };
                if(t == typeof(double)) return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Double, DoubleValue = (double)value };
                // Dates are sent as whole milliseconds since 1970-01-01; for example new
                // DateTime(1970, 1, 2) becomes 86400000.
                if(t == typeof(DateTime)) return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.DateTime, DateTimeValue = (long)(((DateTime)value) - new DateTime(1970, 1, 1)).TotalMilliseconds };
                // Any other type stops the whole conversion with an error naming the type.
                throw new PlayerIOError(ErrorCode.InternalError, "You cannot use the type " + t.Name + " in an index value");
            });
        }


        /// <summary>
        /// The version string stored on the object; used as OnlyIfVersion when optimistic locks are
        /// requested.
        /// </summary>
        static string getVersion(DatabaseObject obj) { return DatabaseArrayAndObject<string>.GetVersion(obj); }

        /// <summary>
        /// Called after a successful save with the version the server returned.
        /// </summary>
        static void setVersion(DatabaseObject obj, string newVersion) { DatabaseArrayAndObject<string>.SetVersion(obj, newVersion); }



        static DatabaseArrayAndObject<string> getCore(DatabaseObject obj) { return DatabaseArrayAndObject<string>.GetCore(obj); }

        static DatabaseArrayAndObject<int> getCore(DatabaseArray arr) { return DatabaseArrayAndObject<int>.GetCore(arr); }

        /// <summary>
        /// Converts an item's recorded values to the same property list format used for database
        /// objects.
        /// </summary>
        internal static List<HttpChannel.ObjectProperty> GetProperties(BuyItemInfo item) { return BigDB.getAllProperties(DatabaseArrayAndObject<string>.GetCore(item)); }

        /// <summary>
        /// Computes what must be sent to turn the server state current into target: properties that
        /// are new, changed in type or changed in value are included, nested objects and arrays are
        /// diffed recursively, and properties missing from target are sent with a null value to
        /// remove them; for example current {a:1, b:"x"} and target {a:2, c:true} gives [a:2,
        /// c:true, b:null].
        /// </summary>
        static List<HttpChannel.ObjectProperty> getChanges(List<HttpChannel.ObjectProperty> current, List<HttpChannel.ObjectProperty> target) {
            var res = new List<HttpChannel.ObjectProperty>();
            foreach(var p in target) {
                HttpChannel.ValueObject old = null;
                if(current != null) foreach(var o in current)
                        if(o.Name == p.Name) { old = o.Value; break; }
                // When the type differs the whole new value is sent, including nested contents,
                // instead of a diff.
                if(old == null || old.ValueType != p.Value.ValueType)
                    res.Add(p); //type changed or there is no old
                else switch(p.Value.ValueType) {
                    case HttpChannel.BigDBValueType.Obj: {
                            // A nested object is always emitted with its recursive diff, even when
                            // that diff is empty.
                            var objets = old != null && old.ValueType == HttpChannel.BigDBValueType.Obj ? getChanges(old.ObjectProperties, p.Value.ObjectProperties) : p.Value.ObjectProperties;
                            res.Add(new HttpChannel.ObjectProperty { Name = p.Name, Value = new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Obj, ObjectProperties = objets } });
                            break;
                        }
                    case HttpChannel.BigDBValueType.Array: {
                            var objets = old != null && old.ValueType == HttpChannel.BigDBValueType.Array ? getChanges(old.ArrayProperties, p.Value.ArrayProperties) : p.Value.ArrayProperties;
                            res.Add(new HttpChannel.ObjectProperty { Name = p.Name, Value = new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Array, ArrayProperties = objets } });
                            break;
                        }
                    case HttpChannel.BigDBValueType.String:
                        if(old.StringValue != p.Value.StringValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.Int:
                        if(old.IntValue != p.Value.IntValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.UInt:
                        if(old.UIntValue != p.Value.UIntValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.Long:
                        if(old.LongValue != p.Value.LongValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.Bool:
                        if(old.BoolValue != p.Value.BoolValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.Float:
                        if(old.FloatValue != p.Value.FloatValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.Double:
                        if(old.DoubleValue != p.Value.DoubleValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.ByteArray:
                        // Byte arrays are compared by contents, not by reference.
                        if(!equal(old.ByteArrayValue, p.Value.ByteArrayValue)) res.Add(p); break;
                    case HttpChannel.BigDBValueType.DateTime:
                        if(old.DateTimeValue != p.Value.DateTimeValue) res.Add(p); break;
                }
            }
            // Second pass: every current property whose name is absent from target is marked for
            // removal.
            if(current != null)
                foreach(var p in current) {
                    var found = false;
                    foreach(var q in target)
                        if(p.Name == q.Name) { found = true; break; }
                    // A null Value is how a removed property is encoded in the change list.
                    if(!found) res.Add(new HttpChannel.ObjectProperty { Name = p.Name, Value = null });
                }
            return res;
        }

        /// <summary>
        /// Same algorithm as the property version above, but array elements are matched by Index
        /// instead of Name; an element index present in current but absent from target is sent with
        /// a null value.
        /// </summary>
        static List<HttpChannel.ArrayProperty> getChanges(List<HttpChannel.ArrayProperty> current, List<HttpChannel.ArrayProperty> target) {
            var res = new List<HttpChannel.ArrayProperty>();
            foreach(var p in target) {
                HttpChannel.ValueObject old = null;
                if(current != null) foreach(var o in current)
                        if(o.Index == p.Index) { old = o.Value; break; }
                // A missing old element or a changed type sends the whole new element.
                if(old == null || old.ValueType != p.Value.ValueType)
                    res.Add(p); //type changed or there is no old
                else switch(p.Value.ValueType) {
                    case HttpChannel.BigDBValueType.Obj: {
                            var objets = old != null && old.ValueType == HttpChannel.BigDBValueType.Obj ? getChanges(old.ObjectProperties, p.Value.ObjectProperties) : p.Value.ObjectProperties;
                            res.Add(new HttpChannel.ArrayProperty { Index = p.Index, Value = new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Obj, ObjectProperties = objets } });
                            break;
                        }
                    case HttpChannel.BigDBValueType.Array: {
                            var objets = old != null && old.ValueType == HttpChannel.BigDBValueType.Array ? getChanges(old.ArrayProperties, p.Value.ArrayProperties) : p.Value.ArrayProperties;
                            res.Add(new HttpChannel.ArrayProperty { Index = p.Index, Value = new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Array, ArrayProperties = objets } });
                            break;
                        }
                    case HttpChannel.BigDBValueType.String:
                        if(old.StringValue != p.Value.StringValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.Int:
                        if(old.IntValue != p.Value.IntValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.UInt:
                        if(old.UIntValue != p.Value.UIntValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.Long:
                        if(old.LongValue != p.Value.LongValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.Bool:
                        if(old.BoolValue != p.Value.BoolValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.Float:
                        if(old.FloatValue != p.Value.FloatValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.Double:
                        if(old.DoubleValue != p.Value.DoubleValue) res.Add(p); break;
                    case HttpChannel.BigDBValueType.ByteArray:
                        if(!equal(old.ByteArrayValue, p.Value.ByteArrayValue)) res.Add(p); break;
                    case HttpChannel.BigDBValueType.DateTime:
                        if(old.DateTimeValue != p.Value.DateTimeValue) res.Add(p); break;
                }
            }
            if(current != null)
                foreach(var p in current) {
                    var found = false;
                    foreach(var q in target)
                        if(p.Index == q.Index) { found = true; break; }
                    // Marks an element that no longer exists in target for removal.
                    if(!found) res.Add(new HttpChannel.ArrayProperty { Index = p.Index, Value = null });
                }
            return res;
        }
        /// <summary>
        /// Two null arrays count as equal, one null and one non-null do not; otherwise lengths and
        /// then each byte are compared.
        /// </summary>
        static bool equal(byte[] a, byte[] b) {
            if((a == null) && (b == null)) return true;
            if(((a == null) && (b != null)) || ((b == null) && (a != null))) return false;
            if(a.Length != b.Length) return false;
            for(int i = 0;i != a.Length;i++)
                if(a[i] != b[i]) return false;
            return true;
        }


        static List<HttpChannel.ObjectProperty> getAllProperties(DatabaseObject obj) { return getAllProperties(DatabaseArrayAndObject<string>.GetCore(obj)); }

        /// <summary>
        /// Builds the full property list from the core's Changes, recursing into nested objects and
        /// arrays so the result describes the whole tree; this full list is what saves keep as
        /// their target state.
        /// </summary>
        static List<HttpChannel.ObjectProperty> getAllProperties(DatabaseArrayAndObject<string> core) {
            var p = new List<HttpChannel.ObjectProperty>();
            foreach(var pair in core.Changes)
                switch(pair.Value.Type) {
                    case DbValueType.Obj:
                        p.Add(new HttpChannel.ObjectProperty { Name = pair.Key, Value = new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Obj, ObjectProperties = getAllProperties(getCore(pair.Value.GetObject())) } });
                        break;
                    case DbValueType.Array:
                        p.Add(new HttpChannel.ObjectProperty { Name = pair.Key, Value = new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Array, ArrayProperties = getAllProperties(getCore(pair.Value.GetArray())) } });
                        break;
                    // Scalar values are converted by getValue.
                    default: //System types 
                        p.Add(new HttpChannel.ObjectProperty { Name = pair.Key, Value = getValue(pair.Value) });
                        break;
                }
            return p;
        }
        /// <summary>
        /// Array counterpart of the method above, producing index-keyed entries.
        /// </summary>
        static List<HttpChannel.ArrayProperty> getAllProperties(DatabaseArrayAndObject<int> core) {
            var p = new List<HttpChannel.ArrayProperty>();
            foreach(var pair in core.Changes)
                switch(pair.Value.Type) {
                    case DbValueType.Obj:
                        p.Add(new HttpChannel.ArrayProperty { Index = pair.Key, Value = new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Obj, ObjectProperties = getAllProperties(getCore(pair.Value.GetObject())) } });
                        break;
                    case DbValueType.Array:
                        p.Add(new HttpChannel.ArrayProperty { Index = pair.Key, Value = new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Array, ArrayProperties = getAllProperties(getCore(pair.Value.GetArray())) } });
                        break;
                    default: //System types 
                        p.Add(new HttpChannel.ArrayProperty { Index = pair.Key, Value = getValue(pair.Value) });
                        break;
                }
            return p;
        }


        /// <summary>
        /// Converts one stored value into its wire form; nested objects and arrays are converted
        /// recursively here too.
        /// </summary>
        static HttpChannel.ValueObject getValue(DbValue value) {
            switch(value.Type) {
                case DbValueType.String: return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.String, StringValue = value.GetString() };
                case DbValueType.Int: return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Int, IntValue = value.GetInt() };
                case DbValueType.UInt: return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.UInt, UIntValue = value.GetUInt() };
                case DbValueType.Long: return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Long, LongValue = value.GetLong() };
                case DbValueType.Bool: return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Bool, BoolValue = value.GetBool() };
                case DbValueType.Float: return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Float, FloatValue = value.GetFloat() };
                case DbValueType.Double: return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Double, DoubleValue = value.GetDouble() };
                case DbValueType.ByteArray: {
                        var curbytes = value.GetBytes();
                        // A fresh copy is made so that later edits to the stored bytes do not
                        // change the value already captured for a request or kept as server state.
                        var bytes = new byte[curbytes.Length];
                        Array.Copy(curbytes, bytes, curbytes.Length);
                        return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.ByteArray, ByteArrayValue = bytes };
                    }
                // Same milliseconds-since-1970 encoding as index values use.
                case DbValueType.DateTime: return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.DateTime, DateTimeValue = (long)(value.GetDateTime() - new DateTime(1970, 1, 1)).TotalMilliseconds };
                case DbValueType.Obj: {
                        var changes = getCore(value.GetObject()).Changes;
                        var list = new List<HttpChannel.ObjectProperty>(changes.Count);
                        foreach(var pair in changes)
                            list.Add(new HttpChannel.ObjectProperty { Name = pair.Key, Value = getValue(pair.Value) });
                        return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Obj, ObjectProperties = list };
                    }
                case DbValueType.Array: {
                        var changes = getCore(value.GetArray()).Changes;
                        var list = new List<HttpChannel.ArrayProperty>(changes.Count);
                        foreach(var pair in changes)
                            list.Add(new HttpChannel.ArrayProperty { Index = pair.Key, Value = getValue(pair.Value) });
                        return new HttpChannel.ValueObject { ValueType = HttpChannel.BigDBValueType.Array, ArrayProperties = list };
                    }
            }
            // Reached only for a DbValueType not handled above.
            throw new Exception("Unexpected DbValueType:" + value.Type);
        }

        /// <summary>
        /// Turns a create reply into a DatabaseObject, using the key and version from the reply's
        /// first object and the properties that were sent.
        /// </summary>
        public class createObjectsCall : HttpChannel.CreateObjectsRequest<DatabaseObject> {
            public PlayerIOClient.BigDB Owner;
            public string Table;
            public List<HttpChannel.ObjectProperty> Properties;
            public override DatabaseObject Convert(HttpChannel.CreateObjectsOutput output) {
                return new DatabaseObjectCore(Owner, Table, output.Objects[0].Key, output.Objects[0].Version, Properties, false);
            }
        }

        public class loadMyPlayerObject : HttpChannel.LoadMyPlayerObjectRequest<DatabaseObject> {
            public PlayerIOClient.BigDB Owner;
            public override DatabaseObject Convert(HttpChannel.LoadMyPlayerObjectOutput output) {
                // The table name is fixed, since the reply only identifies the object by key.
                return new DatabaseObjectCore(Owner, "PlayerObjects", output.PlayerObject.Key, output.PlayerObject.Version, output.PlayerObject.Properties, true);
            }
        }
        /// <summary>
        /// Loads several keys of one table in a single request and returns one result slot per
        /// requested key.
        /// </summary>
        public class loadKeys : HttpChannel.LoadObjectsRequest<DatabaseObject[]> {
            public PlayerIOClient.BigDB Owner;
            public string Table;
            public string[] Keys;

            public loadKeys(BigDB owner, string table, string[] keys) {
                // An empty key array is rejected before any request is built.
                if(keys.Length == 0) throw new PlayerIOError(ErrorCode.GeneralError, "You must specify at least one key to load");
                Channel = owner.channel;
                Owner = owner;
                Table = table;
                Keys = keys;
                this.ObjectIds = new List<HttpChannel.BigDBObjectId>(1){
                     new HttpChannel.BigDBObjectId { 
                         Table = table,
                         Keys = new List<string>(keys) }
                   };
            }

            /// <summary>
            /// Results follow the order of the requested keys, not the reply; a key the server did
            /// not return gives null, for example keys ["a","b"] with only b returned gives [null,
            /// b].
            /// </summary>
            public override DatabaseObject[] Convert(HttpChannel.LoadObjectsOutput output) {
                var res = new DatabaseObject[Keys.Length];
                for(int i = 0;i!=Keys.Length;i++) {
                    var key = Keys[i];
                    // Find returns the first match, so a key requested twice maps to the same
                    // returned entry, each time wrapped in a separate object.
                    var obj = output.Objects == null ? null : output.Objects.Find(o => o.Key == key);
                    res[i] = obj == null ? null : new DatabaseObjectCore(Owner, Table, obj.Key, obj.Version, obj.Properties, false);
                }
                return res;
            }
        }
        /// <summary>
        /// Create request used for load-or-create; the result keeps the order of the reply.
        /// </summary>
        class loadKeysOrCreateCall : HttpChannel.CreateObjectsRequest<DatabaseObject[]> {
            public PlayerIOClient.BigDB Owner;
            public string Table;

            public override DatabaseObject[] Convert(HttpChannel.CreateObjectsOutput output) {
                // A reply without objects gives an empty array rather than null.
                if(output.Objects == null) return new DatabaseObject[0];
                return CollectionUtils.ConvertToArray(output.Objects, obj =>
                    new DatabaseObjectCore(Owner, Table, obj.Key, obj.Version, obj.Properties, false)
                );
            }
        }
        public class loadSingle : HttpChannel.LoadMatchingObjectsRequest<DatabaseObject> {
            public PlayerIOClient.BigDB Owner;
            public override DatabaseObject Convert(HttpChannel.LoadMatchingObjectsOutput output) {
                // No match gives null, which reaches the success callback rather than the error
                // callback.
                if(output.Objects == null) return null;
                return new DatabaseObjectCore(Owner, Table, output.Objects[0].Key, output.Objects[0].Version, output.Objects[0].Properties, false);
            }
        }
        public class loadRange : HttpChannel.LoadIndexRangeRequest<DatabaseObject[]> {
            public PlayerIOClient.BigDB Owner;
            public override DatabaseObject[] Convert(HttpChannel.LoadIndexRangeOutput output) {
                // Each returned object is wrapped in the order the server sent them.
                return CollectionUtils.ConvertToArray(output.Objects, o => 
                    new DatabaseObjectCore(Owner, Table, o.Key, o.Version, o.Properties, false)
                );
            }
        }

        /// <summary>
        /// One pending or running save: the objects, their target states at the same indexes, the
        /// save options and the caller's callbacks, plus the event a blocking caller waits on.
        /// </summary>
        class QueuedSave {
            public BigDB Owner;
            public List<DatabaseObject> Objects;
            public List<HttpChannel.BigDBChangeSet> TargetState;
            public bool FullOverwrite, UseOptimisticLocks, CreateIfMissing;
            public Callback SuccessCallback;
            public Callback<PlayerIOError> ErrorCallback;
            public System.Threading.ManualResetEvent IsDone = new ManualResetEvent(false);
            public PlayerIOError FinalError;
            /// <summary>
            /// True while any of its objects is part of another running save; the flag lives on
            /// each object's core, so it is shared by every save that holds that object.
            /// </summary>
            public bool IsSaving {
                get {
                    foreach(var obj in Objects)
                        if(getCore(obj).IsSaving) return true;
                    return false;
                }
            }

            public void SetSaving(bool value) {
                foreach(var obj in Objects)
                    getCore(obj).IsSaving = value;
            }


            /// <summary>
            /// Clears the saving flags and lets queued saves start before releasing a waiting
            /// caller, then runs exactly one of the callbacks.
            /// </summary>
            public void Done(PlayerIOError error) {
                SetSaving(false);
                // Must follow SetSaving, otherwise saves blocked on these objects would still see
                // them as busy.
                Owner.startSaves();
                FinalError = error;
                IsDone.Set();
                // Exceptions from the callbacks are swallowed so they cannot escape into the code
                // that reported completion.
                if(error == null && SuccessCallback != null) try { SuccessCallback(); } catch { }
                else if(error != null && ErrorCallback != null) try { ErrorCallback(error); } catch { }
            }

            /// <summary>
            /// Builds the change sets to send: the full target when the server state is unknown or
            /// a full overwrite is requested, otherwise only the diff from the last confirmed
            /// state; objects with nothing to send are skipped unless they overwrite fully.
            /// </summary>
            public void Execute() {
                var objs = new List<HttpChannel.BigDBChangeSet>();
                // The positions in Objects of the sent change sets; the new versions come back in this order.
                var sent = new List<int>();
                for(int i = 0;i != TargetState.Count;i++) {
                    var cur = getCore(Objects[i]).ServerState as List<HttpChannel.ObjectProperty>;
                    var changes = cur == null || TargetState[i].FullOverwrite ? TargetState[i].Changes : BigDB.getChanges(cur, TargetState[i].Changes);
                    if(changes.Count > 0 || TargetState[i].FullOverwrite) {
                        sent.Add(i);
                        objs.Add(new HttpChannel.BigDBChangeSet {
                            Changes = changes,
                            FullOverwrite = TargetState[i].FullOverwrite,
                            Key = TargetState[i].Key,
                            OnlyIfVersion = TargetState[i].OnlyIfVersion,
                            Table = TargetState[i].Table
                        });
                    }
                }
                // The reply's versions come in the order of the sent change sets, so sent maps
                // each one back to its object; each object's server state then becomes its target
                // contents, which the next diff is computed against.
                if(objs.Count > 0) Owner.channel.SaveObjectChanges(HttpChannel.SaveMode.OverwriteProperties, objs, CreateIfMissing, delegate(List<string> newVersions) {
                    for(int i = 0;i != sent.Count;i++) {
                        var o = Objects[sent[i]];
                        setVersion(o, newVersions[i]);
                        getCore(o).ServerState = TargetState[sent[i]].Changes;
                    }
                    Done(null);
                }, error => Done(error));
                else Done(null);
            }
        }
    }
}
