/*
 * Wraps one value record of type identifier5.identifier253 as a DatabaseValue. The record's
 * identifier254 field is a type tag from identifier5.identifier276, and each getter reads its
 * field only when the tag matches, otherwise throwing the WrongType error from DatabaseValue.
 * Nested objects and arrays are turned into ObjectDbCore and ArrayDbCore instances, so a whole
 * received tree is read lazily, one level at a time, as callers walk into it.
 */
using System;
using PlayerIOClient.Internal;

namespace PlayerIOClient.Internal {
    /// <summary>
    /// Summary description for DatabaseValue.
    /// </summary>
    internal class ChannelDatabaseValue : DatabaseValue {
        /// <summary>
        /// The wrapped record; all getters read from it and none write to it.
        /// </summary>
        private identifier5.identifier253 value;
        /// <summary>
        /// Copy of the byte array, made on the first GetBytes call and then reused.
        /// </summary>
        byte[] clone;

        /// <summary>
        /// Cached wrappers, so repeated GetObject or GetArray calls return the same instance and
        /// the same core. DatabaseCore relies on this because its cycle checks compare cores by
        /// reference and it marks cores with InObjectGraph.
        /// </summary>
        DatabaseObject obj;
        DatabaseArray array;

        public ChannelDatabaseValue(identifier5.identifier253 value) {
            this.value = value;    
        }

        /// <summary>
        /// Maps each channel tag one-to-one onto the matching identifier532 member. A tag outside
        /// these eleven cases throws a plain Exception, not a PlayerIOError.
        /// </summary>
        public override identifier532 ValueType
        {
            get
            {
                switch (value.identifier254) {
			        case identifier5.identifier276.String: return identifier532.String;
			        case identifier5.identifier276.Int: return identifier532.Int;
			        case identifier5.identifier276.UInt: return identifier532.UInt;
			        case identifier5.identifier276.Long: return identifier532.Long;
			        case identifier5.identifier276.Bool: return identifier532.Bool;
			        case identifier5.identifier276.Float: return identifier532.Float;
			        case identifier5.identifier276.Double: return identifier532.Double;
			        case identifier5.identifier276.ByteArray: return identifier532.ByteArray;
			        case identifier5.identifier276.DateTime: return identifier532.DateTime;
			        case identifier5.identifier276.Obj: return identifier532.Obj;
			        case identifier5.identifier276.Array: return identifier532.Array;
			        default: throw new Exception("Unexpected PlayerIOChannel.ValueType:" + value.identifier254);
		        }	
            }
        }
        
        public override string GetString() {
            if (value.identifier254 == identifier5.identifier276.String)
                return value.identifier255;
            else
                throw WrongType("a string");
        }
        
        public override int GetInt() {
            if (value.identifier254 == identifier5.identifier276.Int)
                return value.identifier256;
            else
                throw WrongType("an integer");
        }

        public override uint GetUInt() {
            if (value.identifier254 == identifier5.identifier276.UInt)
                return value.identifier257;
            else
                throw WrongType("an uint");
        }

        public override long GetLong() {
            if (value.identifier254 == identifier5.identifier276.Long)
                return value.identifier258;
            else
                throw WrongType("a long");
        }

        public override bool GetBool() {
            if (value.identifier254 == identifier5.identifier276.Bool)
                return value.identifier259;
            else
                throw WrongType("a boolean");
        }

        public override float GetFloat() {
            if (value.identifier254 == identifier5.identifier276.Float)
                return value.identifier260;
            else
                throw WrongType("a float");
        }

        public override double GetDouble() {
            if (value.identifier254 == identifier5.identifier276.Double)
                return value.identifier261;
            else
                throw WrongType("a double");
        }

        /// <summary>
        /// Callers get a copy rather than identifier262 itself, so changes to the returned array
        /// leave the record untouched. Because the copy is cached, every later call returns that
        /// same array, and changes made through it will show up there.
        /// </summary>
        public override byte[] GetBytes() {
            if (value.identifier254 == identifier5.identifier276.ByteArray) {
                if (clone == null) {
                    byte[] orig = value.identifier262;
                    clone = new byte[orig.Length];
                    Array.Copy(orig, clone, orig.Length);
                }
                return clone;
            }
            else
                throw WrongType("a byte array (byte[])");
        }

        /// <summary>
        /// The stored number is taken as milliseconds counted from the Unix epoch; for example,
        /// 1000 gives one second after it.
        /// </summary>
        public override DateTime GetDateTime() {
            if (value.identifier254 == identifier5.identifier276.DateTime)
                return new DateTime(1970, 1, 1).AddMilliseconds(value.identifier263);
            else
                throw WrongType("a datetime");
        }

        /// <summary>
        /// Built on first call and cached. ObjectDbCore's constructor sets InObjectGraph, so this
        /// nested object already counts as attached and cannot be set into another object.
        /// </summary>
        public override DatabaseObject GetObject() {
            if (value.identifier254 == identifier5.identifier276.Obj)
                return obj ?? (obj = new identifier491(new ObjectDbCore(value.identifier265)));
            else
                throw WrongType("an object");
        }

        /// <summary>
        /// Same lazy caching as GetObject, over an ArrayDbCore whose keys are the array indexes.
        /// </summary>
        public override DatabaseArray GetArray() {
            if (value.identifier254 == identifier5.identifier276.Array)
                return array ?? (array = new identifier492(new ArrayDbCore(value.identifier264)));
            else
                throw WrongType("an array");
        }
    }
}
