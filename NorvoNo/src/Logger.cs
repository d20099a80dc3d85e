/*
 * Writes debug text to the console in pieces of at most 1023 characters and also stores each piece
 * in a circular buffer of capacity 5000, which GetRecent joins with newlines. The logging methods
 * are conditional on compilation symbols, so their calls disappear from builds that lack DEBUG,
 * LOGVERBOSE, LOGCLEANUP or LOGLAYOUT. On iOS, each message is prefixed with a time stamp before
 * it is split.
 */
using System;
using System.Collections.Generic;
using static NorvoNo.AlrivanServices;

namespace NorvoNo
{
	public static class Logger
	{
		const int LogBufferSize = 5000;
		/// <summary>
		/// Created on first write, and never inside an extension, where GetRecent then returns an
		/// empty string.
		/// </summary>
		static CircularBuffer<string> buffer;

		[System.Diagnostics.Conditional("DEBUG")]
		public static void Debug(string format, params object[] arg)
		{
			WriteTextToConsoleChunked(string.Format(format, arg));
		}

		[System.Diagnostics.Conditional("LOGVERBOSE")]
		public static void DebugVerbose(string format, params object[] arg)
		{
			WriteTextToConsoleChunked(string.Format(format, arg));
		}

		[System.Diagnostics.Conditional("DEBUG")]
		public static void Debug(string text)
		{
			WriteTextToConsoleChunked(text);
		}

		[System.Diagnostics.Conditional("LOGVERBOSE")]
		public static void DebugVerbose(string text)
		{
			WriteTextToConsoleChunked(text);
		}

		[System.Diagnostics.Conditional("DEBUG")]
		public static void Debug(Exception ex)
		{
			WriteTextToConsoleChunked(ex.Unwrap().ToString());
		}

		[System.Diagnostics.Conditional("DEBUG")]
		public static void Debug(Exception ex, string text)
		{
			WriteTextToConsoleChunked(string.Format("{0} - {1}", text, ex.Unwrap()));
		}

		[System.Diagnostics.Conditional("LOGCLEANUP")]
		public static void LogCleanup(CleanupText cleanupText, Type type)
		{
		}

		[System.Diagnostics.Conditional("LOGCLEANUP")]
		public static void LogCleanup(CleanupText cleanupText, string typeDescription)
		{
		}

		static string CleanupTextToString(CleanupText cleanupText)
		{
			return cleanupText == CleanupText.Cleanup ? "CLEANUP" : "DISPOSE";
		}

		[System.Diagnostics.Conditional("LOGCLEANUP")]
		public static void LogCleanup(string text, Type type)
		{
		}

		[System.Diagnostics.Conditional("LOGCLEANUP")]
		public static void LogCleanup(string text)
		{
			WriteTextToConsoleChunked(text);
		}

		[System.Diagnostics.Conditional("LOGCLEANUP")]
		public static void LogCleanup(string text, string typeDescription)
		{
			WriteTextToConsoleChunked(text + " <" + typeDescription + ">");
		}

		[System.Diagnostics.Conditional("LOGLAYOUT")]
		public static void LogLayout(string text)
		{
			WriteTextToConsoleChunked(text);
		}

		static void WriteTextToConsoleChunked(string text)
		{
			List<string> chunks;

			if(PlatformResolver.Platform == AppPlatform.iOS)
			{
				// The time stamp is added before splitting, so it counts toward the first chunk's
				// 1023 characters.
				chunks = (DateTime.Now.ToString("HH:mm:ss.fff") + " " + text).ToChunked(1023);
			}
			else
			{
				chunks = text.ToChunked(1023);
			}


			foreach (var chunk in chunks)
			{
				OutputStringToConsole(chunk);
			}
		}

		static void AddToBuffer(string text)
		{
			// If PlatformResolver is null or reports an extension, no buffer is made and the text
			// reaches only the console; a later call checks again.
			if(buffer == null && PlatformResolver != null && !PlatformResolver.IsExtension)
			{
				buffer = new CircularBuffer<string>(LogBufferSize);
			}

			if(buffer != null)
			{
				buffer.Put(text);
			}
		}

		public static string GetRecent()
		{
			if(buffer == null)
			{
				return string.Empty;
			}

			return string.Join("\n", buffer.ToArray());
		}
	
		/// <summary>
		/// Every chunk goes to both the console and the buffer, so one long message takes several
		/// buffer slots.
		/// </summary>
		static void OutputStringToConsole(string text)
		{
			Console.WriteLine(text);
			AddToBuffer(text);
		}
	}
}
