using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo.Repositories
{
    /// <summary>
    /// Platforms supply the raw get and put and the key removal. This base class keeps two key
    /// lists, stored comma-joined in the store itself, that record which keys to wipe later.
    /// </summary>
    public abstract class SettingsRepositoryBase : ISettingsRepository
    {
        #region Get

        public abstract string Get(string key);

        #endregion

        #region Put

        public abstract void Put(string key, string value);

        #endregion

        #region Instance Keys

        private const string InstanceKeysKey = "__InstanceKeys";

        /// <summary>
        /// Gets the HashSet of the instance keys.
        /// </summary>
        /// <remarks>
        /// Callers should always use locks to ensure the keys are not being modified by another thread.
        /// </remarks>
        private HashSet<string> InstanceKeys
        {
            get
            {
                // Loaded lazily from the stored list under the lock. An empty or missing value
                // gives an empty set.
                lock (instanceKeysLock)
                {
                    if (instanceKeys == null)
                    {
                        var commaDelimitedKeys = Get(InstanceKeysKey);

                        if (!string.IsNullOrEmpty(commaDelimitedKeys))
                        {
                            // Keys that contain a comma would be split apart when the list is
                            // reloaded.
                            instanceKeys = new HashSet<string>(commaDelimitedKeys.Split(','));
                        }
                        else
                        {
                            instanceKeys = new HashSet<string>();
                        }
                    }

                    return instanceKeys;
                }
            }
        }

        private HashSet<string> instanceKeys = null;
        private object instanceKeysLock = new object();

        public void AddInstanceKey(string key)
        {
            // The whole check-and-write sequence holds the lock, so two threads adding keys cannot
            // lose each other's entries. The key list itself is written with isInstanceKey false,
            // so it never registers itself.
            lock (instanceKeysLock)
            {
                if (!InstanceKeys.Contains(key))
                {
                    InstanceKeys.Add(key);
                    PutAndSave(InstanceKeysKey, string.Join(",", InstanceKeys.ToArray()), isInstanceKey: false);
                }
            }
        }

        public void RemoveInstanceKeys()
        {
            lock (instanceKeysLock)
            {
                // The in-memory set and the stored list are left as they are, so later adds keep
                // the removed keys listed.
                RemoveKeysInternal(InstanceKeys);
            }
        }

        #endregion

        #region UITestVolatile Keys

        private const string UITestVolatileKeysKey = "__UITestVolatileKeys";

        /// <summary>
        /// Gets the HashSet of the UI test volatile keys.
        /// </summary>
        /// <remarks>
        /// Callers should always use locks to ensure the keys are not being modified by another thread.
        /// </remarks>
        private HashSet<string> UITestVolatileKeys
        {
            get
            {
                lock (uitestVolatileKeysLock)
                {
                    if (uiTestVolatileKeys == null)
                    {
                        var commaDelimitedKeys = Get(UITestVolatileKeysKey);

                        if (!string.IsNullOrEmpty(commaDelimitedKeys))
                        {
                            uiTestVolatileKeys = new HashSet<string>(commaDelimitedKeys.Split(','));
                        }
                        else
                        {
                            uiTestVolatileKeys = new HashSet<string>();
                        }
                    }

                    return uiTestVolatileKeys;
                }
            }
        }

        private HashSet<string> uiTestVolatileKeys = null;
        private object uitestVolatileKeysLock = new object();

        public void AddUITestVolatileKey(string key)
        {
            lock (uitestVolatileKeysLock)
            {
                if (!UITestVolatileKeys.Contains(key))
                {
                    UITestVolatileKeys.Add(key);
                    PutAndSave(UITestVolatileKeysKey, string.Join(",", UITestVolatileKeys.ToArray()), isInstanceKey: false);
                }
            }
        }


        public void RemoveUITestVolatileKeys()
        {
            lock (uitestVolatileKeysLock)
            {
                RemoveKeysInternal(UITestVolatileKeys);
            }
        }

        #region Installation Id

        private const string InstallationIdKey = "AlrivanInstallationId";
        private Guid lazyInstallationId;
        public Guid InstallationId
        {
            get
            {
                // An all-zero Guid stands for "not loaded yet".
                if (lazyInstallationId == default(Guid))
                {
                    var installationIdString = Get(InstallationIdKey);

                    // A missing or unparsable value is replaced by a new id that is saved straight
                    // away. After that the same id is returned on every run until the store is
                    // cleared.
                    if (installationIdString == null || !Guid.TryParse(installationIdString, out lazyInstallationId))
                    {
                        lazyInstallationId = Guid.NewGuid();

                        // This is not an instance key, so the id survives when a session is
                        // closed.
                        PutAndSave(InstallationIdKey, lazyInstallationId.ToString(), isInstanceKey: false);
                    }
                }

                return lazyInstallationId;
            }
        }

        #endregion

        #endregion

        #region Write

        protected abstract void RemoveKeysInternal(HashSet<string> keys);

        /// <summary>
        /// Places a value in the settings and saves them.
        /// </summary>
        /// <param name="isInstanceKey">if set to <c>true</c> [is instance key].</param>
        /// <remarks>
        /// Instance keys are removed when the session is closed.  Use for session-dependent values.
        /// </remarks>
        /// <param name="isUITestVolatile">if set to <c>true</c> then indicates that key should be removed after
        /// UI tests initialize.</param>
        public void PutAndSave(string key, string value, bool isInstanceKey = false, bool isUITestVolatile = false)
        {
            Put(key, value);       
                
            // The instance keys must be added after the put so that the key will actually
            // exist in the key-value pairs.
            if (isInstanceKey)
            {
                AddInstanceKey(key);
            }

            if (isUITestVolatile)
            {
                AddUITestVolatileKey(key);
            }

            // Save runs once, after the value and its key-list entries are written. The key-list
            // puts inside the Add methods also save on their own.
            Save();
        }

        public virtual void Save()
        {
            // platform-dependent implementation        
        }

        #endregion
    }
}
