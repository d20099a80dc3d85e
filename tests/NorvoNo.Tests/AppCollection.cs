using System;
using System.Diagnostics;
using Android.Runtime;
using NorvoNo.App.Crm.Droid;
using Xunit;

namespace NorvoNo.Tests
{
	/// <summary>Tests that share the process-wide app (its services, the Forms platform and the UI thread) run one after
	/// another, with the app created as Android creates it and pointed at a CRM replacement of their own.</summary>
	[CollectionDefinition(Name, DisableParallelization = true)]
	public class AppCollection : ICollectionFixture<AppHost>
	{
		public const string Name = "App";
	}

	public sealed class AppHost : IDisposable
	{
		readonly Process server;

		public AppHost()
		{
			Port = Programs.FreePort();
			Environment.SetEnvironmentVariable("NORVONO_DEVICE_DATA", Programs.NewFolder());
			Environment.SetEnvironmentVariable("APIEndpoint", "http://127.0.0.1:" + Port);
			Environment.SetEnvironmentVariable("APILoginMobileEndpoint", "http://127.0.0.1:" + Port + "/mobile");
			server = Programs.Server(Port);
			Android.Content.Res.Resources.ResourcesDirectory = System.IO.Path.Combine(Programs.Root, "NorvoNo.Shared.Droid", "Resources")
				+ System.IO.Path.PathSeparator + System.IO.Path.Combine(Programs.Root, "NorvoNo.App.Crm.Droid", "Resources");
			new CrmApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
		}

		public int Port { get; }

		public void Dispose() => server.Kill(true);
	}
}
