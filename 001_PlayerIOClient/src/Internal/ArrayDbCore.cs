using System.Collections.Generic;

namespace PlayerIOClient.Internal {
	internal class ArrayDbCore : DatabaseCore<int> {
		private List<identifier5.identifier266> properties;
		
		/// <summary>
		///  Initializes a new instance of the <see cref="T:ArrayDbCore"/> class.
		/// </summary>
		public ArrayDbCore(List<identifier5.identifier266> properties) {
			// Cores built from server data start out marked as placed, so Set will not attach them
			// under a second parent.
			InObjectGraph = true;
			this.properties = properties;
		}
		
		/// <summary>
		///  Adds the initial values.
		/// </summary>
		/// <param name="dict">The dict.</param>
		public override void AddInitialValues(IDictionary<int, DatabaseValue> dict) {
			// A null list gives an empty array. If an index repeats, the last value wins.
			if (properties != null) {
				foreach (identifier5.identifier266 value in properties)
					dict[value.identifier267] = new ChannelDatabaseValue(value.identifier268);
			}
		}
		
		/// <summary>
		///  Makes the key.
		/// </summary>
		/// <param name="value">The value.</param>
		public override int MakeKey(string value) {
			// A segment that is not an integer maps to -1 instead of throwing, so a path such as
			// "items.x" addresses index -1.
			int res;
			if (!int.TryParse(value, out res))
				return -1;
			return res;
		}
	}
}
