using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal {
	public abstract partial class identifier5 {
		/// <summary>
		/// The HTTP channel. Each call is a POST to "&lt;url&gt;/&lt;methodId&gt;" whose body is the
		/// serialized args, with the token in the TokenHeader header once one is set. The reply body
		/// is one marker byte, then the reply message (SuccessMarker) or the error message read by
		/// GetError (ErrorMarker). Callbacks run on the player loop through a coroutine of
		/// PlayerIO.owner, as the room connection delivers its messages.
		/// </summary>
		public class identifier413 : identifier5 {
			internal const string TokenHeader = "playertoken";
			internal const byte SuccessMarker = 1;
			internal const byte ErrorMarker = 0;

			static readonly HttpClient http = new HttpClient();

			string url;
			string token;

			public identifier413(string url) {
				this.url = url;
			}

			public override void SetToken(string token) {
				this.token = token;
			}

			public override O Call<A, O, E>(int methodId, A args) {
				byte[] reply;
				try {
					reply = post(methodId, args).GetAwaiter().GetResult();
				} catch (Exception e) {
					throw transportError<E>(e);
				}
				O output;
				E error;
				read(reply, out output, out error);
				if (error != null)
					throw error;
				return output;
			}

			public override void Call<A, O, E>(int methodId, A args, Callback<O> success, Callback<E> error) {
				PlayerIO.owner.StartCoroutine(deliver(post(methodId, args), success, error));
			}

			IEnumerator deliver<O, E>(Task<byte[]> reply, Callback<O> success, Callback<E> error) where O : identifier582, new() where E : Exception {
				while (!reply.IsCompleted)
					yield return null;
				O output = default(O);
				E failure;
				if (reply.IsCompletedSuccessfully)
					read(reply.Result, out output, out failure);
				else
					failure = transportError<E>(reply.IsFaulted ? reply.Exception.GetBaseException() : new TaskCanceledException());
				if (failure == null) {
					if (success != null)
						success(output);
				} else if (error != null)
					error(failure);
				else
					throw failure;
			}

			async Task<byte[]> post<A>(int methodId, A args) where A : identifier582 {
				MemoryStream body = new MemoryStream();
				identifier609.Serialize(body, args);
				HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url + "/" + methodId) { Content = new ByteArrayContent(body.ToArray()) };
				if (token != null)
					request.Headers.Add(TokenHeader, token);
				using (HttpResponseMessage response = await http.SendAsync(request).ConfigureAwait(false)) {
					if (!response.IsSuccessStatusCode)
						throw new HttpRequestException("HTTP status " + (int)response.StatusCode + " from " + request.RequestUri);
					return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				}
			}

			static void read<O, E>(byte[] reply, out O output, out E error) where O : identifier582, new() where E : Exception {
				output = default(O);
				error = null;
				try {
					MemoryStream stream = new MemoryStream(reply, 1, reply.Length - 1);
					if (reply[0] == SuccessMarker)
						output = identifier609.Deserialize<O>(stream);
					else
						error = GetError<E>(stream);
				} catch (Exception e) {
					error = transportError<E>(e);
				}
			}

			static E transportError<E>(Exception e) where E : Exception {
				PlayerIOError error = typeof(E) == typeof(PlayerIORegistrationError)
					? new PlayerIORegistrationError(ErrorCode.GeneralError, e.Message, null, null, null, null)
					: new PlayerIOError(ErrorCode.GeneralError, e.Message);
				return (object)error as E;
			}

			/// <summary>For the stand-in server: reads the args of a call from a request body.</summary>
			internal static A ReadRequest<A>(Stream body) where A : identifier582, new() {
				return identifier609.Deserialize<A>(body);
			}

			/// <summary>For the stand-in server: writes a reply body, the marker then the reply or error message.</summary>
			internal static void WriteResponse(Stream output, bool success, identifier582 message) {
				output.WriteByte(success ? SuccessMarker : ErrorMarker);
				identifier609.Serialize(output, message);
			}
		}
	}
}
