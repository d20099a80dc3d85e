using System;

/// <summary>
/// Polyfill, because HttpHeaders no longer compiles
/// for missing IsReadOnlyAttribute
/// </summary>
namespace System.Runtime.CompilerServices 
{
    /// <summary>
    /// Declared locally so code that needs this attribute compiles on .NET Standard 2.0.
    /// </summary>
    internal sealed class IsReadOnlyAttribute : Attribute
    {
    }
}
