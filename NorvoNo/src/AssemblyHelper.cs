/*
 * Exposes the assembly that defines the runtime type of the toast provider and the assembly that
 * contains this helper.
 */
using System.Reflection;

namespace NorvoNo
{
	public static class AssemblyHelper
	{
		public static Assembly AppAssembly => Assembly.GetAssembly(AlrivanServices.ToastProvider.GetType());

		public static Assembly Core => Assembly.GetAssembly(typeof(AssemblyHelper));
	}
}
