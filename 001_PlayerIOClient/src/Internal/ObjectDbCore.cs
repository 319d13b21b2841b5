using System.Collections.Generic;

namespace PlayerIOClient.Internal {
	
	internal class ObjectDbCore : DatabaseCore<string> {
		
		private List<identifier5.identifier250> properties;
		
		/// <summary>
		///  Initializes a new instance of the <see cref="T:ObjectDbCore"/> class.
		/// </summary>
		public ObjectDbCore(List<identifier5.identifier250> properties) {
			// Cores built from server data start out marked as placed, so Set will not attach them
			// under a second parent.
			InObjectGraph = true;
			this.properties = properties;
		}
		
		/// <summary>
		///  Adds the initial values.
		/// </summary>
		/// <param name="dict">The dict.</param>
		public override void AddInitialValues(IDictionary<string, DatabaseValue> dict) {
			// A null list gives an empty object. If a name repeats, the last value wins.
			if (properties != null) {
				foreach (identifier5.identifier250 value in properties)
					dict[value.identifier251] = new ChannelDatabaseValue(value.identifier252); 
			}
		}
		
		/// <summary>
		///  Makes the key.
		/// </summary>
		/// <param name="value">The value.</param>
		public override string MakeKey(string value) {
			return value;
		}
	}
}
