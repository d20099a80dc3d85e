/*
 * Maps each type to a lazily created service. Every Register overload wraps its instance or
 * factory in a Lazy, stores it under the type key (replacing any earlier entry), then passes the
 * type name to the registration receivers. Resolve creates the instance on first request and
 * returns that same instance afterwards.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace NorvoNo
{
	public class DefaultServiceContainer : IServiceContainer
	{
		/// <summary>
		/// Static, so every DefaultServiceContainer instance shares the same registrations.
		/// </summary>
		private static readonly ConcurrentDictionary<Type, Lazy<Object>> services = new ConcurrentDictionary<Type, Lazy<Object>>();

		public void Register<T>(T service)
		{
			RegisterFactory(typeof(T), new Lazy<Object>(() => service));
		}

		public void Register<T>() where T : new()
		{
			RegisterFactory(typeof(T), new Lazy<Object>(() => new T()));
		}

		public void Register<T>(Func<T> function)
		{
			// The factory runs at most once; later Resolve calls return the instance from that
			// first call.
			RegisterFactory(typeof(T), new Lazy<Object>(() => function()));
		}

		public void Register(Type type, Object service)
		{
			RegisterFactory(type, new Lazy<Object>(() => service));
		}

		public void Register(Type type, Func<Object> function)
		{
			RegisterFactory(type, new Lazy<Object>(function));
		}

		private static void RegisterFactory(Type type, Lazy<Object> serviceFactory)
		{
			services[type] = serviceFactory;
			OnRegistered(type);
		}

		private static void OnRegistered(Type type)
		{
			CoreReceiver<ServiceContainerRegistrationReceiver, String>.OnReceive(type.Name);
		}

		public T Resolve<T>(Boolean throwIfNotFound = true)
		{
			return (T)Resolve(typeof(T), throwIfNotFound);
		}

		public Object Resolve(Type type, Boolean throwIfNotFound = true)
		{
			if (services.TryGetValue(type, out var serviceFactory))
				return serviceFactory.Value;

			// With throwIfNotFound false, an unregistered type yields null.
			if (throwIfNotFound)
				throw new KeyNotFoundException($"Service not found for type '{type}'");
			else
				return null;
		}
	}
}
