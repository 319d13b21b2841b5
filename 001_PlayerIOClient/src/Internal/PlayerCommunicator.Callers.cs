/*
 * Wraps remote calls in small reusable caller objects, one abstract generic class per operation. A
 * caller holds its request values in public fields and talks through Channel. Call builds an args
 * message from those fields, sends it through Channel.Call with a fixed numeric code, and passes
 * the decoded output to the subclass's Convert to produce T. CallAsync sends the same request
 * without blocking and stores the success callback, so the private success handler can convert the
 * output and forward it. Errors go straight to onError. Channel must be set before either call.
 */
using System;
using scg = System.Collections.Generic;

namespace PlayerIOClient.Internal
{
	public abstract partial class PlayerCommunicator
	{
		/// <summary>
		/// Subclasses supply Convert. This base class only builds the request from Page and
		/// PageSize and routes the response back.
		/// </summary>
		public abstract class GetPurchaseHistoryCaller<T>
		{
			public PlayerCommunicator Channel;
			private bool inUse;
			private Callback<T> onSuccess;

			public uint Page;

			public uint PageSize;

            public abstract T Convert(GetPurchaseHistoryOutput output);

			#region Synchronous
			public T Call()
			{
				return Convert(
					Channel.Call<GetPurchaseHistoryArgs, GetPurchaseHistoryOutput, PlayerIOError>(
						160,
                        new GetPurchaseHistoryArgs
{
	Page = Page, PageSize = PageSize
                        }));
			}
			#endregion

			#region Asynchronous
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				// The guard makes each instance single-use for async calls. inUse is set before
				// sending and nothing in this class resets it, so a second CallAsync on the same
				// object throws.
				if (inUse)
				{
					throw new Exception("Caller already in use");
				}
				inUse = true;
				// Stored before the request goes out, so the callback is already in place when
				// success runs.
				this.onSuccess = onSuccess;
				// The code 160 matches the one in Call, so both paths reach the same operation.
				Channel.Call<GetPurchaseHistoryArgs, GetPurchaseHistoryOutput, PlayerIOError>(
					160,
                    new GetPurchaseHistoryArgs
{
	Page = Page, PageSize = PageSize
                    }, success, onError);
			}

			/// <summary>
			/// Conversion happens even when no success callback was given; a null onSuccess simply
			/// drops the result.
			/// </summary>
			private void success(GetPurchaseHistoryOutput output)
			{
				T result = Convert(output);
				if (onSuccess != null)
				{
					onSuccess(result);
				}
			}
			#endregion
		}

		/// <summary>
		/// Same shape as GetPurchaseHistoryCaller, with LastVersion as the only request field. A
		/// null LastVersion sends an empty args message, because GetClientLibraryArgs writes
		/// nothing for it.
		/// </summary>
		public abstract class GetClientLibraryCaller<T>
		{
			public PlayerCommunicator Channel;
			private bool inUse;
			private Callback<T> onSuccess;

			public string LastVersion;

            public abstract T Convert(GetClientLibraryOutput output);

			#region Synchronous
			public T Call()
			{
				return Convert(
					Channel.Call<GetClientLibraryArgs, GetClientLibraryOutput, PlayerIOError>(
						163,
                        new GetClientLibraryArgs
{
	LastVersion = LastVersion
                        }));
			}
			#endregion

			#region Asynchronous
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				if (inUse)
				{
					throw new Exception("Caller already in use");
				}
				inUse = true;
				this.onSuccess = onSuccess;
				Channel.Call<GetClientLibraryArgs, GetClientLibraryOutput, PlayerIOError>(
					163,
                    new GetClientLibraryArgs
{
	LastVersion = LastVersion
                    }, success, onError);
			}

			private void success(GetClientLibraryOutput output)
			{
				T result = Convert(output);
				if (onSuccess != null)
				{
					onSuccess(result);
				}
			}
			#endregion
		}

		public abstract class ConsumeConsumablesCaller<T>
		{
			public PlayerCommunicator Channel;
			private bool inUse;
			private Callback<T> onSuccess;

			public scg::List<string> Ids;

            public abstract T Convert(ConsumeConsumablesOutput output);

			#region Synchronous
			public T Call()
			{
				return Convert(
					Channel.Call<ConsumeConsumablesArgs, ConsumeConsumablesOutput, PlayerIOError>(
						166,
                        new ConsumeConsumablesArgs
{
	Ids = Ids
                        }));
			}
			#endregion

			#region Asynchronous
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				if (inUse)
				{
					throw new Exception("Caller already in use");
				}
				inUse = true;
				this.onSuccess = onSuccess;
				Channel.Call<ConsumeConsumablesArgs, ConsumeConsumablesOutput, PlayerIOError>(
					166,
                    new ConsumeConsumablesArgs
{
	Ids = Ids
                    }, success, onError);
			}

			private void success(ConsumeConsumablesOutput output)
			{
				T result = Convert(output);
				if (onSuccess != null)
				{
					onSuccess(result);
				}
			}
			#endregion
		}

		public abstract partial class ChangeCoinAmountCaller<T>
		{
			public PlayerCommunicator Channel;
			private bool inUse;
			private Callback<T> onSuccess;

			public uint Amount;

			public string Reason;

            public abstract T Convert(ChangeCoinAmountOutput output);

			#region Synchronous
			public T Call()
			{
				return Convert(
					Channel.Call<ChangeCoinAmountArgs, ChangeCoinAmountOutput, PlayerIOError>(
						169,
                        new ChangeCoinAmountArgs
{
	Amount = Amount, Reason = Reason
                        }));
			}
			#endregion

			#region Asynchronous
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				if (inUse)
				{
					throw new Exception("Caller already in use");
				}
				inUse = true;
				this.onSuccess = onSuccess;
				Channel.Call<ChangeCoinAmountArgs, ChangeCoinAmountOutput, PlayerIOError>(
					169,
                    new ChangeCoinAmountArgs
{
	Amount = Amount, Reason = Reason
                    }, success, onError);
			}
			#endregion
		}
	}
}
