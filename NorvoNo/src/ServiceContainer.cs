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

	/// <summary>
	/// Type which contains the service container instance for this library.
	/// </summary>
	public static class ModelServiceContainer
	{
		/// <summary>
		/// Has to be assigned during bootstrapping before any model service is used; setting null
		/// makes the next read throw again.
		/// </summary>
		private static IServiceContainer instance;

		/// <summary>
		/// Gets the container instance for the library or, if <see cref="Instance"/> has not
		/// been set prior to the call, will raise an exception.  It is up to the bootstrapping code 
		/// function and the underlying implementation to work out "caching" this instance.
		/// </summary>
		public static IServiceContainer Instance
		{
			get
			{
				// Reads fail loudly rather than returning null, so an unbootstrapped library shows
				// up at its first service lookup.
				if (instance == null)
					throw new Exception("The IServiceContainer instance for the Models library has not been bootstrapped.");

				return instance;
			}
			set
			{
				instance = value;
			}
		}
	}
}
