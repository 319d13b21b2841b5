/*
 * Counts bytes sent and received and turns them into per-second rates over a time window. Each
 * byte hook adds to a running total and a window total; GetSnapshot divides the window totals by
 * the seconds since the window began and starts a new window, but only once the window has passed
 * or no snapshot exists yet, returning the cached one in between.
 */
using System;

namespace PlayerIOClient.Internal
{
	internal class MetricsConnection : BandwidthCounter
	{
		[Serializable]
		public class Snapshot
		{
			public double SentBytesPerSec { get; internal set; }
			public double ReceivedBytesPerSec { get; internal set; }

			public double TotalBytesPerSec { get { return SentBytesPerSec + this.ReceivedBytesPerSec; } }
		}



		private TimeSpan measureWindow;

		private DateTime windowStart;

		int sentBytesWindow = 0;
		int receivedBytesWindow = 0;
		
		int sentBytes = 0;
		int receivedBytes = 0;

		Snapshot lastSnapshot = null;

		public Snapshot GetSnapshot ()
		{
			DateTime now = DateTime.UtcNow;

			TimeSpan sinceLast = now - windowStart;
			// Example: 5000 bytes sent in a 2.5 s window gives 2000 bytes per second.
			if (sinceLast > measureWindow || lastSnapshot == null) {
				Snapshot snapshot = new Snapshot {
					SentBytesPerSec = sentBytesWindow / sinceLast.TotalSeconds,
					ReceivedBytesPerSec = receivedBytesWindow / sinceLast.TotalSeconds,
				};

				windowStart = now;
				sentBytesWindow = 0;
				receivedBytesWindow = 0;

				return lastSnapshot = snapshot;
			}
			else {
				return lastSnapshot;
			}
		}

		public MetricsConnection (TimeSpan measureWindow)
		{
			this.measureWindow = measureWindow;

			this.windowStart = DateTime.UtcNow;
		}

		public override void SentBytes (int bytes)
		{
			this.sentBytes += bytes;
			this.sentBytesWindow += bytes;
		}

		public override void ReceivedBytes (int bytes)
		{
			this.receivedBytes += bytes;
			this.receivedBytesWindow += bytes;
		}

		public override void Closed ()
		{
		}
	}
}
