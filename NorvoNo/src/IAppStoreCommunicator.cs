/*
 * Fetches, asynchronously, the app's version string as published in the store.
 */
using System.Threading.Tasks;

namespace NorvoNo
{
	public interface IAppStoreCommunicator
    {
        Task<string> GetAppStoreVersionString();
    }
}
