using System;
using System.Collections.Generic;
using PlayerIOClient.Internal;

namespace PlayerIOClient {
	
	/// <summary>
	/// A class that represents a logger for sending error to the PlayerIO server.
	/// </summary>
	public abstract class ErrorLog {

		/// <summary>
		/// Write an exception to the errorlog store
		/// </summary>
		/// <param name="error">A short error description (this will be shown in the dashboard)</param>
		/// <param name="details">Details</param>
		/// <param name="stacktrace">Stacktrace, or additional information</param>
		/// <param name="extraData">A dictionary of additional parameters that will be converted into a dbobject and logged as json, with string keys and values</param>
		public abstract void WriteError(string error, string details, string stacktrace, Dictionary<string, string> extraData);

		/// <summary>
		/// Write an exception to the errorlog store
		/// </summary>
		/// <param name="error">A short error description (this will be shown in the dashboard)</param>
		public void WriteError(string error) {
			// Details, stack trace and extra data are passed as null, so every implementation of
			// the four-argument overload must accept nulls there.
			WriteError(error, null, null, null);
		}

		/// <summary>
		/// Write an exception to the errorlog store
		/// </summary>
		/// <param name="error">A short error description (this will be shown in the dashboard)</param>
		/// <param name="exception">An exception to be logged. This must be serializable (use the Serializable attribute)</param>
		public void WriteError(string error, Exception exception) {
			// The exception must not be null. Its message becomes the details and its stack trace
			// is passed on as given; no extra data is sent.
			WriteError(error, exception.Message, exception.StackTrace, null);
		}
	}
}
