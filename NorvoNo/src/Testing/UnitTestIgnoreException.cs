using System;
namespace NorvoNo.Testing
{
	/// <summary>
	/// This Exception class should only be used internally by Alrivan source files for ignoring tests explicitly
	/// </summary>
	public class UnitTestIgnoreException : Exception
	{
		/// <summary>
		/// Thrown from a test to skip it. The executor records it as Skipped, not Failed.
		/// </summary>
		public UnitTestIgnoreException()
		{
		}

		public UnitTestIgnoreException(string message) : base(message)
		{
		}
	}

}
