using System;

namespace NorvoNo
{
    /// <summary>
    /// Marks a member that exists for the functional (UI) tests, which reach it through the
    /// test agent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Property)]
    public class FunctionalTestAttribute : Attribute
    {
    }
}
