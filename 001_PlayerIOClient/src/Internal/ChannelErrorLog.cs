/*
 * Sends error reports through the channel, adding the source given at construction.
 */
using System.Collections.Generic;
using PlayerIOClient.Internal;

namespace PlayerIOClient.Internal {
    class ChannelErrorLog : ErrorLog {
        string source;
        identifier5 channel;

        public ChannelErrorLog(identifier5 channel, string source) {
            this.channel = channel;
            this.source = source;
        }

        public override void WriteError(string error, string details, string stacktrace, Dictionary<string, string> extraData) {
            // The callback ignores any error, and the empty catch discards exceptions, so logging
            // never throws back to its caller.
            try {
                channel.WriteError(source, error, details, stacktrace, extraData, null, delegate(PlayerIOError err) { });
            } catch { }
        }
    }
}
