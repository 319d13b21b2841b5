namespace PlayerIOClient {
	using Internal;

	/// <summary>
	/// Public entry point for partner payment events; the overloads default count to 1 and leave
	/// absent callbacks null.
	/// </summary>
	public abstract class PartnerPay {

		/**
		 * Returns the id of the currently linked partner.
		 */
		public abstract string CurrentPartner { get; }

		/**
		 * Triggers a partnerpay event on the linked partner.
		 * <param name="key">The partnerpay key</param>
		 * <param name="count">The amount to trigger.</param>
		 * */
		public void Trigger(string key) { Trigger(key, 1, null, null); }
		/// <summary>
		/// Each convenience overload forwards to the abstract four-argument form, so subclasses
		/// implement only that one.
		/// </summary>
		public void Trigger(string key, PlayerIOClient.Callback successCallback) { Trigger(key, 1, successCallback, null); }
		public void Trigger(string key, PlayerIOClient.Callback successCallback, PlayerIOClient.Callback<PlayerIOError> errorCallback) { Trigger(key, 1, successCallback, errorCallback); }
		public void Trigger(string key, uint count, PlayerIOClient.Callback successCallback) { Trigger(key, count, successCallback, null); }
		public abstract void Trigger(string key, uint count, PlayerIOClient.Callback successCallback, PlayerIOClient.Callback<PlayerIOError> errorCallback);
		/**
		 * Set the PartnerId of the client.
		 * @param partnerId The id of the current users partner
		 **/
		public void SetTag(string partnerId) { SetTag(partnerId, null, null); }
		public void SetTag(string partnerId, Callback successCallback) { SetTag(partnerId, successCallback, null); }
		/// <summary>
		/// Implementations decide when CurrentPartner changes; it is not required to change before
		/// the call completes.
		/// </summary>
		public abstract void SetTag(string partnerId, Callback successCallback, Callback<PlayerIOError> errorCallback);
	}
}
