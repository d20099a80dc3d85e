/*
 * Builds a "Namespace.Type:Method" label for a delegate's method, for example "NorvoNo.Foo:Bar".
 */
using System;
namespace NorvoNo
{
    public static class MulticastDelegateExtensions
    {
        public static string FullName(
                this MulticastDelegate methodDelegate)
        {
            return methodDelegate.Method.DeclaringType.FullName
                + ":" + methodDelegate.Method.Name;
        }
    }
}
