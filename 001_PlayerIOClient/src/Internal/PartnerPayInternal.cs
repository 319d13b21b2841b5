/*
 * Implements PartnerPay by passing calls to a PlayerIOChannel, and keeps the current partner id
 * locally.
 */
namespace PlayerIOClient.Internal {
	class PartnerPayInternal : PartnerPay {
		internal PlayerIOChannel Channel;
		string currentPartner;
		public override string CurrentPartner {
			get { return currentPartner; }
		}
		
		public PartnerPayInternal(PlayerIOChannel channel, string currentPartner) {
			Channel = channel;
			this.currentPartner = currentPartner;
		}

		public override void Trigger(string key, uint count, Callback successCallback, Callback<PlayerIOError> errorCallback) {
			Channel.PartnerPayTrigger(key, count, successCallback, errorCallback);
		}

		public override void SetTag(string partnerId, Callback successCallback, Callback<PlayerIOError> errorCallback) {
			// The cached partner changes only when the channel reports success; on error it keeps
			// its old value.
			Channel.PartnerPaySetTag(partnerId, delegate() {
				currentPartner = partnerId;
				if (successCallback != null)
					successCallback();
			}, errorCallback);
		}
	}
}
