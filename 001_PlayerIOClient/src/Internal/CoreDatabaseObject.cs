using System.Collections.Generic;
using PlayerIOClient;
using PlayerIOClient.Internal;

namespace PlayerIOClient.Internal {
    /// <summary>
    /// A database object - the CoreDatabaseObject and identifier501 objects are not in the playerioclient namespace because they
    /// would be exposed and VERY unclear
    /// </summary>
    internal class CoreDatabaseObject : DatabaseObject {
        /// <summary>
        /// The properties list is used both to build the core and as its ServerState, which gives
        /// the core a record of the values loaded from the server.
        /// </summary>
        public CoreDatabaseObject(BigDB owner, string table, string key, string version, List<identifier5.identifier250> properties, bool createIfMissingSave)
            : base(owner, table, key, version, new identifier501(properties), createIfMissingSave) {
            identifier493<string>.GetCore(this).ServerState = properties;
        }

        /// <summary>
        /// Wraps an existing core with no owner, so the result reports ExistsInDatabase as false
        /// and cannot be saved.
        /// </summary>
        public CoreDatabaseObject(identifier493<string> core)
            : base(null, null, null, null, core, false) {
        }
    }
}
