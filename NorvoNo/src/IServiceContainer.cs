/*
 * Registers services by instance, by a new() constructor or by a factory, keyed by generic type or
 * Type, and resolves them in the same two ways.
 */
using System;

namespace NorvoNo
{
    public interface IServiceContainer
    {
        void Register<T>(T service);
        void Register<T>() where T : new();
        void Register<T>(Func<T> function);
        void Register(Type type, object service);
        void Register(Type type, Func<object> function);

        T Resolve<T>(bool throwIfNotFound = true);
        object Resolve(Type type, bool throwIfNotFound = true);
    }
}
