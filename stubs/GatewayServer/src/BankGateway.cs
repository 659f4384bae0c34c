// Stand-in for the bank's gateway: an HTTP listener on loopback that speaks the app's wire
// protocol (written at the top of 002's RequestManager) and answers each operation from the
// bank's state through the handler registered for its op code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GatewayServer.Operations;

namespace GatewayServer
{
	/// <summary>
	/// The gateway. Start(url) listens at a URL such as http://127.0.0.1:5311/ and answers on
	/// every path under it (the app's gateway and geolocation environments); Stop() ends it.
	/// </summary>
	public class BankGateway : IDisposable
	{
		public const string SessionCookie = "BMBSESSION";

		private readonly object _lock = new object();
		private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
		private readonly Dictionary<string, (OperationHandler Handler, bool RequiresLogin)> _operations = new Dictionary<string, (OperationHandler, bool)>();
		private HttpListener _listener;

		public BankGateway(BankState state = null, TextWriter output = null)
		{
			State = state ?? BankState.LoadSeed();
			Output = output ?? Console.Out;

			// Each area of operations registers its handlers here.
			LogonOperations.Register(this);
			MenuOperations.Register(this);
			PointOfInterestOperations.Register(this);
			AccountOperations.Register(this);
			TransactionAuthorisationOperations.Register(this);
			CreditCardOperations.Register(this);
			UserAuthorizationOperations.Register(this);
			EmployerOperations.Register(this);
			InterAccountTransferOperations.Register(this);
			BillPaymentOperations.Register(this);
			TransactionHistoryOperations.Register(this);
			DebitCardOperations.Register(this);
			LoanOperations.Register(this);
			TermDepositOperations.Register(this);
			MerchantManagementOperations.Register(this);
			CASAOperations.Register(this);
			ContactDetailsOperations.Register(this);
			OtpManagementOperations.Register(this);
			TransactionLimitOperations.Register(this);
			PesalinkOperations.Register(this);
			CardPaymentOperations.Register(this);
			QRPaymentOperations.Register(this);
			DomesticTransferOperations.Register(this);
			PurposeAccountOperations.Register(this);
			// After the areas whose once-off transfer handlers it shares.
			InternationalTransferOperations.Register(this);
			AirtimeOperations.Register(this);
			BeneficiaryManagementOperations.Register(this);
		}

		public BankState State { get; }

		/// <summary>
		/// Where the SMS messages and the request log are printed.
		/// </summary>
		public TextWriter Output { get; }

		/// <summary>
		/// A session idle for longer is ended by its next request (BMB0199).
		/// </summary>
		public TimeSpan SessionIdleTime { get; set; } = TimeSpan.FromSeconds(300);

		/// <summary>
		/// Answers opCode with handler; when requiresLogin, only for a signed-in session.
		/// </summary>
		public void Handle(string opCode, OperationHandler handler, bool requiresLogin = true)
		{
			_operations[opCode] = (handler, requiresLogin);
		}

		/// <summary>
		/// The handler registered for opCode, or null.
		/// </summary>
		public OperationHandler Handler(string opCode)
		{
			return _operations.TryGetValue(opCode, out var operation) ? operation.Handler : null;
		}

		public void Start(string url)
		{
			_listener = new HttpListener();
			_listener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
			_listener.Start();
			Task.Run(ListenAsync);
		}

		public void Stop()
		{
			_listener?.Close();
			_listener = null;
		}

		public void Dispose()
		{
			Stop();
		}

		internal void Print(string line)
		{
			lock (Output)
			{
				Output.WriteLine(line);
				Output.Flush();
			}
		}

		private async Task ListenAsync()
		{
			var listener = _listener;
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception) when (!listener.IsListening)
				{
					return;
				}

				_ = Task.Run(() => Answer(context));
			}
		}

		private void Answer(HttpListenerContext http)
		{
			// HttpListener drops a kept-alive connection once it has been idle for about 15 seconds, and a
			// request the app sends on it at that mark is lost; so each answer closes its connection.
			http.Response.KeepAlive = false;
			try
			{
				var fields = new Dictionary<string, string>();
				var files = new Dictionary<string, byte[]>();
				ReadForm(http.Request, fields, files);

				fields.TryGetValue("opCde", out var opCode);
				fields.TryGetValue("lang", out var language);
				fields.TryGetValue("payload", out var payload);
				var responseEncrypted = fields.TryGetValue("resEnc", out var resEnc) && resEnc == "1";
				var requestEncrypted = fields.TryGetValue("reqEnc", out var reqEnc) && reqEnc == "1";

				Session session;
				Reply reply;
				string username = null;
				lock (_lock)
				{
					if (opCode == "OP0001")
					{
						var parameters = ParseParameters(payload);
						var key = GatewayCipher.DeriveKey(parameters.TryGetValue("imei", out var imei) ? imei : null);
						if (key == null || requestEncrypted)
						{
							WriteStatus(http, HttpStatusCode.BadRequest, "The handshake needs imei in clear text.");
							return;
						}

						// A new handshake replaces the session the app had.
						_sessions.Remove(http.Request.Cookies[SessionCookie]?.Value ?? "");
						session = new Session { Id = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)), Key = key, DeviceId = imei, LastSeen = DateTime.Now };
						_sessions[session.Id] = session;
						http.Response.AppendHeader("Set-Cookie", $"{SessionCookie}={session.Id}; Path=/; HttpOnly");
						reply = Dispatch(opCode, language, session, parameters, files);
					}
					else
					{
						var cookie = http.Request.Cookies[SessionCookie]?.Value;
						if (cookie == null || !_sessions.TryGetValue(cookie, out session))
						{
							WriteStatus(http, HttpStatusCode.Unauthorized, "No such session.");
							return;
						}

						Dictionary<string, string> parameters;
						try
						{
							parameters = ParseParameters(requestEncrypted ? Encoding.UTF8.GetString(GatewayCipher.Decrypt(session.Key, payload ?? "")) : payload);
						}
						catch (Exception exception) when (exception is CryptographicException || exception is FormatException || exception is ArgumentException)
						{
							WriteStatus(http, HttpStatusCode.BadRequest, "The payload cannot be decrypted with the session's key.");
							return;
						}

						if (DateTime.Now - session.LastSeen > SessionIdleTime)
						{
							_sessions.Remove(session.Id);
							reply = Reply.SessionExpired();
						}
						else
						{
							session.LastSeen = DateTime.Now;
							username = session.Customer?.Username;
							reply = Dispatch(opCode, language, session, parameters, files);
						}
					}
				}

				reply.Id = reply.Id ?? "RES" + opCode?.Substring(2);
				Print($"{opCode} {session.Customer?.Username ?? session.PendingCustomer?.Username ?? username ?? "-"} -> {reply.Id} {reply.Code}{(reply.ForceUpgrade ? " frcUp" : "")} {reply.Message}".TrimEnd());

				var envelope = new JObject
				{
					["payHdr"] = new JObject
					{
						["resCde"] = reply.Code,
						["resMsg"] = reply.Message,
						["resId"] = reply.Id,
						["frcUp"] = reply.ForceUpgrade,
						["info"] = reply.Info
					},
					["payData"] = reply.Data ?? JValue.CreateNull()
				};
				// The app URL-unescapes the JSON text before parsing it.
				var body = Encoding.UTF8.GetBytes(envelope.ToString(Formatting.None).Replace("%", "%25"));
				if (responseEncrypted)
				{
					body = Encoding.ASCII.GetBytes(GatewayCipher.Encrypt(session.Key, body));
				}

				http.Response.StatusCode = 200;
				http.Response.ContentType = responseEncrypted ? "text/plain" : "application/json; charset=utf-8";
				http.Response.ContentLength64 = body.Length;
				http.Response.OutputStream.Write(body, 0, body.Length);
				http.Response.Close();
			}
			catch (Exception exception)
			{
				Print("error: " + exception);
				try
				{
					WriteStatus(http, HttpStatusCode.InternalServerError, "The gateway failed.");
				}
				catch (Exception)
				{
					// The connection is gone.
				}
			}
		}

		private Reply Dispatch(string opCode, string language, Session session, Dictionary<string, string> parameters, Dictionary<string, byte[]> files)
		{
			if (IsOlderVersion(parameters.TryGetValue("BMB_APPLICATION_VERSION", out var version) ? version : null, State.MinimumAppVersion))
			{
				return new Reply { Code = "BMB0198", Message = "This version of the app is no longer supported. Please update the app to continue.", ForceUpgrade = true };
			}

			if (opCode == null || !_operations.TryGetValue(opCode, out var operation))
			{
				return Reply.Error("BMB0404", "This service is not available at the moment. Please try again later.");
			}

			if (operation.RequiresLogin && session.Customer == null)
			{
				return Reply.SessionExpired();
			}

			var context = new OperationContext
			{
				Gateway = this,
				OperationCode = opCode,
				Language = language,
				Session = session,
				Parameters = parameters,
				Files = files
			};
			return operation.Handler(context);
		}

		/// <summary>
		/// Compares the leading dotted numbers ("1.2.3 (45)" reads as 1.2.3); a version that does
		/// not read as one is not refused.
		/// </summary>
		private static bool IsOlderVersion(string version, string minimum)
		{
			var digits = new string((version ?? "").TakeWhile(c => char.IsDigit(c) || c == '.').ToArray()).Trim('.');
			if (string.IsNullOrEmpty(minimum) || !Version.TryParse(digits.Contains('.') ? digits : digits + ".0", out var have))
				return false;

			return have < Version.Parse(minimum.Contains('.') ? minimum : minimum + ".0");
		}

		/// <summary>
		/// k1=v1&amp;k2=v2 with escaped keys and values, as the form and the payload are written.
		/// </summary>
		private static Dictionary<string, string> ParseParameters(string text)
		{
			var parameters = new Dictionary<string, string>();
			foreach (var pair in (text ?? "").Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				var index = pair.IndexOf('=');
				var key = index < 0 ? pair : pair.Substring(0, index);
				var value = index < 0 ? "" : pair.Substring(index + 1);
				parameters[Unescape(key)] = Unescape(value);
			}

			return parameters;
		}

		private static string Unescape(string text)
		{
			return Uri.UnescapeDataString(text.Replace('+', ' '));
		}

		/// <summary>
		/// Reads an application/x-www-form-urlencoded or multipart/form-data body: text parts go to
		/// fields, parts with a file name to files.
		/// </summary>
		private static void ReadForm(HttpListenerRequest request, Dictionary<string, string> fields, Dictionary<string, byte[]> files)
		{
			byte[] body;
			using (var memory = new MemoryStream())
			{
				request.InputStream.CopyTo(memory);
				body = memory.ToArray();
			}

			var contentType = request.ContentType ?? "";
			if (!contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
			{
				foreach (var field in ParseParameters(Encoding.UTF8.GetString(body)))
				{
					fields[field.Key] = field.Value;
				}

				return;
			}

			// Latin-1 keeps every byte as one char, so file contents survive the split.
			var boundary = "--" + contentType.Split("boundary=")[1].Split(';')[0].Trim('"');
			foreach (var part in Encoding.Latin1.GetString(body).Split(boundary))
			{
				var headerEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
				if (headerEnd < 0)
					continue;

				var headers = part.Substring(0, headerEnd);
				var content = part.Substring(headerEnd + 4);
				content = content.EndsWith("\r\n") ? content.Substring(0, content.Length - 2) : content;
				var name = HeaderValue(headers, "name");
				var fileName = HeaderValue(headers, "filename");
				if (name == null)
					continue;

				if (fileName != null)
					files[name] = Encoding.Latin1.GetBytes(content);
				else
					fields[name] = Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(content));
			}
		}

		private static string HeaderValue(string headers, string name)
		{
			foreach (var item in headers.Split(';', '\n'))
			{
				var pair = item.Trim().Split('=', 2);
				if (pair.Length == 2 && pair[0].Trim() == name)
					return pair[1].Trim().Trim('"');
			}

			return null;
		}

		private static void WriteStatus(HttpListenerContext http, HttpStatusCode status, string text)
		{
			var body = Encoding.UTF8.GetBytes(text);
			http.Response.StatusCode = (int)status;
			http.Response.ContentType = "text/plain";
			http.Response.OutputStream.Write(body, 0, body.Length);
			http.Response.Close();
		}
	}
}
