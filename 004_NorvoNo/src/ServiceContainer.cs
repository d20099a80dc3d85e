using System;

namespace NorvoNo
{
	/// <summary>
	/// Static facade that forwards every call to one lazily created container.
	/// </summary>
	public static class ServiceContainer
	{
		/// <summary>
		/// Lazy defers creation to first use and, by default, creates the container only once
		/// across threads.
		/// </summary>
		static Lazy<IServiceContainer> lazyInstance = new Lazy<IServiceContainer> ( GetInstance );
		static IServiceContainer Instance { get { return lazyInstance.Value; } }

		static IServiceContainer GetInstance ()
		{
			var container = new DefaultServiceContainer ();
			// The same container is handed to ModelServiceContainer, so both facades share
			// registrations; this runs once, on first access of either Register or Resolve.
			ModelServiceContainer.Instance = container;
			return container;
		}

		public static void Register<T> ( T service )
		{
			Instance.Register<T> ( service );
		}

		public static void Register<T> () where T : new()
		{
			Instance.Register<T> ();
		}

		public static void Register<T> ( Func<T> function )
		{
			Instance.Register<T> ( function );
		}

		public static void Register ( Type type, object service )
		{
			Instance.Register ( type, service );
		}

		/// <summary>
		/// With throwIfNotFound false, an unregistered type yields default(T), which is null for
		/// reference types.
		/// </summary>
		public static T Resolve<T> ( bool throwIfNotFound = true )
		{
			return Instance.Resolve<T> ( throwIfNotFound );
		}

		public static object Resolve ( Type type, bool throwIfNotFound = true )
		{
			return Instance.Resolve ( type, throwIfNotFound );
		}
	}

}
