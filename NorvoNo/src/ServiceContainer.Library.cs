using NorvoNo.Reference;
using NorvoNo.Utility;
using System;

namespace NorvoNo
{
    /// <summary>
    /// Contains instances of services useful to the library.  These should be treated as
    /// a pseudo-attachment of <see cref="IServiceContainer"/>.
    /// </summary>
    internal static class AlrivanServices
    {
        /// <summary>
        /// Each property resolves from the container on every access, so nothing is cached here and
        /// the bootstrapped container must be set first.
        /// </summary>
        public static IHashGenerator HashGenerator
        {
            get
            {
                return ServiceContainer.Resolve<IHashGenerator>();
            }
        }
        public static IPlatformResolver PlatformResolver
        {
            get
            {
                return ServiceContainer.Resolve<IPlatformResolver>();
            }
        }
        public static IResourceProvider ResourceProvider
        {
            get
            {
                return ServiceContainer.Resolve<IResourceProvider>();
            }
        }
        public static IUserSettings UserSettings
        {
            get
            {
                return ServiceContainer.Resolve<IUserSettings>();
            }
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
    
    /// <summary>
    /// Provides access to services that reside in the service container.
    /// </summary>
    internal static class ServiceContainer
    {
        /// <summary>
        /// Resolves a requested service.
        /// </summary>
        /// <typeparam name="T">The service to resolve.</typeparam>
        /// <returns>The instance or exception raised if not resolvable.</returns>
        public static T Resolve<T>()
        {
            // The true argument is passed to the container's Resolve on every call.
            return ModelServiceContainer.Instance.Resolve<T>(true);
        }
    }
}
