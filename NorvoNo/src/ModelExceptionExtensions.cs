using System;
using System.Reflection;

namespace NorvoNo
{
    /// <summary>
    /// Provides extensions methods for <see cref="Exception"/>s in the model.
    /// </summary>
    public static class ModelExceptionExtensions
    {
        /// <summary>
        /// Unwraps the <see cref="Exception"/> to remove any exception wrappings in the inner exception tree.
        /// </summary>
        /// <param name="ex">The <see cref="Exception"/> instance that you wish to unwrap.</param>
        /// <returns>If an <see cref="Exception"/> is found to be a wrapper exception, it will inspect
        /// the inner exception until it finds a non-wrapper exception.
        /// <para>These wrapper exceptions are considered:</para>
        /// <list type="number">
        /// <item><see cref="TargetInvocationException"/></item>
        /// <item><see cref="AggregateException"/></item>
        /// </list>
        /// </returns>
        public static Exception Unwrap(this Exception ex)
        {
            // Unwrap TargetInvocationException exceptions
            while ((ex is TargetInvocationException) && ex.InnerException != null)
            {
                // Takes the first inner exception each time; if it is an AggregateException, the
                // loop below handles it.
                ex = ex.InnerException;
            }

            // Unwrap AggregateException exceptions into 
            // their inner exceptions.
            while ((ex is AggregateException) && ex.InnerException != null)
            {
                // Only the first inner exception is followed, so any others in the aggregate are
                // dropped. A TargetInvocationException found under an aggregate is not unwrapped
                // again.
                ex = ex.InnerException;
            }

            // Return the last valid non-wrapper exception
            return ex;
        }
    }
}
