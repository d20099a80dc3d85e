/*
 * Registers an MD5HashGenerator instance as the IHashGenerator service in ServiceContainer.
 */
using NorvoNo.Utility;

namespace NorvoNo
{
    public static class CoreServiceRegistration
    {
        public static void Register()
        {
            ServiceContainer.Register<IHashGenerator>(new MD5HashGenerator());
        }
    }
}
