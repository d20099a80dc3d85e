/*
 * Keeps one client socket at a time: Start connects it on a background task that reads frames
 * until close or cancellation, and Stop cancels and aborts it. The two public notices go through
 * Send, which does nothing unless the socket is open. The socket field is swapped by Start and
 * Stop, so the task and Send each keep their own reference. Connect, receive, parse and send
 * errors are logged, not thrown.
 */
using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace NorvoNo
{
	/// <summary>
	/// Live connection that reports who is viewing which record. Each text frame received is a
	/// JSON SocketMessage passed to NotifyClient; the view notices are sent as JSON too. Nothing
	/// happens until an instance is registered in the service container.
	/// </summary>
	public class WebSocket
	{
		readonly Uri endpoint;
		/// <summary>
		/// Serializes concurrent sends, since a ClientWebSocket allows only one send in progress.
		/// </summary>
		readonly SemaphoreSlim sendLock = new SemaphoreSlim(1, 1);
		ClientWebSocket socket;
		CancellationTokenSource cancellation;

		public event Action<SocketMessage> NotifyClient;

		public WebSocket(Uri endpoint)
		{
			this.endpoint = endpoint;
		}

		/// <summary>
		/// Connects unless a connection is already open or opening; failures leave it closed.
		/// </summary>
		public void Start()
		{
			if (socket != null && (socket.State == WebSocketState.Open || socket.State == WebSocketState.Connecting))
				return;

			cancellation = new CancellationTokenSource();
			socket = new ClientWebSocket();
			socket.Options.SetRequestHeader("Authorization", "Basic " + AlrivanServices.UserSettings.ApiKey.ToBase64EncodedAuthString(true));
			// The task keeps this socket even if Stop or a later Start replaces the field.
			var current = socket;
			var token = cancellation.Token;
			Task.Run(async () =>
			{
				try
				{
					await current.ConnectAsync(endpoint, token);
					await ReceiveLoop(current, token);
				}
				catch (Exception ex)
				{
					Logger.Debug(ex, "WebSocket");
				}
			});
		}

		public void Stop()
		{
			cancellation?.Cancel();
			socket?.Abort();
			// Clearing the field lets the next Start open a new socket and makes Send return early
			// meanwhile.
			socket = null;
		}

		public Task RealTimeEntityViewAddNewUser(long entityId, string entityType) => Send("RealTimeEntityViewAddNewUser", entityId, entityType);

		public Task RealTimeEntityViewRemoveUser(long entityId, string entityType) => Send("RealTimeEntityViewRemoveUser", entityId, entityType);

		async Task Send(string action, long entityId, string entityType)
		{
			var current = socket;
			if (current == null || current.State != WebSocketState.Open)
				return;

			var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { Action = action, EntityId = entityId, EntityType = entityType }));
			await sendLock.WaitAsync();
			try
			{
				await current.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None);
			}
			catch (Exception ex)
			{
				Logger.Debug(ex, "WebSocket");
			}
			finally
			{
				sendLock.Release();
			}
		}

		async Task ReceiveLoop(ClientWebSocket current, CancellationToken token)
		{
			// A message longer than 8192 bytes arrives in several reads; the builder gathers them
			// until EndOfMessage.
			var buffer = new byte[8192];
			var text = new StringBuilder();
			while (current.State == WebSocketState.Open && !token.IsCancellationRequested)
			{
				var result = await current.ReceiveAsync(new ArraySegment<byte>(buffer), token);
				if (result.MessageType == WebSocketMessageType.Close)
					break;

				text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
				if (!result.EndOfMessage)
					continue;

				var message = JsonConvert.DeserializeObject<SocketMessage>(text.ToString());
				// Cleared after each message so the next one starts from an empty builder.
				text.Clear();
				NotifyClient?.Invoke(message);
			}
		}
	}
}
