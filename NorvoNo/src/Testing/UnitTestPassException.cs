using System;
namespace NorvoNo.Testing
{
	/// <summary>
	/// This Exception class should only be used internally by Alrivan source files for passing tests explicitly
	/// </summary>
	public class UnitTestPassException : Exception
	{
		/// <summary>
		/// Thrown from a test to pass it at once. The executor records it as Passed.
		/// </summary>
		public UnitTestPassException()
		{
		}

		public UnitTestPassException(string message) : base(message)
		{
		}
	}
}
