// The start of the program, standing in for the Android OS: starts the app, prints the screen and passes each line
// typed on stdin (screen, tap <id|text>, type <id> <text>, back, scroll [up], swipe <left|right|up|down> [what], push <key=value ...>, notification <text>, widget, open <uri> [key=value ...], share <text|path>, pick [path], sync, offline, online, shortcut <id>, quit) on as a person at the phone would.
using System;

namespace NorvoNo.Start
{
	static class Program
	{
		static void Main (string[] args) => Environment.Exit (Run ());

		static int Run ()
		{
			var screen = Console.Out;
			Console.SetOut (Console.Error); // what the app writes to the console goes to the log, as on a device
			var launcher = new Launcher ();
			Environment.CurrentDirectory = "/"; // an Android app's process runs in the root folder
			try {
				screen.WriteLine (launcher.Start () + "\n");
				string line;
				while (!launcher.Finished && (line = Console.ReadLine ()) != null) {
					if (line.Trim () == "quit")
						break;
					if (line.Trim ().Length == 0)
						continue;
					if (Console.IsInputRedirected)
						screen.WriteLine ("> " + line.Trim ());
					screen.WriteLine (launcher.Execute (line) + "\n");
				}
				return 0;
			} catch (Exception ex) {
				Console.Error.WriteLine (ex);
				return 1;
			} finally {
				launcher.Stop ();
			}
		}
	}
}
