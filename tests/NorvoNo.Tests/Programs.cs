using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace NorvoNo.Tests
{
	/// <summary>Runs the solution's own programs (the launcher, the CRM replacement) from their build output.</summary>
	static class Programs
	{
		static readonly string configuration = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).Parent.Name;

		public static string Root
		{
			get
			{
				var dir = new DirectoryInfo(AppContext.BaseDirectory);
				while (!File.Exists(Path.Combine(dir.FullName, "NorvoNo.sln")))
					dir = dir.Parent;
				return dir.FullName;
			}
		}

		public static string Output(string project, string dll) =>
			Path.Combine(Root, "stubs", project, "bin", configuration, "net10.0", dll);

		public static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public static string NewFolder()
		{
			var path = Path.Combine(Path.GetTempPath(), "norvono-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			return path;
		}

		public static ProcessStartInfo Dotnet(string dll, int port, string deviceData = null)
		{
			var info = new ProcessStartInfo("dotnet", "\"" + dll + "\"")
			{
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				WorkingDirectory = Path.GetDirectoryName(dll),
			};
			info.Environment["CRMSERVER_PORT"] = port.ToString();
			if (deviceData != null)
				info.Environment["NORVONO_DEVICE_DATA"] = deviceData;
			return info;
		}

		/// <summary>Starts a CRM replacement on the port, for launchers that share it or restart against it, and waits until
		/// it answers; its console goes to the log.</summary>
		public static Process Server(int port, StringBuilder log = null)
		{
			log ??= new StringBuilder();
			var server = Process.Start(Dotnet(Output("CrmServer", "CrmServer.dll"), port));
			DataReceivedEventHandler append = (s, e) => { lock (log) log.AppendLine(e.Data); };
			server.OutputDataReceived += append;
			server.ErrorDataReceived += append;
			server.BeginOutputReadLine();
			server.BeginErrorReadLine();
			for (var tries = 0; ; tries++)
			{
				try
				{
					using (new TcpClient("127.0.0.1", port))
						return server;
				}
				catch (SocketException) when (tries < 600)
				{
					Thread.Sleep(100);
				}
			}
		}

		/// <summary>A client of the CRM replacement on the port that signs its calls with alice's API key in the seed, as the
		/// app does.</summary>
		public static HttpClient AsAlice(int port) => new HttpClient
		{
			BaseAddress = new Uri("http://127.0.0.1:" + port),
			DefaultRequestHeaders = { Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes("6f1c2a7e-3b1d-4c55-9e0a-1a2b3c4d5e01:"))) },
		};

		/// <summary>The commands that sign a seeded user (alice, bruno) in and pass the what's-new page.</summary>
		public static string[] SignIn(string user = "alice") => new[] { "tap Login", "type AutomationId_Signin_Email " + user + "@example.com",
			"type AutomationId_Signin_Password " + user + "-pass", "tap AutomationId_Signin_LoginButton", "tap NotNow" };

		/// <summary>Signs alice in on a CRM replacement of its own, then types the commands; returns each command's screen.</summary>
		public static string[] SignedIn(params string[] commands)
		{
			var signIn = SignIn();
			var screens = Launch(FreePort(), NewFolder(), signIn.Concat(commands).Append("quit").ToArray()).Split("\n> ");
			return screens.Skip(signIn.Length + 1).ToArray();
		}

		/// <summary>Signs alice in on a CRM replacement of the test's own and types the commands, then reads the path from that
		/// replacement as JSON, signed as alice; returns each command's screen and what the path gave.</summary>
		public static (string[] Screens, string Json) SignedInThenRead(string path, params string[] commands)
		{
			var port = FreePort();
			var signIn = SignIn();
			using (var server = Server(port))
			{
				try
				{
					var screens = Launch(port, NewFolder(), signIn.Concat(commands).Append("quit").ToArray()).Split("\n> ").Skip(signIn.Length + 1).ToArray();
					using (var http = AsAlice(port))
					{
						http.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
						return (screens, http.GetStringAsync(path).Result);
					}
				}
				finally
				{
					server.Kill(true);
					server.WaitForExit();
				}
			}
		}

		/// <summary>Starts the launcher, types the commands and returns what it showed.</summary>
		public static string Launch(int port, string deviceData, params string[] commands)
		{
			using (var process = Process.Start(Dotnet(Output("Launcher", "Launcher.dll"), port, deviceData)))
			{
				var errors = process.StandardError.ReadToEndAsync();
				foreach (var command in commands)
					process.StandardInput.WriteLine(command);
				process.StandardInput.Close();
				var screens = process.StandardOutput.ReadToEndAsync();
				if (!process.WaitForExit(240000))
					process.Kill(true);
				return screens.Result;
			}
		}
	}
}
