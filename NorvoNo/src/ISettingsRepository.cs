/*
 * String settings store where Put and Save are separate steps; PutAndSave combines them and can
 * mark keys as instance or UI-test volatile.
 */
using System;

namespace NorvoNo
{
	public interface ISettingsRepository
	{
		string Get(string key);

		void Put(string key, string value);

		void PutAndSave(string key, string value, bool isInstanceKey = false, bool isUITestVolatile = false);

		void Save();

		void AddInstanceKey(string key);

		void RemoveInstanceKeys();

		void RemoveUITestVolatileKeys();
		
		Guid InstallationId { get; }
	}
}
