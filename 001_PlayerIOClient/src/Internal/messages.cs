/*
 * Defines message classes that encode and decode themselves as numbered, typed fields through the
 * MPB reader and writer types. It also defines caller classes that pack their public fields into a
 * request, send it over an identifier5 channel under a numeric method id, and return the reply.
 * Each message's Deserialize loops over field headers, and CalculateSize sums tag and value sizes
 * under a per-id cache. Where a Serialize is shown, it writes the same fields in the same order
 * and under the same conditions that CalculateSize counts. Callers offer a blocking Call and a
 * one-shot CallAsync, whose private success handler converts the reply before invoking the user's
 * callback.
 */
using System;
using System.Collections.Generic;
using PlayerIOClient.Internal.MPB;
using ByteStringType = System.String;

namespace PlayerIOClient.Internal {
	public abstract partial class identifier5 {
		public partial class identifier53 : PlayerIOClient.Internal.MPB.identifier582 {
	         /// <summary>
	         /// Reads headers until ReadHeader returns false and dispatches on the field number.
	         /// Each known field must arrive with its expected wire type, or an identifier602 is
	         /// thrown carrying the number and a field label. Unknown numbers go to reader.Skip, so
	         /// a reply may carry fields this class does not know. A repeated field overwrites the
	         /// earlier value, so the last occurrence wins. Fields absent from the input keep
	         /// whatever value the instance already had.
	         /// </summary>
	         public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader) {
	            // id_Temp and tag_Temp are overwritten by every ReadHeader call; the initial zero
	            // is never read as a field number.
	            var id_Temp=0;
	      PlayerIOClient.Internal.MPB.identifier586 tag_Temp;
	      while (reader.ReadHeader(out id_Temp, out tag_Temp)) { 
	        switch (id_Temp) {
	          case 1:
	            // Strings are length-prefixed on the wire. Any other wire type under field 1 means
	            // the sender and this class disagree on the layout, and that is treated as fatal
	            // rather than skipped.
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier54 = reader.ReadString();
	            }
	            else {
	              // The label passed with the number is the only field description the exception
	              // receives, so keep it in step if a field is renamed.
	              throw new identifier601.identifier602(1,"Token");
	            }
	            break;
	          case 2:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier55 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(2,"UserId");
	            }
	            break;
	          case 3:
	            // Field 3 is a bool carried as a varint; ReadBool is attempted only when the wire
	            // type matches.
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.Varint) {
	              identifier56 = reader.ReadBool();
	            }
	            else {
	              throw new identifier601.identifier602(3,"ShowBranding");
	            }
	            break;
	          case 4:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier57 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(4,"GameFSRedirectMap");
	            }
	            break;
	          case 5:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier58 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(5,"PartnerId");
	            }
	            break;
	          default:
	            // Skipping by wire type lets the reader step over the field's bytes without
	            // knowing their meaning; for example, a length-delimited field 6 is consumed and
	            // ignored.
	            reader.Skip(id_Temp, tag_Temp);
	            break;
	        }
	      }
	   }

	   /// <summary>
	   /// Returns the encoded byte count of the set fields and caches it against sizeCacheId. The
	   /// comparison is by reference, so the cached total is reused only when the very same id
	   /// object is passed again. Fields must not change between calls that share an id, or the
	   /// stale total is returned. Example: with only identifier56 true, the total is GetTagSize(3)
	   /// + GetBoolSize(true) and every other branch is skipped.
	   /// </summary>
	   public int CalculateSize(object sizeCacheId) {
	        if (this.cachedSizeId == sizeCacheId) return this.cachedSize;
	        int totalSizeTemp = 0;
	        if (identifier54 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier54);
	      }
	      if (identifier55 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier55);
	      }
	      // False is the default and is omitted, so it adds nothing to the size; only a true value
	      // costs a tag plus a varint.
	      if (identifier56 != false) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(3)+PlayerIOClient.Internal.MPB.identifier607.GetBoolSize(identifier56);
	      }
	      if (identifier57 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(4)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier57);
	      }
	      if (identifier58 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(5)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier58);
	      } 
	      // The id is stored only after the sum is complete, so an exception from a size helper
	      // leaves the previous cache entry intact.
	      this.cachedSizeId = sizeCacheId;
	      this.cachedSize = totalSizeTemp;
	      return totalSizeTemp;
	    }
	}

	 public partial class identifier59 : PlayerIOClient.Internal.MPB.identifier582 {
        	 /// <summary>
        	 /// These hold the identity of the last sizeCacheId seen by CalculateSize and the total
        	 /// computed for it, so repeated size queries with the same id skip recomputation.
        	 /// </summary>
        	 private object cachedSizeId;
	         private int cachedSize;
        		 /// <summary>
        		 /// _ErrorCode is exposed through identifier60. Serialize and CalculateSize test
        		 /// the field but write or measure through the property, and both read the same
        		 /// value.
        		 /// </summary>
        		 private int _ErrorCode;
	 public int identifier60 {
	   get { return _ErrorCode; }
	   set { _ErrorCode = value; }
	 }
	 private string _Message;
	 public string identifier61 {
	   get { return _Message; }
	   set { _Message = value; }
	 }
	 private string _UsernameError;
	 public string identifier62 {
	   get { return _UsernameError; }
	   set { _UsernameError = value; }
	 }
	 private string _PasswordError;
	 public string identifier63 {
	   get { return _PasswordError; }
	   set { _PasswordError = value; }
	 }
	 private string _EmailError;
	 public string identifier64 {
	   get { return _EmailError; }
	   set { _EmailError = value; }
	 }
	 private string _CaptchaError;
	 public string identifier65 {
	   get { return _CaptchaError; }
	   set { _CaptchaError = value; }
	 }
	 /// <summary>
	 /// Writes each field as a tag followed by its value, in field-number order. A zero error code
	 /// and null strings are skipped, so the bytes written match what CalculateSize counts. The
	 /// sizeCacheId argument is not consulted here.
	 /// </summary>
	 public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId) {
	      // An error code of 0 is the default and is left out. After decoding a message without
	      // field 1, identifier60 reads 0, so zero and absent cannot be told apart.
	      if (_ErrorCode != 0) {
	       writer.WriteTag(1,PlayerIOClient.Internal.MPB.identifier586.Varint);
	       writer.WriteInt32(identifier60);
	      }
	      if (identifier61 != null) {
	       writer.WriteTag(2,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(identifier61);
	      }
	      if (identifier62 != null) {
	       writer.WriteTag(3,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(identifier62);
	      }
	      if (identifier63 != null) {
	       writer.WriteTag(4,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(identifier63);
	      }
	      if (identifier64 != null) {
	       writer.WriteTag(5,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(identifier64);
	      }
	      if (identifier65 != null) {
	       writer.WriteTag(6,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(identifier65);
	      } 
	   }
	   /// <summary>
	   /// Uses the same header loop as identifier53.Deserialize. ErrorCode must arrive as a varint
	   /// and the five strings as length-delimited values; unknown fields are skipped, and a
	   /// duplicate field replaces the earlier value.
	   /// </summary>
	   public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader) {
	            var id_Temp=0;
	      PlayerIOClient.Internal.MPB.identifier586 tag_Temp;
	      while (reader.ReadHeader(out id_Temp, out tag_Temp)) { 
	        switch (id_Temp) {
	          case 1:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.Varint) {
	              identifier60 = reader.ReadInt32();
	            }
	            else {
	              throw new identifier601.identifier602(1,"ErrorCode");
	            }
	            break;
	          case 2:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier61 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(2,"Message");
	            }
	            break;
	          case 3:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier62 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(3,"UsernameError");
	            }
	            break;
	          case 4:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier63 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(4,"PasswordError");
	            }
	            break;
	          case 5:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier64 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(5,"EmailError");
	            }
	            break;
	          case 6:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier65 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(6,"CaptchaError");
	            }
	            break;
	          default:
	            reader.Skip(id_Temp, tag_Temp);
	            break;
	        }
	      }
	   }

	   /// <summary>
	   /// Mirrors Serialize condition for condition. A field added to one must be added to the
	   /// other with the same test, or the computed size will not match the bytes written. Example:
	   /// ErrorCode 5 with identifier61 set and the rest null gives
	   /// GetTagSize(1)+GetInt32Size(5)+GetTagSize(2)+GetStringSize(identifier61).
	   /// </summary>
	   public int CalculateSize(object sizeCacheId) {
	        if (this.cachedSizeId == sizeCacheId) return this.cachedSize;
	        int totalSizeTemp = 0;
	        if (_ErrorCode != 0) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1)+PlayerIOClient.Internal.MPB.identifier607.GetInt32Size(identifier60);
	      }
	      if (identifier61 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier61);
	      }
	      if (identifier62 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(3)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier62);
	      }
	      if (identifier63 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(4)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier63);
	      }
	      if (identifier64 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(5)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier64);
	      }
	      if (identifier65 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(6)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier65);
	      } 
	      this.cachedSizeId = sizeCacheId;
	      this.cachedSize = totalSizeTemp;
	      return totalSizeTemp;
	    }
	}

	public abstract partial class identifier66<T> {
		/// <summary>
		/// Channel must be assigned before Call or CallAsync, since both dereference it directly.
		/// </summary>
		public identifier5 Channel;
		/// <summary>
		/// This guards CallAsync only. CallAsync sets it and does not reset it, so a second
		/// CallAsync on the same instance throws unless something clears the flag.
		/// </summary>
		bool inUse;
		 /// <summary>
		 /// Stored by CallAsync and read later by success, because the channel's callback receives
		 /// only the reply.
		 /// </summary>
		 Callback<T> onSuccess;
	public string GameId;
	public string Username;
	public string Password;
	public string Email;
	public string CaptchaKey;
	public string CaptchaValue;
	public System.Collections.Generic.Dictionary<string,string> ExtraData;
	public string PartnerId;

	/// <summary>
	/// Subclasses turn the raw identifier53 reply into the caller's result type; both Call and the
	/// async success path go through this method.
	/// </summary>
	public abstract T Convert(identifier53 output);
	/// <summary>
	/// Blocking variant that builds an identifier41 request from the public fields and sends it as
	/// method 403, with PlayerIORegistrationError as the error type. It then converts the reply. It
	/// neither reads nor sets inUse.
	/// </summary>
	public T Call() {
	  var output = Channel.Call<identifier41,identifier53,PlayerIORegistrationError>(403,new identifier41() {
	    identifier42 = GameId ,
	    identifier43 = Username ,
	    identifier44 = Password ,
	    identifier45 = Email ,
	    identifier46 = CaptchaKey ,
	    identifier47 = CaptchaValue ,
	    identifier48 = identifier0.Convert(ExtraData) ,
	    identifier49 = PartnerId 
	  });
	  // Convert sees the reply exactly as decoded, so fields the other side omitted hold their
	  // defaults: null strings, false and 0.
	  return Convert(output);
	} 
	/// <summary>
	/// Non-blocking variant: the same request goes out as method 403, with the private success
	/// method as the reply handler and onError passed through unchanged.
	/// </summary>
	public  void CallAsync(Callback<T> onSuccess,Callback<PlayerIORegistrationError> onError) {
	  // The flag is checked and set before the request is sent, so a repeated call on the same
	  // instance throws instead of overwriting onSuccess.
	  if(!inUse) {
	  inUse = true;
		this.onSuccess = onSuccess;
		// onError goes straight to the channel, so errors reach the caller's handler without
		// passing through Convert.
		Channel.Call<identifier41,identifier53,PlayerIORegistrationError>(403,new identifier41() {
		identifier42 = GameId ,
		identifier43 = Username ,
		identifier44 = Password ,
		identifier45 = Email ,
		identifier46 = CaptchaKey ,
		identifier47 = CaptchaValue ,
		identifier48 = identifier0.Convert(ExtraData) ,
		identifier49 = PartnerId 
	  }, success, onError);
	} else {
		// This is thrown as a plain Exception, not a registration error, so onError never sees it;
		// the caller of CallAsync must catch it.
		throw new Exception("Caller already in use");
	}
	}

	  /// <summary>
	  /// Reply handler given to the channel, which converts first and then invokes onSuccess.
	  /// Convert runs even when onSuccess is null, so any exception it throws still occurs on this
	  /// path.
	  /// </summary>
	  private void success(identifier53 output) {
		var _result = Convert(output);

		if (onSuccess != null) {
			onSuccess(_result);
		}
	  }
	}

	public partial class identifier67 : PlayerIOClient.Internal.MPB.identifier582 {
        	 private object cachedSizeId;
	         private int cachedSize;
	 private string _GameId;
	 public string GameId {
	   get { return _GameId; }
	   set { _GameId = value; }
	 }
	 private string _UsernameOrEmail;
	 public string UsernameOrEmail {
	   get { return _UsernameOrEmail; }
	   set { _UsernameOrEmail = value; }
	 }
	 /// <summary>
	 /// Writes GameId as field 1 and UsernameOrEmail as field 2, each only when non-null;
	 /// CalculateSize applies the same two tests.
	 /// </summary>
	 public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId) {
	      if (GameId != null) {
	       writer.WriteTag(1,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(GameId);
	      }
	      if (UsernameOrEmail != null) {
	       writer.WriteTag(2,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(UsernameOrEmail);
	      } 
	   }
	   /// <summary>
	   /// Both fields are length-delimited strings. Any other wire type under 1 or 2 raises
	   /// identifier602, and other field numbers are skipped.
	   /// </summary>
	   public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader) {
	            var id_Temp=0;
	      PlayerIOClient.Internal.MPB.identifier586 tag_Temp;
	      while (reader.ReadHeader(out id_Temp, out tag_Temp)) { 
	        switch (id_Temp) {
	          case 1:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              GameId = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(1,"GameId");
	            }
	            break;
	          case 2:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              UsernameOrEmail = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(2,"UsernameOrEmail");
	            }
	            break;
	          default:
	            reader.Skip(id_Temp, tag_Temp);
	            break;
	        }
	      }
	   }

	   /// <summary>
	   /// Example: GameId set and UsernameOrEmail null gives GetTagSize(1)+GetStringSize(GameId).
	   /// Both null gives 0, which is still cached under the id.
	   /// </summary>
	   public int CalculateSize(object sizeCacheId) {
	        if (this.cachedSizeId == sizeCacheId) return this.cachedSize;
	        int totalSizeTemp = 0;
	        if (GameId != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(GameId);
	      }
	      if (UsernameOrEmail != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(UsernameOrEmail);
	      } 
	      this.cachedSizeId = sizeCacheId;
	      this.cachedSize = totalSizeTemp;
	      return totalSizeTemp;
	    }
	}

	 public partial class identifier70 : PlayerIOClient.Internal.MPB.identifier582 {
        	 private object cachedSizeId;
	         private int cachedSize;
	 /// <summary>
	 /// The class has no fields, so nothing is written and an encoded identifier70 is empty.
	 /// </summary>
	 public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId) {
	   }
	   /// <summary>
	   /// Every header falls to the default branch and is skipped, so any fields a reply carries
	   /// are consumed and discarded.
	   /// </summary>
	   public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader) {
	            var id_Temp=0;
	      PlayerIOClient.Internal.MPB.identifier586 tag_Temp;
	      while (reader.ReadHeader(out id_Temp, out tag_Temp)) { 
	        switch (id_Temp) {
	          default:
	            reader.Skip(id_Temp, tag_Temp);
	            break;
	        }
	      }
	   }

	   /// <summary>
	   /// Always yields 0, though it still records the id the way the other messages do.
	   /// </summary>
	   public int CalculateSize(object sizeCacheId) {
	        if (this.cachedSizeId == sizeCacheId) return this.cachedSize;
	        int totalSizeTemp = 0;
	      this.cachedSizeId = sizeCacheId;
	      this.cachedSize = totalSizeTemp;
	      return totalSizeTemp;
	    }
	}

	public partial class identifier71 {
		/// <summary>
		/// Channel must be assigned before either call.
		/// </summary>
		public identifier5 Channel;
		bool inUse;
		 Callback onSuccess;
	public string GameId;
	public string UsernameOrEmail;

	/// <summary>
	/// Sends method 406 with an identifier67 built from the two public fields and PlayerIOError as
	/// the error type. The identifier70 reply carries no fields and is discarded.
	/// </summary>
	public void Call() {
	  Channel.Call<identifier67,identifier70,PlayerIOError>(406,new identifier67() {
	    GameId = GameId ,
	    UsernameOrEmail = UsernameOrEmail 
	  });
	}
	/// <summary>
	/// Uses the same one-shot guard as identifier66.CallAsync; the callback takes no arguments
	/// because the reply has nothing to convert.
	/// </summary>
	public  void CallAsync(Callback onSuccess,Callback<PlayerIOError> onError) {
	  if(!inUse) {
	  inUse = true;
		this.onSuccess = onSuccess;
		Channel.Call<identifier67,identifier70,PlayerIOError>(406,new identifier67() {
		GameId = GameId ,
		UsernameOrEmail = UsernameOrEmail 
	  }, success, onError);
	} else {
		throw new Exception("Caller already in use");
	}
	}

	  /// <summary>
	  /// Ignores the empty reply and forwards completion to onSuccess when one was given.
	  /// </summary>
	  private void success(identifier70 output) {
		if (onSuccess != null) {
			onSuccess();
		}
	  }
	}

	 public partial class identifier72 : PlayerIOClient.Internal.MPB.identifier582 {
        	 private object cachedSizeId;
	         private int cachedSize;
	 private string _GameId;
	 public string GameId {
	   get { return _GameId; }
	   set { _GameId = value; }
	 }
	 private string _UserId;
	 public string UserId {
	   get { return _UserId; }
	   set { _UserId = value; }
	 }
	 private string _GameAuthToken;
	 public string GameAuthToken {
	   get { return _GameAuthToken; }
	   set { _GameAuthToken = value; }
	 }
	 /// <summary>
	 /// Writes GameId, UserId and GameAuthToken as fields 1 to 3, omitting nulls; Deserialize and
	 /// CalculateSize use the same numbering.
	 /// </summary>
	 public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId) {
	      if (GameId != null) {
	       writer.WriteTag(1,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(GameId);
	      }
	      if (UserId != null) {
	       writer.WriteTag(2,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(UserId);
	      }
	      if (GameAuthToken != null) {
	       writer.WriteTag(3,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(GameAuthToken);
	      } 
	   }
	   /// <summary>
	   /// Each of the three fields must be length-delimited. Unknown numbers are skipped, and a
	   /// repeated field keeps its last value.
	   /// </summary>
	   public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader) {
	            var id_Temp=0;
	      PlayerIOClient.Internal.MPB.identifier586 tag_Temp;
	      while (reader.ReadHeader(out id_Temp, out tag_Temp)) { 
	        switch (id_Temp) {
	          case 1:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              GameId = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(1,"GameId");
	            }
	            break;
	          case 2:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              UserId = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(2,"UserId");
	            }
	            break;
	          case 3:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              GameAuthToken = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(3,"GameAuthToken");
	            }
	            break;
	          default:
	            reader.Skip(id_Temp, tag_Temp);
	            break;
	        }
	      }
	   }

	   /// <summary>
	   /// Example: with all three set, the total is three tag-plus-string terms for fields 1, 2 and
	   /// 3; a null GameAuthToken drops the third term.
	   /// </summary>
	   public int CalculateSize(object sizeCacheId) {
	        if (this.cachedSizeId == sizeCacheId) return this.cachedSize;
	        int totalSizeTemp = 0;
	        if (GameId != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(GameId);
	      }
	      if (UserId != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(UserId);
	      }
	      if (GameAuthToken != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(3)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(GameAuthToken);
	      } 
	      this.cachedSizeId = sizeCacheId;
	      this.cachedSize = totalSizeTemp;
	      return totalSizeTemp;
	    }
	}

	 public partial class identifier76 : PlayerIOClient.Internal.MPB.identifier582 {
        	 private object cachedSizeId;
	         private int cachedSize;
	 private string _Token;
	 public string identifier77 {
	   get { return _Token; }
	   set { _Token = value; }
	 }
	 private string _UserId;
	 public string identifier78 {
	   get { return _UserId; }
	   set { _UserId = value; }
	 }
	 /// <summary>
	 /// False is the default and is neither written nor counted, so a decoded false cannot be told
	 /// apart from an absent field.
	 /// </summary>
	 private bool _ShowBranding;
	 public bool identifier79 {
	   get { return _ShowBranding; }
	   set { _ShowBranding = value; }
	 }
	 private string _GameFSRedirectMap;
	 public string identifier80 {
	   get { return _GameFSRedirectMap; }
	   set { _GameFSRedirectMap = value; }
	 }
	 /// <summary>
	 /// Writes the four fields in number order; the bool goes out as a varint only when it is true.
	 /// </summary>
	 public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId) {
	      if (identifier77 != null) {
	       writer.WriteTag(1,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(identifier77);
	      }
	      if (identifier78 != null) {
	       writer.WriteTag(2,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(identifier78);
	      }
	      if (identifier79 != false) {
	       writer.WriteTag(3,PlayerIOClient.Internal.MPB.identifier586.Varint);
	       writer.WriteBool(identifier79);
	      }
	      if (identifier80 != null) {
	       writer.WriteTag(4,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(identifier80);
	      } 
	   }
	   /// <summary>
	   /// Field numbers 1 to 4 here line up, with the same wire types, with the first four fields
	   /// that identifier53 decodes. A field 5 is skipped by the default branch.
	   /// </summary>
	   public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader) {
	            var id_Temp=0;
	      PlayerIOClient.Internal.MPB.identifier586 tag_Temp;
	      while (reader.ReadHeader(out id_Temp, out tag_Temp)) { 
	        switch (id_Temp) {
	          case 1:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier77 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(1,"Token");
	            }
	            break;
	          case 2:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier78 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(2,"UserId");
	            }
	            break;
	          case 3:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.Varint) {
	              identifier79 = reader.ReadBool();
	            }
	            else {
	              throw new identifier601.identifier602(3,"ShowBranding");
	            }
	            break;
	          case 4:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier80 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(4,"GameFSRedirectMap");
	            }
	            break;
	          default:
	            reader.Skip(id_Temp, tag_Temp);
	            break;
	        }
	      }
	   }

	   /// <summary>
	   /// Mirrors Serialize with the same four tests in the same order, so the total matches the
	   /// bytes written.
	   /// </summary>
	   public int CalculateSize(object sizeCacheId) {
	        if (this.cachedSizeId == sizeCacheId) return this.cachedSize;
	        int totalSizeTemp = 0;
	        if (identifier77 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier77);
	      }
	      if (identifier78 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier78);
	      }
	      if (identifier79 != false) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(3)+PlayerIOClient.Internal.MPB.identifier607.GetBoolSize(identifier79);
	      }
	      if (identifier80 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(4)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier80);
	      } 
	      this.cachedSizeId = sizeCacheId;
	      this.cachedSize = totalSizeTemp;
	      return totalSizeTemp;
	    }
	}

	public abstract partial class identifier81<T> {
		/// <summary>
		/// Channel must be assigned before Call or CallAsync.
		/// </summary>
		public identifier5 Channel;
		bool inUse;
		 Callback<T> onSuccess;
	public string GameId;
	public string UserId;
	public string GameAuthToken;

	/// <summary>
	/// Turns the identifier76 reply into the result; used by both Call and success.
	/// </summary>
	public abstract T Convert(identifier76 output);
	/// <summary>
	/// Sends method 412 with an identifier72 built from GameId, UserId and GameAuthToken, uses
	/// PlayerIOError as the error type, and converts the reply. Like the other blocking calls, it
	/// ignores inUse.
	/// </summary>
	public T Call() {
	  var output = Channel.Call<identifier72,identifier76,PlayerIOError>(412,new identifier72() {
	    GameId = GameId ,
	    UserId = UserId ,
	    GameAuthToken = GameAuthToken 
	  });
	  return Convert(output);
	} 
	/// <summary>
	/// One-shot asynchronous form of method 412. The first call sets inUse and stores onSuccess,
	/// and a second call on the same instance throws before anything is sent.
	/// </summary>
	public  void CallAsync(Callback<T> onSuccess,Callback<PlayerIOError> onError) {
	  if(!inUse) {
	  inUse = true;
		this.onSuccess = onSuccess;
		Channel.Call<identifier72,identifier76,PlayerIOError>(412,new identifier72() {
		GameId = GameId ,
		UserId = UserId ,
		GameAuthToken = GameAuthToken 
	  }, success, onError);
	} else {
		throw new Exception("Caller already in use");
	}
	}

	  /// <summary>
	  /// Converts before checking onSuccess, so Convert runs even when no callback is registered.
	  /// </summary>
	  private void success(identifier76 output) {
		var _result = Convert(output);

		if (onSuccess != null) {
			onSuccess(_result);
		}
	  }
	}

	 public partial class identifier82 : PlayerIOClient.Internal.MPB.identifier582 {
        	 private object cachedSizeId;
	         private int cachedSize;
	 private string _GameId;
	 public string identifier83 {
	   get { return _GameId; }
	   set { _GameId = value; }
	 }
	 private string _AccessToken;
	 public string identifier84 {
	   get { return _AccessToken; }
	   set { _AccessToken = value; }
	 }
	 private string _PartnerId;
	 public string identifier85 {
	   get { return _PartnerId; }
	   set { _PartnerId = value; }
	 }
	 /// <summary>
	 /// Writes three optional strings as fields 1 to 3, each tagged LengthDelimited and skipped
	 /// when null.
	 /// </summary>
	 public void Serialize(PlayerIOClient.Internal.MPB.identifier608 writer, object sizeCacheId) {
	      if (identifier83 != null) {
	       writer.WriteTag(1,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(identifier83);
	      }
	      if (identifier84 != null) {
	       writer.WriteTag(2,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(identifier84);
	      }
	      if (identifier85 != null) {
	       writer.WriteTag(3,PlayerIOClient.Internal.MPB.identifier586.LengthDelimited);
	       writer.WriteString(identifier85);
	      } 
	   }
	   /// <summary>
	   /// A mismatched wire type on fields 1 to 3 throws identifier602 with the field number and
	   /// label; other numbers are skipped.
	   /// </summary>
	   public void Deserialize(PlayerIOClient.Internal.MPB.identifier606 reader) {
	            var id_Temp=0;
	      PlayerIOClient.Internal.MPB.identifier586 tag_Temp;
	      while (reader.ReadHeader(out id_Temp, out tag_Temp)) { 
	        switch (id_Temp) {
	          case 1:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier83 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(1,"GameId");
	            }
	            break;
	          case 2:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier84 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(2,"AccessToken");
	            }
	            break;
	          case 3:
	            if (tag_Temp == PlayerIOClient.Internal.MPB.identifier586.LengthDelimited) {
	              identifier85 = reader.ReadString();
	            }
	            else {
	              throw new identifier601.identifier602(3,"PartnerId");
	            }
	            break;
	          default:
	            reader.Skip(id_Temp, tag_Temp);
	            break;
	        }
	      }
	   }

	   /// <summary>
	   /// Example: only identifier84 set gives GetTagSize(2)+GetStringSize(identifier84). The cache
	   /// then returns that total for the same id until a different id arrives.
	   /// </summary>
	   public int CalculateSize(object sizeCacheId) {
	        if (this.cachedSizeId == sizeCacheId) return this.cachedSize;
	        int totalSizeTemp = 0;
	        if (identifier83 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(1)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier83);
	      }
	      if (identifier84 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(2)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier84);
	      }
	      if (identifier85 != null) {
	       totalSizeTemp += PlayerIOClient.Internal.MPB.identifier607.GetTagSize(3)+PlayerIOClient.Internal.MPB.identifier607.GetStringSize(identifier85);
	      } 
	      this.cachedSizeId = sizeCacheId;
	      this.cachedSize = totalSizeTemp;
	      return totalSizeTemp;
	    }
	}

	 public partial class identifier86 : PlayerIOClient.Internal.MPB.identifier582 {
        	 private object cachedSizeId;
	         private int cachedSize;
	 private string cm;
	 private string cn;
	 private bool co;
	 private string cp;
	 private string cq;
	 private string cr;
	}

	}


}
